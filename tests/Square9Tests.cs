using System;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class Square9Tests
	{
		private static double Level(OBVIVAN_Square9 square, string tag)
		{
			return Assert.IsType<HorizontalLine>(square.DrawObjects[tag]).StartAnchor.Price;
		}

		[Fact]
		public void The_ladder_stands_on_the_eighth_steps_of_the_root_of_the_session_Vwap_at_the_start_time()
		{
			// Square9 reads the wall clock and draws only for bars dated today: the bars are today's,
			// from 07:00, rising from 95; the first bar at or after the 07:30 start is bar 30.
			var bars = Chart.Minutes(DateTime.Today.AddHours(7), 61, i => 95 + 0.5 * i, i => 100 + (i * 37) % 250);
			var square = new OBVIVAN_Square9();
			Chart.Run(square, bars);

			var first = bars.Take(31).ToList();
			double vwap = first.Sum(b => b.Volume * b.Typical) / first.Sum(b => b.Volume);
			Assert.Equal(vwap, square.PlotVWAP.GetValueAt(30), 9);
			// The levels: (floor(sqrt(vwap)) - 1 + k/8)^2, k = 1..24; BuyAT is the first at or above the VWAP.
			double root = Math.Floor(Math.Sqrt(vwap));
			var levels = Enumerable.Range(1, 24).Select(k => Math.Pow(root - 1 + k / 8.0, 2)).ToList();
			int buy = levels.FindIndex(l => vwap <= l);
			Assert.Equal(levels[buy], Level(square, "BuyAT"), 9);
			Assert.Equal(levels[buy - 1], Level(square, "SellAT"), 9);
			Assert.Equal((levels[buy] + levels[buy - 1]) / 2, Level(square, "MidPrice"), 9);
			for (int n = 1; n <= 6; n++)
			{
				Assert.Equal(levels[buy + n], Level(square, "Targetb" + n), 9);
				Assert.Equal(levels[buy - n], Level(square, "Targets" + n), 9);
			}
			Assert.Equal((levels[buy + 1] + levels[buy + 2]) / 2, Level(square, "Targetb12"), 9);
		}
	}
}
