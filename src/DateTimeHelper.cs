namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Summary description for DateTimeHelper.
	/// </summary>
	public class DateTimeHelper
	{
		private DateTimeHelper()
		{
		}

		#region Timespan Convert
		/// <summary>
		/// Convert a TimeSpan value to a timestring
		/// </summary>
		/// <param name="timeSpan">TimeSpan class</param>
		/// <returns>time string in format {HH}:{MM}:{SS.sss}</returns>
		public static string ToTimeString(System.TimeSpan timeSpan)
		{
			// Uses the Hours component, not TotalHours, so whole days are dropped: 1 day 2 h 3 min
			// 4.5 s prints as "02:03:04.50". Seconds are rebuilt from Seconds plus
			// Milliseconds/1000.0 to get two decimals.
			return string.Format("{0,2:00}:{1,2:00}:{2:00.00}",timeSpan.Hours,timeSpan.Minutes,timeSpan.Milliseconds/1000.0+timeSpan.Seconds);
		}

		/// <summary>
		/// Convert a TimeSpan value to a string depending on the size
		/// </summary>
		/// <param name="timeSpan">TimeSpan class</param>
		/// <param name="maxMilliSeconds">the maximim for milliseconds return</param>
		/// <param name="maxSeconds">the maximum for seconds return</param>
		/// <param name="maxMinutes">the maximum for minutes return</param>
		/// <param name="maxHours">the maximum for hours return</param>
		/// <returns>time string that combines Milli, seconds, minutes, hours and Days</returns>
		public static string ToTimeTotalString(System.TimeSpan timeSpan, int maxMilliSeconds, int maxSeconds, int maxMinutes, int maxHours)
		{
			string return_value;

			// Each threshold is compared against the total in that unit, and the first one that is
			// exceeded passes the value to the next larger unit. With 10000/600/120/100, 12 s
			// prints as "12.00 s" and 700 s prints as "11.67 min.". A zero maximum skips that
			// unit.
			if(timeSpan.TotalMilliseconds < maxMilliSeconds)
			{
				return_value = string.Format("{0:f} ms",timeSpan.TotalMilliseconds);
			}
			else if(timeSpan.TotalSeconds < maxSeconds)
			{
				return_value = string.Format("{0:f} s",timeSpan.TotalSeconds);
			}
			else if(timeSpan.TotalMinutes < maxMinutes)
			{
				return_value = string.Format("{0:f} min.",timeSpan.TotalMinutes);			
			}
			else if(timeSpan.TotalHours < maxHours)
			{
				return_value = string.Format("{0:f} hours",timeSpan.TotalHours);		
			}
			else
			{
				// Anything at or above maxHours falls through to days, with no upper limit.
				return_value = string.Format("{0:f} days",timeSpan.TotalDays);						
			}
			return return_value;

		}
		#endregion
	}
}
