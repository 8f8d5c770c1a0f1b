/*
 * Runs the time-square indicator on one-minute bars with 15-minute spacing and checks that each
 * block opening on a 15-minute boundary gets a Box rectangle from its low to its high and a BoxA
 * rectangle from the high to the midpoint.
 */
using System;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class TimeSquareTests
	{
		[Fact]
		public void A_block_opens_at_each_MinuteSpacing_boundary_and_spans_its_high_and_low()
		{
			// One-minute bars 09:01-10:59; with spacing 15 the blocks open at 09:15, 09:30, ... 10:45.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 1, 0), 119, i => 100 + 4 * Math.Sin(i / 9.0));
			var square = new OBVIVAN_TimeSquare { MinuteSpacing = 15 };
			Chart.Run(square, bars);

			var opens = Enumerable.Range(1, bars.Count - 1).Where(i => bars[i].Time.Minute % 15 == 0).ToList();
			Assert.Equal(7, opens.Count);
			for (int n = 1; n <= opens.Count; n++)
			{
				// A block ends on the bar before the next opening, the last on the final bar; e.g.
				// block 1 covers bars 14 to 28, 09:15 to 09:29.
				int first = opens[n - 1], last = n < opens.Count ? opens[n] - 1 : bars.Count - 1;
				var block = bars.Skip(first).Take(last - first + 1).ToList();
				double high = block.Max(b => b.High), low = block.Min(b => b.Low);
				var box = Assert.IsType<Rectangle>(square.DrawObjects["Box" + n]);
				Assert.Equal(bars[first].Time, box.StartAnchor.Time);
				Assert.Equal(bars[last].Time, box.EndAnchor.Time);
				Assert.Equal(low, box.StartAnchor.Price);
				Assert.Equal(high, box.EndAnchor.Price);
				var upper = Assert.IsType<Rectangle>(square.DrawObjects["BoxA" + n]);
				Assert.Equal(high, upper.StartAnchor.Price);
				Assert.Equal((high + low) / 2, upper.EndAnchor.Price);
			}
			Assert.Null(square.DrawObjects["Box" + (opens.Count + 1)]);
		}
	}
}
