using System;
using System.Text;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Measuring and logging of an execution of a code unit or method
	/// </summary>
	public class MethodLogger : System.IDisposable
	{
		private string _methodName;
		private ExecutionTimer _timer;
		private bool _disposed;

		/// <summary>
		/// Logs execution time and messages for method in code blocks
		/// </summary>
		/// <param name="callingMethodName">the name of the method that covers the code; should be passed in using the following syntax MethodBase.GetCurrentMethod().Name</param>
		public MethodLogger(string callingMethodName)
		{
			_timer = new ExecutionTimer(callingMethodName);
			// Logging is turned off here because Dispose reports the duration through
			// LogMethodEnd. Otherwise each end would be logged twice.
			_timer.EnableLogging=false;
			_methodName = callingMethodName;
			LogHelper.LogMethodBegin(_methodName);			
		}

		/// <summary>
		/// Logs execution time and messages for method in code blocks including the parameter values
		/// </summary>
		/// <param name="callingMethodName">The name of the method that covers the code.MethodBase.GetCurrentMethod().Name</param>
		/// <param name="args">The parameters of the calling method.MethodBase.GetCurrentMethod().GetParameters()</param>
		public MethodLogger(string callingMethodName, params object[] args)
		{
			_timer = new ExecutionTimer(callingMethodName);
			_timer.EnableLogging=false;
			StringBuilder param_builder = new StringBuilder();
			for (int i = 0; i < args.Length; i++)
			{
				if (i!=0) param_builder.Append(", ");
				// A null argument is written as an empty value. Calling with no args logs "name()".
				param_builder.Append(args[i]);
			}
			_methodName = callingMethodName;						
			LogHelper.LogMethodBegin(_methodName,param_builder.ToString());			
		}

		/// <summary>
		/// Implementation of the IDispose required for the using constrct to work. This methode is called by each using statement.
		/// </summary>
		public void Dispose()
		{
			//make sure its only called once
			if(!_disposed)
			{				
				// The _disposed flag keeps a repeated Dispose from decrementing MethodLevel twice
				// and unbalancing the indentation.
				LogHelper.LogMethodEnd(_methodName, _timer.Measure());
				
				_disposed=true;
			}
		}
	
	}
}
