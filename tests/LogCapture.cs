using System.Collections.Generic;
using System.Diagnostics;
using Xunit;

// LogHelper's state (listeners, method level) is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENDARIO.Applications.AIA.AutoFocus.Utility.Tests
{
	/// <summary>
	/// Collects the messages that LogHelper writes through Trace, without their time stamp, while it is added.
	/// </summary>
	internal class LogCapture : TraceListener
	{
		public readonly List<string> Lines = new List<string>();

		public List<string> Messages
		{
			get
			{
				return Lines.ConvertAll(line => line.Substring(line.IndexOf('\t') + 1));
			}
		}

		public LogCapture()
		{
			Trace.Listeners.Add(this);
		}

		public override void Write(string message)
		{
			WriteLine(message);
		}

		public override void WriteLine(string message)
		{
			Lines.Add(message);
		}

		protected override void Dispose(bool disposing)
		{
			Trace.Listeners.Remove(this);
			base.Dispose(disposing);
		}
	}
}
