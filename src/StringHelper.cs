using System;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Summary description for StringHelper.
	/// </summary>
	public class StringHelper
	{
		private StringHelper()
		{
		}

		/// <summary>
		/// Test if string is empty or null
		/// </summary>
		/// <param name="stringToCheck">the string to check</param>
		/// <returns>true if string is empty or null</returns>
		public static bool IsEmptyOrNull(string stringToCheck)
		{
			// Whitespace-only strings are not treated as empty.
			return stringToCheck==String.Empty || stringToCheck == null;
		}
	}
}
