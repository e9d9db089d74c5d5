using System.IO;
using System.Diagnostics;
using System.Text;
using System;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
		
	/// <summary>
	/// Static helper class that provides easy logging methodes
	/// </summary>
	public class LogHelper
	{
		/// <summary>
		/// Shared by all threads with no locking, so interleaved calls from several threads can mix
		/// up the indentation.
		/// </summary>
		private static int MethodLevel=0;

		public static bool UseMethodLevelIndents=true;


		public static string MethodIndentChars="\t";


		private LogHelper() { }

		/// <summary>
		/// Starts a new file logging that logs to the filename
		/// </summary>
		/// <param name="fileName">the full path filename to log</param>
		/// <param name="appendToPreviousLog">if true continues logging to existing log file</param>
		public static void StartFileLogging(string fileName, bool appendToPreviousLog)
		{
			// The existing log is copied to ".old" before being truncated, and any older backup is
			// overwritten.
			if(!appendToPreviousLog && System.IO.File.Exists(fileName))
			{
				//backup previous log file
				string new_name = System.IO.Path.ChangeExtension(fileName,".old");
				System.IO.File.Copy(fileName,new_name,true);
			}

			StreamWriter file_writer;
			if(appendToPreviousLog)
			{
				file_writer = new System.IO.StreamWriter(fileName,true);		
			}
			else
			{
				file_writer = new System.IO.StreamWriter(fileName,false);						
			}

			// Each call adds another listener and never removes earlier ones, so calling it twice
			// writes every line to both files. The writer stays open for the lifetime of the
			// listener.
			Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(file_writer));
			// AutoFlush makes sure lines reach the file even if the process ends without closing
			// the writer.
			Debug.AutoFlush =true;
			Log("---------------------------------");
			Log("STARTED NEW LOGGING SESSION");
			Log("---------------------------------");
			
		}

		/// <summary>
		/// Logs a message in the Output Window
		/// </summary>
		/// <param name="message">the message to log</param>
		/// <returns>the logged message</returns>
		public static string Log(string message)
		{	
			StringBuilder complete_message = new StringBuilder();
			// The last field is hundredths of a second ("ff") and is separated by a colon, not a
			// dot.
			complete_message.Append(DateTime.Now.ToString("yy-MM-dd HH:mm:ss:ff"));
			complete_message.Append("\t");

			///add special indent characters
			if(UseMethodLevelIndents)
			{
				StringBuilder indents = new StringBuilder();
				for (int i = 0; i < MethodLevel; i++)
				{
					indents.Append(MethodIndentChars);				
				}
				complete_message.Append(indents.ToString());
			}
			complete_message.Append(message);

			// Trace rather than Debug output, so lines are still written when DEBUG is not
			// defined. The listeners added through Debug.Listeners are the same shared collection.
			Trace.WriteLine(complete_message.ToString());
			// Returns the raw message without the timestamp and indentation.
			return message;
		}

		/// <summary>
		/// Log the exception message and stacktrace
		/// </summary>
		/// <param name="ex">the exception to log</param>
		/// <returns>the logged message</returns>
		public static string Log(Exception ex)
		{
			return LogHelper.Log(ex.ToString());
		}

		/// <summary>
		/// Logs exception information with context where the exception occured
		/// </summary>
		/// <param name="ex">the Exception</param>
		/// <param name="exceptionSource">the context where the exception occured</param>
		public static string Log (Exception ex, string exceptionSource)
		{
			// Formats the inner exception chain as nested parentheses, recursing until
			// InnerException is null. ex must not be null.
			string inner_ex = GetInnerException(ex);
			string the_message = String.Format("EXCEPTION in {0}: {1} - {2}{3}",
				exceptionSource, ex.GetType().Name,ex.Message, inner_ex);

			LogHelper.Log(the_message);

			return the_message;
		}


		private static string GetInnerException(Exception ex)
		{
			string message = "";

			if(ex.InnerException != null)
			{
				message = String.Format(" (Inner Exception = {0}: {1}{2})",
					ex.InnerException.GetType().Name, ex.InnerException.Message, GetInnerException(ex.InnerException));
			}

			return message;
		}


		/// <summary>
		/// Logs the begin of a method
		/// </summary>
		/// <param name="methodName">the current method name</param>
		internal static void LogMethodBegin(string methodName)
		{
			LogMethodBegin(methodName,null);
		}

		/// <summary>
		/// Logs the begin of a method
		/// </summary>
		/// <param name="methodName">the current method name</param>
		/// <param name="paramString">the contructed string that contains the values of the current methods parameters</param>
		internal static void LogMethodBegin(string methodName, string paramString)
		{
			string message;
			if(paramString == null)
			{
				message = String.Format("BEGIN METHOD: {0}",methodName);
			}
			else
			{
				message = String.Format("BEGIN METHOD: {0}({1})",methodName,paramString);		
			}
			LogHelper.Log(message);
			// Indentation increases after the BEGIN line, so the BEGIN line sits at the caller's
			// level and the lines inside the method are indented one deeper.
			MethodLevel++;
		}

		/// <summary>
		/// Logs the end of a method
		/// </summary>
		/// <param name="methodName">the name of the current method</param>
		/// <param name="remarks">string to relate to the end of a method</param>
		internal static void LogMethodEnd(string methodName, string remarks)
		{
			string message;

			if(remarks!=null && !StringHelper.IsEmptyOrNull(remarks))
			{
				message = String.Format("END METHOD: {0} ({1})",methodName, remarks);
			}
			else
			{
				message = String.Format("END METHOD: {0}",methodName);		
			}
			// Decrementing before logging puts the END line at the same level as its BEGIN. The
			// clamp keeps an unmatched End from producing negative depth.
			MethodLevel--;
			if(MethodLevel < 0) {MethodLevel=0;}
			LogHelper.Log(message);
		}

		/// <summary>
		/// Logs the end of a method including execution time
		/// </summary>
		/// <param name="methodName">the name of the current method</param>
		/// <param name="executionTime">method execution time</param>
		internal static void LogMethodEnd(string methodName, System.TimeSpan executionTime)
		{
			// ToTimeString drops whole days, so executions of a day or longer print only the
			// remainder.
			string remarks = String.Format("Execution time: {0}",DateTimeHelper.ToTimeString(executionTime));
			LogHelper.LogMethodEnd(methodName, remarks);
		}

	}
}
