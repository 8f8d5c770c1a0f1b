using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class BaseLineTests
	{
		private static double Mean14(List<Bar> bars, int end)
		{
			int n = Math.Min(14, end + 1);
			return bars.Skip(end - n + 1).Take(n).Average(b => b.Close);
		}

		[Fact]
		public void FastLine_and_BaseLine_are_the_Bollinger_middles_of_the_P_and_5P_series_and_DEV_is_one_StdDev_about_BaseLine()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 240, i => 100 + 5 * Math.Sin(i / 23.0) + (i % 4) * 0.25);
			var baseLine = new OBVIVAN_BaseLine { UseChartTimeFrame = false, BaseLineTime = 2, DisplayStandardDeviation = true };
			Chart.Run(baseLine, bars);
			List<Bar> p = MinuteBars.Aggregate(bars, 2), p5 = MinuteBars.Aggregate(bars, 10);
			var closes5 = p5.Select(b => b.Close).ToList();
			int checkedBars = 0;
			for (int i = 0; i < bars.Count; i++)
			{
				// The newest bar of each series closed at or before this chart bar: at equal times the
				// chart's bar runs first and the added series then writes onto it.
				int k1 = p.FindLastIndex(b => b.Time <= bars[i].Time), k2 = p5.FindLastIndex(b => b.Time <= bars[i].Time);
				if (k2 <= 5) continue;
				Assert.Equal(Mean14(p, k1), baseLine.FastLine.GetValueAt(i), 9);
				Assert.Equal(Mean14(p5, k2), baseLine.BaseLine.GetValueAt(i), 9);
				double sd = Chart.PopulationStdDev(closes5, k2, 14);
				Assert.Equal(Mean14(p5, k2) + sd, baseLine.DEV.GetValueAt(i), 9);
				Assert.Equal(Mean14(p5, k2) - sd, baseLine.DEV1.GetValueAt(i), 9);
				checkedBars++;
			}
			Assert.True(checkedBars > 150);
		}

		[Fact]
		public void A_template_saved_with_the_band_shown_shows_it_on_a_fresh_BaseLine_that_loads_it()
		{
			Chart.UserProfile();
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 90, i => 100 + 5 * Math.Sin(i / 23.0) + (i % 4) * 0.25);
			var saved = new OBVIVAN_BaseLine { SaveTemplate = true, ReportName = "Band", DisplayStandardDeviation = true };
			Chart.Run(saved, bars);
			var loaded = new OBVIVAN_BaseLine { LoadTemplate = true, ReportName = "Band" };
			Chart.Run(loaded, bars);
			// Without the band shown, DEV and DEV1 are set on the bars of the 5-minute series alone.
			for (int i = 0; i < bars.Count; i++)
			{
				Assert.Equal(saved.DEV.GetValueAt(i), loaded.DEV.GetValueAt(i));
				Assert.Equal(saved.DEV1.GetValueAt(i), loaded.DEV1.GetValueAt(i));
			}
		}

		[Fact]
		public void A_down_side_stop_label_counts_the_ticks_from_the_bar_high_down_to_DEV1()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 150, i => 100 + 5 * Math.Sin(i / 23.0) + (i % 4) * 0.25);
			var baseLine = new OBVIVAN_BaseLine { DisplayStandardDeviation = true, DisplayEllipse = true, DisplayStop = true };
			Chart.Run(baseLine, bars);
			List<Bar> p5 = MinuteBars.Aggregate(bars, 5);
			var closes5 = p5.Select(b => b.Close).ToList();
			// The label stands one bar back, a tick under the high of the bar that crossed.
			var labels = baseLine.DrawObjects.OfType<Text>().Where(t => t.Tag.StartsWith("StopTicksFromLine")
				&& t.StartAnchor.Price == bars[t.StartAnchor.BarIndex + 1].High - 0.25).ToList();
			Assert.NotEmpty(labels);
			foreach (var label in labels)
			{
				int i = label.StartAnchor.BarIndex + 1;
				// The chart's bar runs before the 5-minute bar of its time: it reads the band of the one before.
				int k = p5.FindLastIndex(b => b.Time < bars[i].Time);
				double dev1 = Mean14(p5, k) - Chart.PopulationStdDev(closes5, k, 14);
				Assert.Equal(((int)((bars[i].High - dev1) / 0.25)).ToString(), label.DisplayText);
			}
		}

		[Fact]
		public void The_tick_spread_label_counts_the_band_width_in_ticks_past_the_range_of_a_short()
		{
			// A 0.0001 tick: a band a few points wide is tens of thousands of ticks.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 90, i => 100 + 5 * Math.Sin(i / 23.0) + (i % 4) * 0.25);
			var baseLine = new OBVIVAN_BaseLine { DisplayStandardDeviation = true };
			Chart.Run(baseLine, bars, 0.0001);
			int last = bars.Count - 1;
			double ticks = Math.Round((baseLine.DEV.GetValueAt(last) - baseLine.DEV1.GetValueAt(last)) / 0.0001);
			Assert.True(ticks > short.MaxValue);
			Assert.Equal(ticks.ToString(), Assert.IsType<TextFixed>(baseLine.DrawObjects["tickspread"]).DisplayText);
		}
	}
}
