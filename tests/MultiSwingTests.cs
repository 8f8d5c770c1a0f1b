/*
 * Checks the multi-swing indicator's horizontal lines on a 300-bar minute path. The test finds
 * strength-5 pivots itself on the chart bars and on 1, 3, 5, 15 and 60 minute aggregates, then
 * requires a "sMed" line for each chart pivot price found on two or more added series. A second
 * test checks the style of the "sHigh" and "sLow" lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class MultiSwingTests
	{
		// Up a tick a minute to a peak at bar 150, then down; a dip at bars 60-66 on the way up.
		private static double Path(int i) { return i >= 60 && i <= 66 ? 114.75 - 0.5 * (i - 59) : i <= 150 ? 100 + 0.25 * i : 100 + 0.25 * (300 - i); }

		/// <summary>The prices of the strength-5 swing highs and lows among the bars, each strictly beyond its 5 neighbours on either side.</summary>
		private static List<double> Pivots(List<Bar> bars)
		{
			var prices = new List<double>();
			// The loop stops five bars short of each end, so every candidate has five neighbours
			// on both sides.
			for (int j = 5; j + 5 < bars.Count; j++)
			{
				var near = Enumerable.Range(j - 5, 11).Where(k => k != j).Select(k => bars[k]).ToList();
				// The comparison is strict, so a flat top of two equal highs yields no pivot.
				if (near.All(b => b.High < bars[j].High)) prices.Add(bars[j].High);
				if (near.All(b => b.Low > bars[j].Low)) prices.Add(bars[j].Low);
			}
			return prices;
		}

		[Fact]
		public void A_chart_swing_price_that_is_a_swing_on_at_least_two_added_series_gets_a_line_as_wide_as_their_count()
		{
			var start = new DateTime(2026, 3, 2, 9, 31, 0);
			var bars = Enumerable.Range(0, 300).Select(i => new Bar(start.AddMinutes(i), Path(i), Path(i) + 0.25, Path(i) - 0.25, Path(i), 100)).ToList();
			var multi = new OBVIVAN_MultiSwing();
			Chart.Run(multi, bars);
			// The lines are drawn on the chart's second-to-last bar, from the pivots confirmed before it.
			var drawn = bars[bars.Count - 2].Time;
			// Only aggregated bars timed before the drawing bar count, matching the pivots the
			// indicator could have confirmed by then.
			var added = new[] { 1, 3, 5, 15, 60 }.Select(n => Pivots(MinuteBars.Aggregate(bars, n).Where(b => b.Time < drawn).ToList())).ToList();
			var lines = multi.DrawObjects.OfType<HorizontalLine>().Where(l => l.Tag.StartsWith("sMed")).ToList();
			int withLine = 0, without = 0;
			foreach (double price in Pivots(bars.Take(bars.Count - 1).ToList()))
			{
				// Exact equality works here because every price on this path is a multiple of
				// 0.25, which a double holds exactly.
				int count = added.Count(p => p.Contains(price));
				var line = lines.SingleOrDefault(l => l.StartAnchor.Price == price);
				if (count > 1) { Assert.NotNull(line); Assert.Equal(count, line.Stroke.Width); withLine++; }
				else { Assert.Null(line); without++; }
			}
			// Both branches must occur, otherwise the loop would prove nothing about the
			// threshold.
			Assert.True(withLine > 0 && without > 0);
			// No "sMed" line may exist beyond those matched to chart pivots.
			Assert.Equal(withLine, lines.Count);
		}

		[Fact]
		public void The_chart_swing_lines_are_drawn_in_SwingLineStyle_one_wide()
		{
			var start = new DateTime(2026, 3, 2, 9, 31, 0);
			var bars = Enumerable.Range(0, 300).Select(i => new Bar(start.AddMinutes(i), Path(i), Path(i) + 0.25, Path(i) - 0.25, Path(i), 100)).ToList();
			var multi = new OBVIVAN_MultiSwing { SwingLineStyle = DashStyleHelper.DashDotDot };
			Chart.Run(multi, bars);
			var lines = multi.DrawObjects.OfType<HorizontalLine>().Where(l => l.Tag.StartsWith("sHigh") || l.Tag.StartsWith("sLow")).ToList();
			Assert.Contains(lines, l => l.Tag.StartsWith("sHigh"));
			Assert.Contains(lines, l => l.Tag.StartsWith("sLow"));
			Assert.All(lines, l => { Assert.Equal(DashStyleHelper.DashDotDot, l.Stroke.DashStyleHelper); Assert.Equal(1, l.Stroke.Width); });
		}
	}
}
