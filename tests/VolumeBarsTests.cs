using System;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class VolumeBarsTests
	{
		[Fact]
		public void Each_bar_takes_the_colour_of_the_band_of_the_15_bar_average_its_volume_passes()
		{
			// Volume 100, but for one bar in each band of the average (the average counts that bar too).
			var loud = new System.Collections.Generic.Dictionary<int, double> { { 20, 105 }, { 36, 130 }, { 52, 160 }, { 68, 230 }, { 84, 600 } };
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 90, i => 100 + (i % 7) * 0.25, i => loud.ContainsKey(i) ? loud[i] : 100);
			var volume = new OBVIVAN_VolumeBars();
			Chart.Run(volume, bars);

			var bands = new[] { 1, 1.25, 1.5, 2, 4 };
			var colours = new[] { volume.Volume1Color, volume.Volume2Color, volume.Volume3Color, volume.Volume4Color, volume.Volume5Color };
			var seen = new bool[bands.Length];
			for (int i = 16; i < bars.Count; i++)
			{
				// The mean volume of this bar and the 14 before it; the highest multiple passed decides.
				double average = bars.Skip(i - 14).Take(15).Average(b => b.Volume);
				int band = bands.Count(m => bars[i].Volume > average * m) - 1;
				Assert.Same(band < 0 ? null : colours[band], volume.BarBrushes.GetValueAt(i));
				if (band >= 0) seen[band] = true;
			}
			Assert.All(seen, Assert.True);
			Assert.Null(volume.BarBrushes.GetValueAt(15));
		}
	}
}
