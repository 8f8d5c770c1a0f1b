/*
 * Checks the market scanner against values worked out in the test: its Range plot against a
 * session VWAP distance in ticks, its Range1 plot against that range shifted ProjectionInDays
 * sessions ahead, and a toolbar button that negates Range1 at the next render. Both tests run over
 * nine sessions of sixty one-minute bars through Chart.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class MarketScannerTests
	{
		/// <summary>
		/// With perDay set, Chart.Minutes starts a new date every 60 bars, so a projection of 2
		/// days is a shift of 120 bars.
		/// </summary>
		private const int PerDay = 60, Days = 9, ProjectionDays = 2;

		// Nine days of one-minute sessions, the close swinging round its session VWAP.
		private static readonly List<Bar> NineDays = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), PerDay * Days,
			i => 100 + 3 * Math.Sin(i / 9.0) + 1.5 * Math.Sin(i / 2.7), perDay: PerDay);

		/// <summary>Range as the code defines it: ticks from the session VWAP (typical price, volume
		/// weighted; the first bar is skipped) to the bar's far edge, 0 when the bar spans the VWAP.</summary>
		private static double[] ExpectedRange(List<Bar> bars, double tick)
		{
			var range = new double[bars.Count];
			double volume = 0, weighted = 0;
			for (int i = 1; i < bars.Count; i++)
			{
				// Sums restart on each new date, which keeps the VWAP to one session.
				if (bars[i].Time.Date != bars[i - 1].Time.Date) { volume = 0; weighted = 0; }
				volume += bars[i].Volume;
				weighted += bars[i].Volume * bars[i].Typical;
				double vwap = weighted / volume;
				// E.g. VWAP 100 and a bar from 98.5 to 99 gives (98.5 - 100) / 0.25 = -6 ticks; a
				// bar from 99.5 to 100.5 spans the VWAP and gives 0.
				range[i] = bars[i].High < vwap ? (bars[i].Low - vwap) / tick : bars[i].Low > vwap ? (bars[i].High - vwap) / tick : 0;
			}
			return range;
		}

		[Fact]
		public void Range_is_ticks_from_the_session_VWAP_and_Range1_holds_it_ProjectionInDays_ahead()
		{
			var scanner = new OBVIVAN_MarketScanner { ProjectionInDays = ProjectionDays };
			Chart.Run(scanner, NineDays);
			var range = ExpectedRange(NineDays, 0.25);
			Assert.Contains(range, r => r > 0);
			Assert.Contains(range, r => r < 0);
			for (int i = 1; i < NineDays.Count; i++)
				Assert.Equal(range[i], scanner.Range.GetValueAt(i), 9);

			// The projection is written once, on the next-to-last bar, into the slots before it.
			int last = NineDays.Count - 1, shift = ProjectionDays * PerDay;
			for (int j = 0; j < NineDays.Count; j++)
			{
				bool projected = j > shift && j < last - 1;
				// IsValidDataPoint takes a bars-ago offset here, so last - j maps slot j to it,
				// while GetValueAt takes the absolute index j.
				Assert.Equal(projected || j == shift, scanner.Range1.IsValidDataPoint(last - j));
				if (projected)
					Assert.Equal(range[j - shift], scanner.Range1.GetValueAt(j), 9);
			}
		}

		[Fact]
		public void The_toolbar_button_flips_the_projection_at_the_next_render_and_leaves_with_the_indicator()
		{
			var scanner = new OBVIVAN_MarketScanner { ProjectionInDays = ProjectionDays };
			var run = Chart.Run(scanner, NineDays);
			var button = Assert.IsType<Button>(Assert.Single(run.ChartWindow.MainMenu,
				o => AutomationProperties.GetAutomationId((DependencyObject)o) == "endLineButton"));
			var before = Enumerable.Range(0, NineDays.Count).Select(j => scanner.Range1.GetValueAt(j)).ToArray();
			Assert.Contains(before, v => v != 0);

			// A render before any click must leave Range1 as it was.
			run.Render();
			Assert.Equal(before, Enumerable.Range(0, NineDays.Count).Select(j => scanner.Range1.GetValueAt(j)));
			button.PerformClick();
			Assert.Equal("Inverted", button.Content);
			run.Render();
			for (int j = 1; j < NineDays.Count; j++)
				Assert.Equal(-before[j], scanner.Range1.GetValueAt(j));

			// Terminate must take the button back out of the chart's menu.
			run.Terminate();
			Assert.Empty(run.ChartWindow.MainMenu);
		}
	}
}
