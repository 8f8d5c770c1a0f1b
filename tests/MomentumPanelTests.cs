/*
 * Runs the momentum panel on synthetic minute bars and checks its plots and drawings against
 * values the test recomputes itself: MACD from EMA(12) and EMA(26), its SMA band with population
 * standard deviation, and ATR(4) targets. Drawings are looked up by tag in DrawObjects, and a
 * missing tag reads back as null. The report test runs twice on the same bars and compares the CSV
 * files written under the user profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class MomentumPanelTests
	{
		[Fact]
		public void The_band_stands_on_the_SMA_of_MACD_and_a_cross_up_draws_its_lines_and_ATR_targets()
		{
			// Down 0.5 a bar to bar 30, then up 0.75 a bar: MACD turns and crosses its average on the way up.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 45, i => i < 30 ? 100 - 0.5 * i : 85 + 0.75 * (i - 30));
			var panel = new OBVIVAN_MomentumPanel { Period = 10, NumStdDev = 1.5 };
			Chart.Run(panel, bars);

			var closes = bars.Select(b => b.Close).ToList();
			var fast = Chart.Ema(closes, 12); var slow = Chart.Ema(closes, 26);
			var macd = closes.Select((c, i) => fast[i] - slow[i]).ToList();
			var middle = new double[bars.Count];
			for (int i = 0; i < bars.Count; i++)
			{
				// On early bars the window shrinks to the bars seen so far, so bar 3 averages MACD
				// over bars 0 to 3.
				int n = Math.Min(10, i + 1);
				middle[i] = macd.Skip(i + 1 - n).Take(n).Average();
				double sd = Chart.PopulationStdDev(macd, i, 10);
				Assert.Equal(macd[i], panel.Momentum.GetValueAt(i), 9);
				Assert.Equal(middle[i], panel.Middle.GetValueAt(i), 9);
				Assert.Equal(middle[i] + 1.5 * sd, panel.Upper.GetValueAt(i), 9);
				Assert.Equal(middle[i] - 1.5 * sd, panel.Lower.GetValueAt(i), 9);
			}

			// Momentum is below Middle from bar 4 (the first bar judged) until the bar it rises over it.
			int cross = Enumerable.Range(5, bars.Count - 5).First(i => macd[i] > middle[i]);
			// This checks that Momentum stays above Middle once it crosses, so a single cross bar
			// carries the tags and targets.
			Assert.True(Enumerable.Range(cross, bars.Count - cross).All(i => macd[i] > middle[i]));
			// Bar 4 gets a "Crossed" line even though Momentum lies below Middle there, because it
			// is the first bar judged.
			Assert.Equal(bars[4].Time, Assert.IsType<VerticalLine>(panel.DrawObjects["4Crossed"]).StartAnchor.Time);
			foreach (var tag in new[] { "Crossed", "Crossedp" })
				Assert.Equal(bars[cross].Time, Assert.IsType<VerticalLine>(panel.DrawObjects[cross + tag]).StartAnchor.Time);

			// Long targets: the cross bar's close plus ATR(4) times 1.27, 2, 3, 4; the limit 0.618 and the stop 2 below it.
			double close = bars[cross].Close, atr = Chart.Atr(bars, 4)[cross];
			var targets = new Dictionary<string, double>
			{
				{ "ATR1", close + 1.27 * atr }, { "ATR2", close + 2 * atr }, { "ATR3", close + 3 * atr }, { "ATR4", close + 4 * atr },
				{ "ATR7", close - 0.618 * atr }, { "ATR8", close - 2 * atr }, { "ClosePrice", close },
			};
			foreach (var t in targets)
			{
				// Each target's tag is its key with "1" appended, for example "ATR1" becomes
				// "ATR11".
				var line = Assert.IsType<Line>(panel.DrawObjects[t.Key + "1"]);
				// Every target line starts one bar before the cross and runs to the last bar, flat
				// at its price.
				Assert.Equal(bars[cross - 1].Time, line.StartAnchor.Time);
				Assert.Equal(bars.Last().Time, line.EndAnchor.Time);
				Assert.Equal(t.Value, line.StartAnchor.Price, 9);
				Assert.Equal(t.Value, line.EndAnchor.Price, 9);
			}
			// There is no fifth ATR target on this path.
			Assert.Null(panel.DrawObjects["ATR51"]);
		}

		[Fact]
		public void The_entry_exit_region_is_drawn_only_with_ShowEntryExit_on()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 60, i => 100 + 3 * Math.Sin(i / 6.0));
			foreach (bool show in new[] { true, false })
			{
				var panel = new OBVIVAN_MomentumPanel { ShowEntryExit = show };
				Chart.Run(panel, bars);
				// Only the region whose tag begins "TradeLine1" is counted, so other drawings
				// don't affect the result.
				Assert.Equal(show, panel.DrawObjects.Any(d => d is Region && d.Tag.StartsWith("TradeLine1")));
			}
		}

		[Fact]
		public void The_report_holds_the_trades_of_the_default_market_hours()
		{
			var dir = Chart.UserProfile();
			// 14:31 to 17:50 on a Monday, crossing often: trades in and after the hours 09:30 to 16:00.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 14, 31, 0), 200, i => 100 + 3 * Math.Sin(i / 6.0));
			Chart.Run(new OBVIVAN_MomentumPanel { WriteReport = true, ReportName = "Hours" }, bars);
			Chart.Run(new OBVIVAN_MomentumPanel { WriteReport = true, ReportName = "All", UseSelectedTime = false }, bars);
			// Finds the single report whose file name starts with the report name and a space, and
			// drops the header row.
			string[] Rows(string name) => File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, @"Documents\ABC123STATISTICS"), name + " *").Single()).Skip(1).ToArray();
			var all = Rows("All");
			// The second comma field holds a time, and its hour is the part before the first
			// colon.
			int Hour(string row) => int.Parse(row.Split(',')[1].Split(':')[0]);
			Assert.Contains(all, r => Hour(r) < 16);
			Assert.Contains(all, r => Hour(r) >= 16);
			// The default-hours report must equal the unfiltered rows for hours 9 to 15, in the
			// same order.
			Assert.Equal(all.Where(r => Hour(r) >= 9 && Hour(r) < 16), Rows("Hours"));
		}
	}
}
