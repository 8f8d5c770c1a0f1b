using System;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class PriceVolumeTests
	{
		[Fact]
		public void A_bar_past_the_average_times_the_multipliers_gets_its_box_line_and_label_and_a_quieter_bar_none()
		{
			// Rising closes, volume 100 but for a loud bar 40 and a quieter bar 75.
			const int loud = 40, quiet = 75;
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 80, i => 100 + 0.25 * i,
				i => i == loud ? 5000 : i == quiet ? 560 : 100);
			var price = new OBVIVAN_PriceVolume();
			Chart.Run(price, bars);

			// A closed bar k is judged on the next bar, against the mean volume of the 30 bars up to that one.
			Func<int, double> average = k => bars.Skip(k + 1 - 29).Take(30).Average(b => b.Volume);
			Assert.True(bars[loud].Volume >= 10 * average(loud) && bars[quiet].Volume < 5 * average(quiet));
			Assert.True(bars[quiet].Volume >= 5 * 100);

			// The next bar rose: the down colour, the rectangle from the closed bar's close to its low, back four bars.
			var box = Assert.IsType<Rectangle>(price.DrawObjects["circR" + (loud + 1)]);
			Assert.Equal(bars[loud].Time, box.StartAnchor.Time);
			Assert.Equal(bars[loud].Close, box.StartAnchor.Price);
			Assert.Equal(bars[loud - 4].Time, box.EndAnchor.Time);
			Assert.Equal(bars[loud].Low, box.EndAnchor.Price);
			Assert.Same(price.EllipseDownColor, box.AreaBrush);
			var line = Assert.IsType<Line>(price.DrawObjects["circ1" + (loud + 1)]);
			Assert.Equal(bars[loud].Close, line.StartAnchor.Price);
			Assert.Equal(bars[loud].Time.AddMinutes(5), line.EndAnchor.Time);
			var label = Assert.IsType<Text>(price.DrawObjects["HVlow" + (loud + 1)]);
			Assert.Equal("5000", label.DisplayText);
			Assert.Equal(bars[loud].Close + 0.25, label.StartAnchor.Price);
			// Past ten times the average it also gets the week-long volume line, at the next bar's close.
			var ahead = Assert.IsType<Line>(price.DrawObjects["box0"]);
			Assert.Equal(bars[loud + 1].Close, ahead.StartAnchor.Price);
			Assert.Equal(bars[loud + 1].Time.AddHours(168), ahead.EndAnchor.Time);

			Assert.Null(price.DrawObjects["box1"]);
			foreach (var tag in new[] { "circR", "circ1", "HVlow" })
				Assert.Null(price.DrawObjects[tag + (quiet + 1)]);
			Assert.Equal(3, price.DrawObjects.Count(t => t.Tag.EndsWith((loud + 1).ToString())));
		}
	}
}
