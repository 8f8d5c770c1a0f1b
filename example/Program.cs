// The start: does the host's part for one indicator. It loads the bars file named on the command
// line, applies the indicator named there (by its class name, with its defaults), runs the chart
// and prints what the host would show. A refused licence stops the run after SetDefaults.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;

namespace Example
{
	public static class Program
	{
		private const string Usage = "usage: Example <indicator class name> <bars.csv> [--instrument NAME] [--ticksize X] [--period Minute:1]";

		public static int Main(string[] args)
		{
			if (args.Length < 2) { Console.Error.WriteLine(Usage); return 2; }
			string instrument = ChartRun.DefaultInstrument, period = "Minute:1";
			double tickSize = ChartRun.DefaultTickSize;
			for (int i = 2; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--instrument") instrument = args[i + 1];
				else if (args[i] == "--ticksize") tickSize = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
				else if (args[i] == "--period") period = args[i + 1];
				else { Console.Error.WriteLine(Usage); return 2; }
			}
			var type = typeof(NinjaTrader.NinjaScript.Indicators.Indicator).Assembly.GetTypes()
				.FirstOrDefault(t => t.Name == args[0] && t.Namespace == "NinjaTrader.NinjaScript.Indicators" && t.IsSubclassOf(typeof(NinjaTrader.NinjaScript.Indicators.Indicator)));
			if (type == null) { Console.Error.WriteLine("No indicator is named " + args[0] + "."); return 2; }
			if (!File.Exists(args[1])) { Console.Error.WriteLine("No bars file at " + args[1] + "."); return 2; }

			var parts = period.Split(':');
			var bars = ChartRun.LoadBars(args[1], instrument, tickSize, new BarsPeriod
			{
				BarsPeriodType = (BarsPeriodType)Enum.Parse(typeof(BarsPeriodType), parts[0]),
				Value = int.Parse(parts[1], CultureInfo.InvariantCulture)
			});
			Console.WriteLine("Loaded " + bars.Count + " bars of " + instrument + " (" + bars.BarsPeriod + ") from " + args[1] + ".");
			var script = (NinjaScriptBase)Activator.CreateInstance(type);
			var run = new ChartRun(script, bars);
			if (run.Start(Console.Out))
				run.Show(Console.Out);
			return 0;
		}
	}
}
