namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// helper to measure execution time for debug builds
	/// </summary>
	public class ExecutionTimer
	{

		#region debug statistic constants

		/// <summary>
		/// These thresholds select the unit printed by ToTimeTotalString. Up to 10 s prints in ms,
		/// up to 10 min in seconds, up to 2 h in minutes and up to 100 h in hours, and anything
		/// longer in days.
		/// </summary>
		private const int DebugMaxInMilliSeconds=10000; //the maximum for millisecond display
		private const int DebugMaxInSeconds=600; //the maximum for second display
		private const int DebugMaxInMinutes=120; //the maximum for minute display
		private const int DebugMaxInHours=100; //the maximum for hour display

		#endregion



		private StopWatch _stopWatch;

		/// <summary>
		/// Zero so that the first MeasureDelta equals the time since start.
		/// </summary>
		private System.TimeSpan _lastMeasure = System.TimeSpan.Zero;

		private bool _echoToDebug=true;


		/// <summary>
		/// Creates an instance with the specified name and starts the timer
		/// </summary>
		/// <param name="name">stopwath name</param>
		public ExecutionTimer(string name)
		{
			_stopWatch = new StopWatch(name);
			// The timer starts counting at construction, so time spent by the caller before the
			// first Measure is included.
			this.StopWatch.Start();
		}

		/// <summary>
		/// enable logging of measures to debugger/log
		/// </summary>
		public bool EnableLogging
		{
			get {return _echoToDebug;}
			set	{_echoToDebug=value;}
		}

		/// <summary>
		/// returns the stopwatch with data used
		/// </summary>
		private StopWatch StopWatch
		{
			get
			{
				return _stopWatch;
			}
		}

		/// <summary>
		/// Measures the execution time from start It calls the log
		/// </summary>
		/// <returns>the execution time</returns>
		public System.TimeSpan Measure()
		{
			return this.Measure(null);
		}

		/// <summary>
		/// Measures the execution time from start It calls the log
		/// </summary>
		/// <param name="message">the message to display</param>
		/// <returns>the execution time</returns>
		public System.TimeSpan Measure(string message)
		{			
			// Measure also updates _lastMeasure, so a following MeasureDelta counts from this
			// point and not from the previous delta.
			_lastMeasure = this.StopWatch.Time;

			if(EnableLogging)
			{
				// A null message falls back to the stopwatch name. An empty string is logged as
				// given.
				string its_message = (message==null) ? this.StopWatch.Name : message;

				string duration = DateTimeHelper.ToTimeTotalString(_lastMeasure,DebugMaxInMilliSeconds,DebugMaxInSeconds, DebugMaxInMinutes, DebugMaxInHours);
			
				LogHelper.Log(System.String.Format("{0} : {1}",its_message,duration));				
			}

			return _lastMeasure;			
		}

		/// <summary>
		/// Measures the execution time since last measure
		/// </summary>
		/// <returns>the execution time</returns>
		public System.TimeSpan MeasureDelta()
		{
			return this.MeasureDelta(null);
		}

		/// <summary>
		/// Measures the execution time since last measure
		/// </summary>
		/// <param name="message">the message to display</param>
		/// <returns>the execution time</returns>
		public System.TimeSpan MeasureDelta(string message)
		{			
			System.TimeSpan current_timespan = this.StopWatch.Time;
			// After Reset, _lastMeasure is zero again, so the next delta is measured from the
			// restart.
			System.TimeSpan delta_timespan = current_timespan.Subtract(_lastMeasure);			

			_lastMeasure = current_timespan;
				
			if(EnableLogging)
			{
				string its_message = (message==null) ? this.StopWatch.Name : message;

				string duration = DateTimeHelper.ToTimeTotalString(delta_timespan,DebugMaxInMilliSeconds,DebugMaxInSeconds, DebugMaxInMinutes, DebugMaxInHours);
			
				LogHelper.Log(System.String.Format("{0} : {1}",its_message,duration));				
			}

			return delta_timespan;		
		}

		/// <summary>
		/// stop the stopwatch
		/// </summary>
		public void Stop()
		{
			// After Stop, StopWatch.Time stays frozen, so later Measure calls return the same
			// value and MeasureDelta returns zero.
			this.StopWatch.Stop();
		}

		/// <summary>
		/// reset and continue the stopwatch
		/// </summary>
		public void Reset()
		{
			// Stop then Reset, then Start, because StopWatch.Start does nothing while running.
			// Without the Stop the start time would not move.
			this.StopWatch.Reset();
			_lastMeasure = System.TimeSpan.Zero;
			this.StopWatch.Start();
		}

	}
}
