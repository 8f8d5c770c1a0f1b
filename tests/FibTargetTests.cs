using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class FibTargetTests
	{
		[Fact]
		public void After_a_confirmed_swing_the_plots_stand_at_the_fib_ratios_of_the_swing()
		{
			// Bars one point high around a path: down to a low at bar 20, up to a high at bar 50,
			// down to a higher low at bar 80, then a slow rise. Swing(8) confirms each 8 bars later.
			Func<int, double> path = i => i <= 20 ? 110 - 0.5 * i : i <= 50 ? 100 + 0.6 * (i - 20) : i <= 80 ? 118 - 0.55 * (i - 50) : 101.5 + 0.1 * (i - 80);
			var start = new DateTime(2026, 3, 2, 9, 31, 0);
			var bars = Enumerable.Range(0, 110).Select(i => new Bar(start.AddMinutes(i), path(i), path(i) + 0.5, path(i) - 0.5, path(i), 100)).ToList();
			var fib = new OBVIVAN_FibTarget();
			Chart.Run(fib, bars);

			double high = bars[50].High, low1 = bars[20].Low, low2 = bars[80].Low;
			// The swing high is taken up on the bar after its confirmation (bar 58), the close being above
			// EMA(120): retracements down from the high, targets above it.
			for (int i = 59; i < 89; i++)
				AssertLevels(fib, i, high, -(high - low1));
			// The new swing low, the close below EMA(120), from bar 89: retracements up from the low, targets below it.
			for (int i = 89; i < bars.Count; i++)
				AssertLevels(fib, i, low2, high - low2);

			var box = Assert.IsType<Rectangle>(fib.DrawObjects["Rect89"]);
			Assert.Equal(bars[89].Time, box.StartAnchor.Time);
			Assert.Equal(bars.Last().Time.AddMinutes(4), box.EndAnchor.Time);
			Assert.Equal(low2 + 0.5 * (high - low2), box.StartAnchor.Price, 9);
			Assert.Equal(low2 + 0.618 * (high - low2), box.EndAnchor.Price, 9);
		}

		/// <summary>The levels from the swing's extreme, range signed towards the retracement.</summary>
		private static void AssertLevels(OBVIVAN_FibTarget fib, int i, double extreme, double range)
		{
			Assert.Equal(extreme + 0.618 * range, fib.F618.GetValueAt(i), 9);
			Assert.Equal(extreme + 0.5 * range, fib.F500.GetValueAt(i), 9);
			Assert.Equal(extreme + 0.382 * range, fib.F382.GetValueAt(i), 9);
			Assert.Equal(extreme + 0.236 * range, fib.F236.GetValueAt(i), 9);
			Assert.Equal(extreme - 0.27 * range, fib.F127.GetValueAt(i), 9);
			Assert.Equal(extreme - 0.618 * range, fib.F161.GetValueAt(i), 9);
		}
	}
}
