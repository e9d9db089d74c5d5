/*
 * Exercises LogHelper and MethodLogger by reading the log file they write or by capturing their
 * Trace output with LogCapture. Static settings that a test changes, such as the indent characters
 * and method-level indenting, are set back in finally blocks. This matters because the state is
 * static and tests run one at a time, so a setting left changed would alter the output that later
 * tests compare.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility.Tests
{
	public class LogTests
	{
		/// <summary>
		/// Starts file logging, then detaches and disposes the new listener so the file is closed
		/// before it is read and later tests do not write into a file that gets deleted.
		/// </summary>
		private static string StartFileLoggingAndStop(string fileName, bool appendToPreviousLog)
		{
			LogHelper.StartFileLogging(fileName, appendToPreviousLog);
			// Relies on StartFileLogging adding its file listener last in Trace.Listeners.
			TraceListener file_listener = Trace.Listeners[Trace.Listeners.Count - 1];
			Trace.Listeners.Remove(file_listener);
			file_listener.Dispose();
			return File.ReadAllText(fileName);
		}

		[Fact]
		public void StartFileLogging_BacksUpThePreviousLog_OrAppendsToIt()
		{
			// A random temp folder keeps runs apart; the finally block deletes it with its
			// contents.
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				string new_log = Path.Combine(folder, "new.log");
				File.WriteAllText(new_log, "previous run\n");
				string new_content = StartFileLoggingAndStop(new_log, false);
				Assert.Contains("STARTED NEW LOGGING SESSION", new_content);
				Assert.DoesNotContain("previous run", new_content);
				// Without appending, the earlier log is kept in a copy with the extension ".old".
				Assert.Equal("previous run\n", File.ReadAllText(Path.Combine(folder, "new.old")));

				string appended_log = Path.Combine(folder, "appended.log");
				File.WriteAllText(appended_log, "previous run\n");
				string appended_content = StartFileLoggingAndStop(appended_log, true);
				Assert.StartsWith("previous run\n", appended_content);
				Assert.Contains("STARTED NEW LOGGING SESSION", appended_content);
				// With appending, no ".old" backup is made.
				Assert.False(File.Exists(Path.Combine(folder, "appended.old")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void Log_StampsAndIndentsMessagesAndExceptions()
		{
			string previous_indent = LogHelper.MethodIndentChars;
			using (LogCapture capture = new LogCapture())
			{
				try
				{
					LogHelper.MethodIndentChars = "..";
					// Log returns the message without the time stamp that the listener receives.
					Assert.Equal("plain", LogHelper.Log("plain"));
					using (new MethodLogger("Outer"))
					{
						LogHelper.Log(new InvalidOperationException("broken"));
						// Switched off inside Outer, so "flat" gets no indent although one method
						// level is open.
						LogHelper.UseMethodLevelIndents = false;
						LogHelper.Log("flat");
					}
				}
				finally
				{
					LogHelper.MethodIndentChars = previous_indent;
					LogHelper.UseMethodLevelIndents = true;
				}

				// The raw line holds the time stamp and a tab before the message.
				Assert.Matches(new Regex(@"^\d\d-\d\d-\d\d \d\d:\d\d:\d\d:\d\d\tplain$"), capture.Lines[0]);
				// Message 1 is the BEGIN line of Outer; the exception at method level 1 gets one
				// copy of "..".
				Assert.StartsWith("..System.InvalidOperationException: broken", capture.Messages[2]);
				Assert.Equal("flat", capture.Messages[3]);
			}
		}

		[Fact]
		public void Log_WithSource_WritesTheWholeInnerExceptionChain()
		{
			Exception ex = new InvalidOperationException("outer",
				new ArgumentException("middle", new FormatException("inner")));
			using (LogCapture capture = new LogCapture())
			{
				// Each inner exception is nested in parentheses inside the one that holds it.
				string expected = "EXCEPTION in Loader: InvalidOperationException - outer"
					+ " (Inner Exception = ArgumentException: middle (Inner Exception = FormatException: inner))";
				Assert.Equal(expected, LogHelper.Log(ex, "Loader"));
				// The returned text is exactly the one message written.
				Assert.Equal(new[] { expected }, capture.Messages);
			}
		}

		[Fact]
		public void MethodLogger_LogsBeginAndEndOfNestedMethods()
		{
			using (LogCapture capture = new LogCapture())
			{
				// The null argument shows as nothing between two commas.
				using (new MethodLogger("Outer", 7, null, "seven"))
				{
					MethodLogger inner = new MethodLogger("Inner");
					LogHelper.Log("working");
					inner.Dispose();
					// The second Dispose must log nothing; the count of 5 below would catch a
					// second END line.
					inner.Dispose();
				}

				Assert.Equal(5, capture.Messages.Count);
				Assert.Equal("BEGIN METHOD: Outer(7, , seven)", capture.Messages[0]);
				Assert.Equal("\tBEGIN METHOD: Inner", capture.Messages[1]);
				// Inside two open methods the message gets two tabs.
				Assert.Equal("\t\tworking", capture.Messages[2]);
				Assert.Matches(new Regex(@"^\tEND METHOD: Inner \(Execution time: \d\d:\d\d:\d\d\.\d\d\)$"), capture.Messages[3]);
				Assert.StartsWith("END METHOD: Outer (Execution time: ", capture.Messages[4]);
			}
		}
	}
}
