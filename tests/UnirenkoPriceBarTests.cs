using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class UnirenkoPriceBarTests
	{
		private static readonly DateTime T = new DateTime(2026, 3, 2, 9, 31, 0);

		/// <summary>Runs the indicator on two bars and returns it; the last bar decides the lines.</summary>
		private static OBVIVAN_UnirenkoPriceBar RunOn(Bar last)
		{
			var price = new OBVIVAN_UnirenkoPriceBar { Trend = 3, RangeReversalSize = 20 };
			Chart.Run(price, new List<Bar> { new Bar(T, 100, 101, 99.5, 100.5, 100), last });
			return price;
		}

		private static void AssertLevel(OBVIVAN_UnirenkoPriceBar price, string tag, DateTime time, double level)
		{
			var line = Assert.IsType<Line>(price.DrawObjects[tag]);
			Assert.Equal(time, line.StartAnchor.Time);
			Assert.Equal(time.AddMinutes(60), line.EndAnchor.Time);
			Assert.Equal(level, line.StartAnchor.Price, 9);
			Assert.Equal(level, line.EndAnchor.Price, 9);
		}

		[Fact]
		public void An_up_bar_sets_the_levels_from_its_high_and_a_down_bar_from_its_low()
		{
			// Up: High equals Close. HighLine Trend ticks above the high, LowLine RangeReversalSize ticks below it.
			var up = new Bar(T.AddMinutes(1), 100.5, 102, 100.25, 102, 100);
			var price = RunOn(up);
			AssertLevel(price, "HighLine", up.Time, 102 + 3 * 0.25);
			AssertLevel(price, "LowLine", up.Time, 102 - 20 * 0.25);
			Assert.Equal(((102 + 0.75) + (102 - 5)) / 2, Assert.IsType<HorizontalLine>(price.DrawObjects["MidLine"]).StartAnchor.Price, 9);

			// Down (any other bar): HighLine RangeReversalSize ticks above the low, LowLine Trend ticks below it.
			var down = new Bar(T.AddMinutes(1), 100.5, 101, 99, 99.5, 100);
			price = RunOn(down);
			AssertLevel(price, "HighLine", down.Time, 99 + 20 * 0.25);
			AssertLevel(price, "LowLine", down.Time, 99 - 3 * 0.25);
			Assert.Equal("104", Assert.IsType<Text>(price.DrawObjects["DPIHigh"]).DisplayText);
		}

		[Fact]
		public void Live_ticks_of_a_bar_count_it_once_in_the_run_of_bar_numbers()
		{
			// Rising closes: bars 2, 3 and 4 are numbered 2, 3 and 4.
			var bars = Chart.Minutes(T, 5, i => 100 + 0.5 * i);
			var t = bars[4].Time.AddSeconds(10);
			var price = new OBVIVAN_UnirenkoPriceBar { theBarNumbers = true };
			Replay.Run(price, bars, new[] { 102.25, 102.5, 102.75 }.Select((p, i) => Replay.Line(t.AddSeconds(i), p, 10)));
			Assert.Equal("4", Assert.IsType<Text>(price.DrawObjects["BarNumber4"]).DisplayText);
			Assert.Equal("5", Assert.IsType<Text>(price.DrawObjects["BarNumber5"]).DisplayText);
		}
	}
}
