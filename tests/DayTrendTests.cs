using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public struct Tick
	{
		public DateTime Time; public double Price;
		public Tick(DateTime time, double price) { Time = time; Price = price; }
	}

	/// <summary>Runs on ticks the test makes: the ticks file beside a bars file of the test's own.</summary>
	public static class TickChart
	{
		/// <summary>One tick at each price, `seconds` apart from the start.</summary>
		public static List<Tick> Ticks(DateTime start, IEnumerable<double> prices, double seconds = 5)
		{
			return prices.Select((p, i) => new Tick(start.AddSeconds(i * seconds), p)).ToList();
		}

		/// <summary>One-minute bars of the ticks, each closing on the minute mark after its ticks.</summary>
		public static List<Bar> Minutes(IEnumerable<Tick> ticks)
		{
			return ticks.GroupBy(t => t.Time.Date.AddMinutes(Math.Floor((t.Time - t.Time.Date).TotalMinutes) + 1))
				.Select(g => new Bar(g.Key, g.First().Price, g.Max(t => t.Price), g.Min(t => t.Price), g.Last().Price, g.Count())).ToList();
		}

		/// <summary>The host's steps after SetDefaults (refused), on the bars and ticks given.</summary>
		public static ChartRun Run(NinjaScriptBase script, IEnumerable<Bar> bars, IEnumerable<Tick> ticks)
		{
			Assert.True(script.IsLicenceRefused, "the run must begin behind the refused licence");
			var dir = Path.Combine(Path.GetTempPath(), "obvivan-ticks-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			var run = new ChartRun(script, Chart.ToBars(bars)) { BarsFile = Path.Combine(dir, "bars.csv") };
			File.WriteAllLines(ChartRun.TicksFileOf(run.BarsFile), ticks.Select(t =>
				t.Time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "," + t.Price.ToString(CultureInfo.InvariantCulture) + ",1"));
			run.Configure();
			run.DataLoaded();
			run.Historical();
			return run;
		}

		/// <summary>Wilder's RSI of the prices: plain means of the gains and losses up to the 14th
		/// change, then (avg * 13 + change) / 14; 50 on the first price.</summary>
		public static double[] Rsi(IList<double> p, int period = 14)
		{
			var rsi = new double[p.Count];
			double gain = 0, loss = 0;
			rsi[0] = 50;
			for (int i = 1; i < p.Count; i++)
			{
				int n = Math.Min(i, period);
				gain = (gain * (n - 1) + Math.Max(p[i] - p[i - 1], 0)) / n;
				loss = (loss * (n - 1) + Math.Max(p[i - 1] - p[i], 0)) / n;
				rsi[i] = loss > 0 ? 100 - 100 / (1 + gain / loss) : gain > 0 ? 100 : 50;
			}
			return rsi;
		}
	}

	public class DayTrendTests
	{
		private static readonly DateTime Start = new DateTime(2026, 3, 2, 9, 30, 0, 500);

		private static int First(double[] rsi, int from, Func<double, bool> test)
		{
			for (int i = from; i < rsi.Length; i++) if (test(rsi[i])) return i;
			return -1;
		}

		private static void AssertLevel(OBVIVAN_DayTrend trend, string tag, DateTime time, double price)
		{
			var line = Assert.IsType<Line>(trend.DrawObjects[tag]);
			Assert.Equal(time, line.StartAnchor.Time);
			Assert.Equal(price, line.StartAnchor.Price, 9);
			Assert.Equal(price, line.EndAnchor.Price, 9);
		}

		[Fact]
		public void An_RSI_of_70_on_the_ticks_starts_an_up_trend_and_draws_its_levels_from_the_downtrend_low()
		{
			// Up 100 -> 110, down 0.25 a tick to 100, then one jump to 109 (under the stop, 110).
			var prices = Enumerable.Range(0, 11).Select(i => 100.0 + i)
				.Concat(Enumerable.Range(1, 40).Select(i => 110 - 0.25 * i)).Concat(new[] { 109.0 }).ToList();
			var ticks = TickChart.Ticks(Start, prices);
			var rsi = TickChart.Rsi(prices);
			int up = First(rsi, 1, r => r >= 70), down = First(rsi, up, r => r <= 30), again = First(rsi, down, r => r >= 70);
			Assert.Equal(prices.Count - 1, again);

			var trend = new OBVIVAN_DayTrend();
			TickChart.Run(trend, TickChart.Minutes(ticks), ticks);

			double close = prices[again], low = prices.Skip(down).Take(again - down).Min(), range = close - low;
			var at = ticks[again].Time;
			AssertLevel(trend, "TLine", at, close);
			var stop = Assert.IsType<Line>(trend.DrawObjects["LastLine"]);
			Assert.Equal(ticks[down].Time, stop.StartAnchor.Time);
			Assert.Equal(low, stop.StartAnchor.Price, 9);
			// The third trend change (up, down, up) draws the third set of levels.
			AssertLevel(trend, "TLine13", at, close - range * 0.382);
			AssertLevel(trend, "TLine773", at, close - range * 0.786);
			var box = Assert.IsType<Rectangle>(trend.DrawObjects["TRect50613"]);
			Assert.Equal(close - range * 0.618, box.StartAnchor.Price, 9);
			Assert.Equal(close - range * 0.5, box.EndAnchor.Price, 9);
			AssertLevel(trend, "TLine1273", at, close + range * 0.271);
			AssertLevel(trend, "TLine2613", at, close + range * 1.618);
			Assert.Equal(at, trend.DrawObjects["Vert" + again].Anchors.First().Time);
		}

		[Fact]
		public void WriteReport_writes_every_trend_change_of_the_ticks_before_the_second_to_last_bar()
		{
			// Up, down and up again as in the test above, then the last price for two minutes more.
			var prices = Enumerable.Range(0, 11).Select(i => 100.0 + i)
				.Concat(Enumerable.Range(1, 40).Select(i => 110 - 0.25 * i)).Concat(Enumerable.Repeat(109.0, 25)).ToList();
			var ticks = TickChart.Ticks(Start, prices);
			var rsi = TickChart.Rsi(prices);
			int up = First(rsi, 1, r => r >= 70), down = First(rsi, up, r => r <= 30), again = First(rsi, down, r => r >= 70);
			var dir = Chart.UserProfile();

			var trend = new OBVIVAN_DayTrend { WriteReport = true, ReportName = "Report" };
			TickChart.Run(trend, TickChart.Minutes(ticks), ticks);

			string Line(int i, double exit, string name) => prices[i] + "," + exit + ",2026-3-2," + ticks[i].Time.Hour + ":" + ticks[i].Time.Minute + "," + name;
			Assert.Equal(new[] { Line(up, prices[down], "UpTrend"), Line(down, prices[again], "DownTrend"), Line(again, 0, "UpTrend") },
				File.ReadAllLines(Path.Combine(dir, @"Documents\ABC123STATISTICS\Report.csv")));
		}

		[Fact]
		public void Aggressive_mode_turns_a_downtrend_up_on_a_tick_above_the_prior_high()
		{
			// Up to 101 (the up trend's high), down 1 a tick to 95, then 102: above 101, RSI under 70.
			var prices = new List<double> { 100, 100.25, 100.5, 100.75, 101, 100, 99, 98, 97, 96, 95, 102 };
			var ticks = TickChart.Ticks(Start, prices);
			var rsi = TickChart.Rsi(prices);
			int down = First(rsi, First(rsi, 1, r => r >= 70), r => r <= 30), last = prices.Count - 1;
			Assert.True(rsi[last] < 70);

			var aggressive = new OBVIVAN_DayTrend();
			TickChart.Run(aggressive, TickChart.Minutes(ticks), ticks);
			AssertLevel(aggressive, "TLine", ticks[last].Time, 102);
			AssertLevel(aggressive, "TLine13", ticks[last].Time, 102 - (102 - 95) * 0.382);
			Assert.NotNull(aggressive.DrawObjects["Vert" + last]);

			var patient = new OBVIVAN_DayTrend { Aggressive = false };
			TickChart.Run(patient, TickChart.Minutes(ticks), ticks);
			AssertLevel(patient, "TLine", ticks[down].Time, prices[down]);
			Assert.Null(patient.DrawObjects["Vert" + last]);
		}

		// Swings of strength 2: rising lows 95 (bar 2) and 97.5 (bar 7), falling highs 110 (bar 5)
		// and 106 (bar 9); the line through the highs falls 1 a bar and stands at 103 on bar 12.
		private static List<Bar> Falling(double lastClose)
		{
			double[] h = { 101, 100.5, 99.5, 101, 104, 110, 107, 103, 104, 106, 105, 104, 104 };
			double[] l = { 99, 98, 95, 97, 99, 102, 100, 97.5, 99, 102, 101, 100.5, 101 };
			double[] c = { 100, 99, 97, 100, 103, 106, 101, 99, 103, 104, 102, 101, lastClose };
			return Enumerable.Range(0, h.Length).Select(i => new Bar(Start.AddSeconds(59.5 + 60 * i), i == 0 ? 100 : c[i - 1], h[i], l[i], c[i], 100)).ToList();
		}

		[Theory]
		[InlineData(102.5, 0)]
		[InlineData(103.5, 1)]
		public void Signal_is_1_on_the_bar_whose_close_breaks_the_falling_highs_line_in_an_up_trend(double lastClose, int signal)
		{
			// Two rising ticks before the first bar: the trend is up from there on.
			var ticks = TickChart.Ticks(Start.AddSeconds(-20), new[] { 100.0, 100.25 });
			var trend = new OBVIVAN_DayTrend { SwingSize = 2 };
			TickChart.Run(trend, Falling(lastClose), ticks);
			Assert.Equal(signal, trend.Signal);
			var ray = Assert.IsType<Ray>(trend.DrawObjects["DownTrendLine"]);
			Assert.Equal(110, ray.StartAnchor.Price);
			Assert.Equal(106, ray.EndAnchor.Price);
		}
	}
}
