using System;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class SwingScannerTests
	{
		[Fact]
		public void The_bars_of_a_new_and_a_full_moon_get_the_phase_text_at_the_position_asked()
		{
			// Full moon 2026-03-03 11:38 UTC (the total lunar eclipse), new moon 2026-03-19 01:23 UTC;
			// the days on either side hold no phase. One bar a day, at 16:00.
			var days = new[] { 2, 3, 4, 18, 19, 20 };
			var bars = days.Select((d, i) => new Bar(new DateTime(2026, 3, d, 16, 0, 0), 100 + i, 102 + i, 97 + i, 101 + i, 100)).ToList();
			// This indicator asks no licence: the host's steps are called as the start calls them.
			var scanner = new OBVIVAN_SwingScanner { eTextPostion = eSwingScannerTextPosition.Below };
			var run = new ChartRun(scanner, Chart.ToBars(bars));
			run.Configure();
			run.DataLoaded();
			run.Historical();

			var texts = scanner.DrawObjects.OfType<Text>().ToDictionary(t => t.StartAnchor.Time);
			Assert.Equal(2, texts.Count);
			Assert.Equal("Full Moon", texts[bars[1].Time].DisplayText);
			Assert.Equal(bars[1].Low, texts[bars[1].Time].StartAnchor.Price);
			Assert.Equal("New Moon", texts[bars[4].Time].DisplayText);
			Assert.Equal(bars[4].Low, texts[bars[4].Time].StartAnchor.Price);
			Assert.False(texts.ContainsKey(bars[2].Time));
		}
	}
}
