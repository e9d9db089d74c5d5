using System;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{

 
	/// <summary>
	/// StopWatch is the helper class (user defined structure) for Logger class to implement 
    ///  the functionality of TotalRunningTime, we can also make use of
	///  this class to measure the time between two operations.
	///  The methods are designed such that StopWatch.Time returns
	///  the TotalTime between the location of calling Start() and
	///  Stop() methods; if the Start() has been called but not Stop()
	///  method, the StopWatch acts like a timer (i.e. keep on increasing
	///  the relevant time); if neither the Start() nor the Stop() 
	///  method has been called, Time should be 0.
	/// </summary>
	public class StopWatch
    { 
        private DateTime _startTime;
        /// <summary>
        /// MinValue marks the watch as never stopped, and Time and Continue rely on this value.
        /// </summary>
        private DateTime _endTime = DateTime.MinValue;
        private string _name;
        private bool _isRunning;
        
        /// <summary>
        /// Stop watch constructor
        /// </summary>
		/// <param name="stopWatchName">the unique name of the stopwatch. This should be the full name of the embracing method and tye passed as stack(callingMethodName.stackTrace).
		/// A unnamed stopwatch is assigned a incremental identifier</param>
        public StopWatch(string stopWatchName) 
        {
			if(stopWatchName == null)
			{
				// The counter is static and not synchronized, so concurrent unnamed constructions
				// can receive the same name.
				_name = NewStopWatchName();
			}
			else
			{
				_name=stopWatchName;			
			}
        }

        /// <summary>
        /// empty stop watch constructor
        /// </summary>
        public StopWatch() : this(null) {}

		/// <summary>
		/// Gets the name of the stop watch
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}
		
		/// <summary>
		/// returns true if the stopwatch is running; false if stopwatch is stopped
		/// </summary>
		public bool IsRunning
		{
			get
			{
				return _isRunning;
			}
		}

        /// <summary>
        /// gets the elapsed time since 'start' or the total time between the ' start'and 'stop' methods
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                TimeSpan timer;
                if (IsRunning)
                {
                    // Uses wall-clock DateTime.Now, so clock adjustments during a measurement
                    // affect the result.
                    timer = DateTime.Now.Subtract(_startTime); //returns IntervalTimeSpan
                }
                else if (_endTime > DateTime.MinValue)
                {
                    timer = _endTime.Subtract(_startTime); //returns TotalTimeSpan
                }
                else
                {
                    timer = TimeSpan.Zero; //returns a zero TimeSpan
                }
                return timer;
            }
        }
        
        /// <summary>
        /// starts the stopwatch by setting the beginning time to now
        /// </summary>
        public void Start()
        {
            // Start is ignored while the watch is running, so it never moves the start time of a
            // running measure.
            if (!IsRunning)
            {
                _startTime = DateTime.Now;
                _endTime = DateTime.MinValue;
                _isRunning = true;
            }
        }

        /// <summary>
        /// stops the stopwatch by setting the ending time to now
        /// </summary>
        public void Stop()
        {
            if (IsRunning) 
            {
                _endTime = DateTime.Now;
                _isRunning = false;
            }
        }
        
        /// <summary>
        /// resets the stopwatch to empty and stops it
        /// </summary>
        public void Reset()
        {
            Stop();
            // After Reset, Time is zero until the next Start. _startTime is left as it is, but
            // Time does not read it in this state.
            _endTime = DateTime.MinValue;
        }
        
        /// <summary>
        /// continue with the original start time, pretent like as if 'stop' was just not called.
        /// This is because there may be situations where we need to continue the 
        /// stopwatch that has been stopped. If a continue() method is not available, we need
        /// to construct a new stopwatch and add it to the old one.
        /// If the old StopWatch has not been stopped, we simply Start() it.
        /// </summary>
        public void Continue()
        {
            if (!IsRunning)
            {
                if (_endTime > DateTime.MinValue)
                {
                    // The start time is shifted back by the elapsed time so that later reads
                    // include the time already measured. this.Time must be read while _endTime is
                    // still set.
                    _startTime = DateTime.Now.Subtract(this.Time);
                    _endTime = DateTime.MinValue;
                    _isRunning = true;
                }
                else
                {
                    this.Start();
                }
            }
        }
        
		/// <summary>
		/// Create a string representation of the value of the current Stopwatch.
		/// </summary>
		/// <returns>a formatted string in the form {name}=({time as TimeSpan})</returns>
		public override string ToString()
		{
			// Time is read four times, so on a running watch the fields can come from different
			// instants. Milliseconds are padded to three digits, so 5 ms prints as ".005".
			return string.Format("{0}=({1}:{2}:{3}.{4})",this.Name,this.Time.Hours.ToString("00"),this.Time.Minutes.ToString("00"),this.Time.Seconds.ToString("00"), this.Time.Milliseconds.ToString("000"));
		}

     

		/// <summary>
		/// counter used to name unnamed stopwatches
		/// </summary>
		private static int _stopWatchCounter=0;

		/// <summary>
		/// new name for an unnamed stopwatch
		/// </summary>
		/// <returns>the new stopwatch name</returns>
		private static string NewStopWatchName()
		{
			return string.Format("StopWatch{0}", _stopWatchCounter++);
		}

   
    }
//the end of StopWatch class

}
