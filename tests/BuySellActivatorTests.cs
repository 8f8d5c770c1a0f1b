using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class BuySellActivatorTests
	{
		private static double Ema(double previous, double value, int period) { return previous + 2.0 / (period + 1) * (value - previous); }

		[Fact]
		public void BuySellLine_is_EMA19_minus_EMA39_of_the_close_spread_and_each_change_of_sign_draws_a_vertical_line()
		{
			var dir = Chart.UserProfile();
			var start = new DateTime(2026, 3, 2, 9, 31, 0);
			var es = Chart.Minutes(start, 300, i => 100 + 3 * Math.Sin(i / 15.0));
			var nq = Chart.Minutes(start, 300, i => 200 + (i % 3) * 0.25);
			File.WriteAllLines(Path.Combine(dir, "NQ.csv"), nq.Select(b => string.Format(CultureInfo.InvariantCulture,
				"{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3},{4},{5}", b.Time, b.Open, b.High, b.Low, b.Close, b.Volume)));

			// Defaults but the second instrument, and the template written and read back in Configure.
			var bsa = new OBVIVAN_BuySellActivator { InstrumentName = "NQ", SaveTemplate = true, LoadTemplate = true, ReportName = "Round trip" };
			Assert.True(bsa.IsLicenceRefused);
			var run = new ChartRun(bsa, Chart.ToBars(es)) { BarsFile = Path.Combine(dir, "bars.csv") };
			run.Configure();
			run.DataLoaded();
			run.Historical();

			// The chart's bar is fed before the added series' bars of the same time, so on chart bar
			// i the spread is of bar i - 1; on bar 0 it is not set yet and reads 0.
			double fast = 0, slow = 0;
			bool sell = false;
			var crossings = new System.Collections.Generic.List<string>();
			for (int i = 1; i < es.Count; i++)
			{
				double spread = es[i - 1].Close - nq[i - 1].Close;
				fast = Ema(fast, spread, 19);
				slow = Ema(slow, spread, 39);
				Assert.Equal(fast - slow, bsa.BuySellLine.GetValueAt(i), 9);
				if ((fast - slow < 0) != sell) crossings.Add("cross" + i);
				sell = fast - slow < 0;
			}
			Assert.True(crossings.Count >= 3);
			var lines = bsa.DrawObjects.OfType<VerticalLine>().ToList();
			Assert.Equal(crossings, lines.Select(l => l.Tag));
			Assert.All(lines, l => Assert.Equal(es[int.Parse(l.Tag.Substring(5))].Time, l.StartAnchor.Time));
		}
	}
}
