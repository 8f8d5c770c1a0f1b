using System;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class TickRangeTests
	{
		[Fact]
		public void The_range_levels_stand_at_tick_steps_from_the_box_and_the_cloud_lines_at_mid_points()
		{
			// Up to bar 90 (the box is dragged up), down to bar 140 (dragged down), then a swing inside it.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 200,
				i => (i <= 90 ? 100 + 0.2 * i : i <= 140 ? 118 - 0.5 * (i - 90) : 93 + 3 * Math.Sin((i - 140) / 6.0)) + (i % 3) * 0.25);
			var range = new OBVIVAN_TickRange();
			Chart.Run(range, bars);

			// The box is 8 x RangeSize (6) ticks of 0.25 tall, from the first bar the cloud's 52 bars allow;
			// a new high lifts its top there, a new low under it drops its bottom there.
			double top = 0, bottom = 0, step = 6 * 0.25;
			int lifted = 0, dropped = 0;
			for (int i = 52; i < bars.Count; i++)
			{
				if (bars[i].High > top) { top = bars[i].High; bottom = top - 8 * step; lifted++; }
				else if (bars[i].Low < bottom) { bottom = bars[i].Low; top = bottom + 8 * step; dropped++; }
				var levels = new[] { range.TopRange, range.UpperRange, range.UpperHalf, range.UpperMid, range.MidRange, range.LowerMid, range.LowerHalf, range.LowerRange, range.LowRange };
				for (int k = 0; k < 9; k++)
					Assert.Equal(top - k * step, levels[k].GetValueAt(i), 9);

				var window9 = bars.Skip(i - 8).Take(9);
				var window26 = bars.Skip(i - 25).Take(26);
				Assert.Equal((window9.Max(b => b.High) + window9.Min(b => b.Low)) / 2, range.CloudLineA.GetValueAt(i), 9);
				Assert.Equal((window26.Max(b => b.High) + window26.Min(b => b.Low)) / 2, range.CloudLineB.GetValueAt(i), 9);
			}
			Assert.True(lifted > 10 && dropped > 10 && lifted + dropped < bars.Count - 70);
		}

		[Fact]
		public void The_entry_exit_region_is_drawn_only_with_ShowEntryExit_on()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 100, i => 100 + 3 * Math.Sin(i / 8.0));
			foreach (bool show in new[] { true, false })
			{
				var range = new OBVIVAN_TickRange { ShowEntryExit = show };
				Chart.Run(range, bars);
				Assert.Equal(show, range.DrawObjects.Any(d => d is Region && d.Tag.StartsWith("TradeLine")));
			}
		}
	}
}
