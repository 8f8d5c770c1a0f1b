using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	/// <summary>N-minute bars made from 1-minute bars in the test: each closes on the next n-minute mark.</summary>
	public static class MinuteBars
	{
		public static List<Bar> Aggregate(List<Bar> bars, int n)
		{
			return bars.GroupBy(b => b.Time.Date.AddMinutes(Math.Ceiling((b.Time - b.Time.Date).TotalMinutes / n) * n))
				.Select(g => new Bar(g.Key, g.First().Open, g.Max(b => b.High), g.Min(b => b.Low), g.Last().Close, g.Sum(b => b.Volume))).ToList();
		}
	}

	public class IntradayPivotsTests
	{
		private static double Tick(double price) { return Math.Round(price / 0.25) * 0.25; }

		[Fact]
		public void Levels_are_the_floor_pivots_of_the_last_closed_N_minute_bar()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 90, i => Tick(100 + 4 * Math.Sin(i / 6.0) + (i % 3) * 0.5));
			var pivots = new OBVIVAN_IntradayPivots { TimeFrame = 5 };
			Chart.Run(pivots, bars);
			var fives = MinuteBars.Aggregate(bars, 5);
			int checkedBars = 0;
			for (int i = 5; i < bars.Count; i++)
			{
				// The 5-minute bar closed before this bar; at equal times the chart's bar runs first. The
				// minute series skips its own first TimeFrame bars, so the levels stay 0 until then.
				int k = fives.FindLastIndex(f => f.Time < bars[i].Time);
				double h = k >= 5 ? fives[k].High : 0, l = k >= 5 ? fives[k].Low : 0, c = k >= 5 ? fives[k].Close : 0;
				double p = Tick((h + l + c) / 3), twoP = Tick(2 * (h + l + c) / 3);
				Assert.Equal(p, pivots.PIVOT.GetValueAt(i), 9);
				Assert.Equal(twoP - l, pivots.R1.GetValueAt(i), 9);
				Assert.Equal(p + (h - l), pivots.R2.GetValueAt(i), 9);
				Assert.Equal(twoP - h, pivots.S1.GetValueAt(i), 9);
				Assert.Equal(p - (h - l), pivots.S2.GetValueAt(i), 9);
				if (k >= 5) checkedBars++;
			}
			Assert.True(checkedBars > 50);
		}
	}
}
