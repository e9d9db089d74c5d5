using System;
using System.Globalization;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Summary description for DoubleHelper.
	/// </summary>
	public class DoubleHelper
	{
		private DoubleHelper()
		{
		}

		/// <summary>
		/// Testes if value is between the given boundaries
		/// </summary>
		/// <param name="toCheck">the value to check</param>
		/// <param name="lowerBoundary">the lower boundary value</param>
		/// <param name="upperBoundary">the uppder boundary value</param>
		/// <param name="include">indicates whether boundaries are inrange</param>
		/// <returns>true if value is inrange</returns>
		public static bool InRange(double toCheck, double lowerBoundary, double upperBoundary, bool include)
		{
			// Boundaries are not reordered, so a lower boundary above the upper one always gives
			// false. NaN compares false in both branches.
			bool return_value = false;

			if(include)
			{
				if(toCheck >= lowerBoundary && toCheck <= upperBoundary)
				{
					return_value = true;
				}
			}
			else
			{
				if(toCheck > lowerBoundary && toCheck < upperBoundary)
				{
					return_value = true;
				}
			}

			return return_value;
		}

		/// <summary>
		/// Parse a string value to double with decimal point
		/// </summary>
		/// <param name="doubleString">string with the value</param>
		/// <returns>value in double</returns>
		public static double ParseDecimalPoint(string doubleString)
		{
			// A fixed en-US culture makes '.' the decimal separator whatever the machine's locale
			// is. NumberStyles.Any also accepts thousands separators, currency symbols and
			// parentheses. Null or unparsable input throws.
			double return_value = double.Parse(doubleString,NumberStyles.Any,new CultureInfo("en-US"));

			return return_value;
		}

		/// <summary>
		/// Convert double to string in decimal point format
		/// </summary>
		/// <param name="dvalue">double value to convert</param>
		/// <returns>double string with decimal point</returns>
		public static string ToDecimalPointString(double dvalue)
		{
			// Uses the same fixed culture as ParseDecimalPoint, so its output parses back with '.'
			// as the separator.
			return dvalue.ToString(new CultureInfo("en-US"));
		}
	}
}
