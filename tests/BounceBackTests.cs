/*
 * Tests for OBVIVAN_BounceBack run it over one-minute bars made from Path, then check the two
 * Rectangle zones it leaves in DrawObjects. Each test finds the bar with the extreme price from
 * the bars themselves and hands it to AssertZone. AssertZone checks that the zone starts at that
 * bar, lasts 60 minutes, covers a tick each side of the level, and has the expected brush and
 * opacity. Each level is the extreme moved by a count of 0.25 ticks.
 */
using System;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class BounceBackTests
	{
		// Up 0.5 a bar from 100 to 110 (bar 20), then down to 95 (bar 50), then flat.
		private static double Path(int i) { return i <= 20 ? 100 + 0.5 * i : i <= 50 ? 110 - 0.5 * (i - 20) : 95; }

		/// <summary>
		/// The top anchor is level + 0.25 and the bottom is level - 0.25, so the zone is two ticks
		/// tall.
		/// </summary>
		private static void AssertZone(OBVIVAN_BounceBack bounce, string tag, DateTime time, double level, System.Windows.Media.Brush brush)
		{
			var zone = Assert.IsType<Rectangle>(bounce.DrawObjects[tag]);
			Assert.Equal(time, zone.StartAnchor.Time);
			Assert.Equal(time.AddMinutes(60), zone.EndAnchor.Time);
			Assert.Equal(level + 0.25, zone.StartAnchor.Price, 9);
			Assert.Equal(level - 0.25, zone.EndAnchor.Price, 9);
			Assert.Same(brush, zone.AreaBrush);
			Assert.Equal(bounce.BackGroundOpacity, zone.AreaOpacity);
		}

		[Fact]
		public void Zones_stand_SweetValue_and_RetraceValue_ticks_below_a_new_high()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 23, Path);
			var bounce = new OBVIVAN_BounceBack();
			Chart.Run(bounce, bars);
			double high = bars.Max(b => b.High);
			// The high is 110.25, which bars 20 and 21 share; First picks bar 20.
			var at = bars.First(b => b.High == high).Time;
			// The default count of 21 ticks puts the level at 110.25 - 5.25 = 105, so the zone
			// spans 105.25 to 104.75.
			AssertZone(bounce, "SweetSpot", at, high - 21 * 0.25, bounce.UptTrendColor);
			AssertZone(bounce, "RetraceSpot", at, high - 38 * 0.25, bounce.RetraceUpTrendColor);
		}

		[Fact]
		public void After_the_range_breaks_down_the_zones_stand_above_each_new_low()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 53, Path);
			var bounce = new OBVIVAN_BounceBack { SweetValue = 10, RetraceValue = 30 };
			Chart.Run(bounce, bars);
			double low = bars.Min(b => b.Low);
			var at = bars.First(b => b.Low == low).Time;
			// The low is 94.75, first at bar 50, so the level is 94.75 + 2.5 = 97.25.
			AssertZone(bounce, "SweetSpot", at, low + 10 * 0.25, bounce.DownTrendColor);
			AssertZone(bounce, "RetraceSpot", at, low + 30 * 0.25, bounce.RetraceDownTrendColor);
			// A count of two shows that the up zones drawn earlier under the same tags are not
			// left behind as extra objects.
			Assert.Equal(2, bounce.DrawObjects.Count());
		}

		[Fact]
		public void In_realtime_a_new_high_moves_the_zones_to_its_bar()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 30, i => 100 + 0.5 * i);
			var last = bars.Last().Time;
			var bounce = new OBVIVAN_BounceBack();
			// A tick at 120 makes the bar after the history; the next minute's tick closes it.
			var run = TickChart.Run(bounce, bars, TickChart.Ticks(last.AddSeconds(30), new[] { 120.0, 120.0 }, 60));
			// Transition and then Realtime follow the host's order of states, and the tick bar is
			// only taken in realtime.
			run.Transition();
			run.Realtime();
			// Both ticks fall in the minute that closes at last + 1, and built from ticks its high
			// is 120 with no padding, giving a level of 114.75.
			AssertZone(bounce, "SweetSpot", last.AddMinutes(1), 120 - 21 * 0.25, bounce.UptTrendColor);
			AssertZone(bounce, "RetraceSpot", last.AddMinutes(1), 120 - 38 * 0.25, bounce.RetraceUpTrendColor);
		}
	}
}
