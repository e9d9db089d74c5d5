using System;
using System.IO;
using RENDARIO.Applications.AIA.AutoFocus.Utility;

namespace Example
{
	/// <summary>
	/// A caller of the library: logs a little work to the file given as the first argument.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if(args.Length != 1)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- LOGFILE");
				return 1;
			}
			string log_file = Path.GetFullPath(args[0]);
			LogHelper.StartFileLogging(log_file, false);

			using(new MethodLogger("Main", log_file))
			{
				ExecutionTimer timer = new ExecutionTimer("squares");
				using(new MethodLogger("SumOfSquares", 1000))
				{
					double sum = 0;
					for (int i = 1; i <= 1000; i++)
					{
						sum += i * (double)i;
					}
					LogHelper.Log("sum = " + DoubleHelper.ToDecimalPointString(sum));
				}
				timer.Measure("sum of squares");
			}

			Console.WriteLine("Log written to {0}", log_file);
			return 0;
		}
	}
}
