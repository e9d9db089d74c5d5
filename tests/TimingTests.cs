/*
 * Checks ExecutionTimer and StopWatch with real sleeps of 40 ms. The tests assert lower bounds and
 * not exact durations, since a sleep may overrun. The output of ExecutionTimer is captured with
 * LogCapture to check which measurements are logged and under which label.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility.Tests
{
	public class TimingTests
	{
		private static readonly TimeSpan Wait = TimeSpan.FromMilliseconds(40);

		[Fact]
		public void ExecutionTimer_MeasuresFromStartAndSinceTheLastMeasure()
		{
			using (LogCapture capture = new LogCapture())
			{
				ExecutionTimer timer = new ExecutionTimer("load");
				Thread.Sleep(Wait);
				// A labelled Measure logs under that label and returns the time since the timer
				// was made.
				Assert.True(timer.Measure("first") >= Wait);
				Thread.Sleep(Wait);
				// MeasureDelta returns the time since the previous measure and logs under the
				// timer's name, as message 1 shows.
				Assert.True(timer.MeasureDelta() >= Wait);
				timer.EnableLogging = false;
				timer.Measure();

				// Only two messages, because the last Measure ran with logging disabled.
				Assert.Equal(2, capture.Messages.Count);
				Assert.Matches(new Regex(@"^first : \d+\.\d\d ms$"), capture.Messages[0]);
				Assert.StartsWith("load : ", capture.Messages[1]);
			}
		}

		[Fact]
		public void ExecutionTimer_FreezesOnStop_AndCountsFromTheRestartAfterReset()
		{
			ExecutionTimer timer = new ExecutionTimer("frozen");
			timer.EnableLogging = false;
			timer.Stop();
			TimeSpan stopped_at = timer.Measure();
			Thread.Sleep(Wait);
			Assert.Equal(stopped_at, timer.Measure());
			// After Stop the last measure equals the frozen time, so the delta is zero.
			Assert.Equal(TimeSpan.Zero, timer.MeasureDelta());

			Thread.Sleep(Wait);
			// Started before Reset, so its elapsed time bounds from above the time the timer
			// counts after the reset.
			System.Diagnostics.Stopwatch since_reset = System.Diagnostics.Stopwatch.StartNew();
			timer.Reset();
			Thread.Sleep(Wait);
			TimeSpan after_reset = timer.Measure();
			since_reset.Stop();
			Assert.True(after_reset >= Wait);
			// DateTime.Now may tick coarser than Stopwatch.
			Assert.True(after_reset <= since_reset.Elapsed + TimeSpan.FromMilliseconds(16));
		}

		[Fact]
		public void StopWatch_TimesBetweenStartAndStop_AndPrintsItself()
		{
			StopWatch watch = new StopWatch("query");
			Assert.Equal(TimeSpan.Zero, watch.Time);
			watch.Start();
			Thread.Sleep(Wait);
			Assert.True(watch.IsRunning);
			watch.Stop();
			Assert.False(watch.IsRunning);
			Assert.True(watch.Time >= Wait);
			// ToString writes the name, then the time with three decimals of seconds.
			Assert.Matches(new Regex(@"^query=\(\d\d:\d\d:\d\d\.\d{3}\)$"), watch.ToString());

			watch.Reset();
			Assert.Equal(TimeSpan.Zero, watch.Time);
		}

		[Fact]
		public void StopWatch_Continue_KeepsTheTimeAlreadyMeasured()
		{
			StopWatch watch = new StopWatch();
			watch.Start();
			Thread.Sleep(Wait);
			watch.Stop();
			// Continue resumes without zeroing, so both waits add up to at least 80 ms.
			watch.Continue();
			Thread.Sleep(Wait);
			Assert.True(watch.IsRunning);
			Assert.True(watch.Time >= Wait + Wait);
		}

		[Fact]
		public void StopWatch_Start_IsIgnoredWhileRunning()
		{
			StopWatch watch = new StopWatch();
			watch.Start();
			Thread.Sleep(Wait);
			// Had this Start restarted from zero, Time would be near zero and the assertion would
			// fail.
			watch.Start();
			Assert.True(watch.Time >= Wait);
		}
	}
}
