/*
 * Checks OBVIVAN_VWAP and OBVIVAN_VWAP_TEST against a volume-weighted typical price worked out in
 * the test, which restarts whenever the calendar date changes. A shared two-day series feeds chart
 * runs and a tick replay. These cover the session restart, the deviation bands, a manual open
 * time, a forming realtime bar, and a template that is saved and then loaded again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class VWAPTests
	{
		/// <summary>
		/// There are 120 one-minute bars from 9:31, split 60 per day, so bar 60 opens the second
		/// date. Volumes are 50 + (i*53)%300, which ranges from 50 to 349, so the weights vary and
		/// are never zero.
		/// </summary>
		private static readonly List<Bar> TwoDays = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 120,
			i => 100 + 3 * Math.Sin(i / 7.0) + (i % 5) * 0.25, i => 50 + (i * 53) % 300, perDay: 60);

		/// <summary>The volume-weighted typical price since the session's first bar, bar by bar.</summary>
		private static double[] ExpectedVwap(List<Bar> bars)
		{
			var result = new double[bars.Count];
			double volume = 0, weighted = 0;
			for (int i = 0; i < bars.Count; i++)
			{
				// The i == 0 test keeps bars[i - 1] from being read before the first bar. At i =
				// 60 both sums reset, so result[60] is bar 60's own typical price, as the first
				// test checks.
				if (i == 0 || bars[i].Time.Date != bars[i - 1].Time.Date) { volume = 0; weighted = 0; }
				volume += bars[i].Volume;
				weighted += bars[i].Volume * bars[i].Typical;
				result[i] = weighted / volume;
			}
			return result;
		}

		[Fact]
		public void Vwap_restarts_each_session_and_the_bands_are_one_StdDev14_of_the_close_away()
		{
			var vwap = new OBVIVAN_VWAP { DisplayStandardDeviation = true };
			Chart.Run(vwap, TwoDays);
			var expected = ExpectedVwap(TwoDays);
			var closes = TwoDays.Select(b => b.Close).ToList();
			for (int i = 0; i < TwoDays.Count; i++)
			{
				Assert.Equal(expected[i], vwap.VWAP.GetValueAt(i), 9);
				// The band offset is Chart's 14-bar population standard deviation of the closes up
				// to bar i, added above the VWAP and taken away below it.
				double sd = Chart.PopulationStdDev(closes, i, 14);
				Assert.Equal(expected[i] + sd, vwap.DEVUP.GetValueAt(i), 9);
				Assert.Equal(expected[i] - sd, vwap.DEVDOWN.GetValueAt(i), 9);
			}
			// The second session's first bar starts from its own bar alone.
			Assert.Equal(TwoDays[60].Typical, vwap.VWAP.GetValueAt(60), 9);
		}

		[Fact]
		public void A_manual_open_at_or_before_the_first_bar_restarts_vwap_on_each_days_first_bar()
		{
			// Only the time of day matters here: 9:30 is before the 9:31 first bar, so each date's
			// first bar still restarts the sums.
			var open = new DateTime(2017, 1, 1, 9, 30, 0);
			var vwap = new OBVIVAN_VWAP { UseManualVWAP = true, dMarketOpen = open };
			var test = new OBVIVAN_VWAP_TEST { UseManualVWAP = true, dMarketOpen = open };
			Chart.Run(vwap, TwoDays);
			Chart.Run(test, TwoDays);
			var expected = ExpectedVwap(TwoDays);
			for (int i = 0; i < TwoDays.Count; i++)
			{
				Assert.Equal(expected[i], vwap.VWAP.GetValueAt(i), 9);
				Assert.Equal(expected[i], test.VWAP.GetValueAt(i), 9);
			}
		}

		[Fact]
		public void Live_vwap_takes_the_whole_forming_bar_not_only_its_first_tick()
		{
			var bars = TwoDays.Take(60).ToList();
			var t = bars.Last().Time.AddSeconds(10);
			// price, volume: three ticks of one new bar, each a change of price.
			var ticks = new[] { new[] { 101.0, 40 }, new[] { 102.0, 70 }, new[] { 100.5, 90 } };
			var lines = ticks.Select((k, i) => Replay.Line(t.AddSeconds(i), k[0], k[1])).ToList();
			// The ticks sum to 40+70+90 = 200 lots. The bar's typical price is (high 102 + low
			// 100.5 + close 100.5)/3 = 101. If only the first tick counted, the weight would be 40
			// lots at 101 instead.
			double volume = bars.Sum(b => b.Volume) + 200, weighted = bars.Sum(b => b.Volume * b.Typical) + 200 * (102 + 100.5 + 100.5) / 3;

			var vwap = new OBVIVAN_VWAP();
			var test = new OBVIVAN_VWAP_TEST();
			Replay.Run(vwap, bars, lines);
			Replay.Run(test, bars, lines);
			// Index 60 is the bar formed by the ticks, one past the 60 historical bars.
			Assert.Equal(weighted / volume, vwap.VWAP.GetValueAt(60), 9);
			Assert.Equal(weighted / volume, test.VWAP.GetValueAt(60), 9);
		}

		[Fact]
		public void Template_written_by_SaveTemplate_reads_back_the_same_settings()
		{
			Chart.UserProfile();
			var saved = new OBVIVAN_VWAP
			{
				SaveTemplate = true, ReportName = "Round trip", PreviousDayCloseColor = System.Windows.Media.Brushes.Crimson,
				PreviousDayCloseLineWidth = 3, PreviousDayCloseLineStyle = DashStyleHelper.Dot, DisplayStandardDeviation = true,
				StandardDevColor = System.Windows.Media.Brushes.Teal, StandardDevLineWidth = 2, UseManualVWAP = true,
				dMarketOpen = new DateTime(2017, 1, 1, 10, 15, 0), UseSessionLine = true, SessionLineWidth = 5,
			};
			// Three bars are enough for the run to write the template.
			Chart.Run(saved, TwoDays.Take(3));

			// Only LoadTemplate and the same ReportName are set, so each value asserted below
			// differing from a default can only have come from the saved file.
			var loaded = new OBVIVAN_VWAP { LoadTemplate = true, ReportName = "Round trip" };
			Chart.Run(loaded, TwoDays.Take(3));

			Assert.Same(System.Windows.Media.Brushes.Crimson, loaded.PreviousDayCloseColor);
			Assert.Equal(3, loaded.PreviousDayCloseLineWidth);
			Assert.Equal(DashStyleHelper.Dot, loaded.PreviousDayCloseLineStyle);
			Assert.True(loaded.DisplayStandardDeviation);
			Assert.Same(System.Windows.Media.Brushes.Teal, loaded.StandardDevColor);
			Assert.Equal(2, loaded.StandardDevLineWidth);
			Assert.True(loaded.UseManualVWAP);
			// Only the time of day is compared; the date part of dMarketOpen is not checked.
			Assert.Equal(new TimeSpan(10, 15, 0), loaded.dMarketOpen.TimeOfDay);
			Assert.True(loaded.UseSessionLine);
			Assert.Equal(5, loaded.SessionLineWidth);
			// The plots take the loaded stroke.
			Assert.Equal(3, loaded.Plots[0].Width);
		}

		[Fact]
		public void Vwap_test_variant_follows_the_same_session_rule()
		{
			// No manual open is set, so the restart can only come from the change of date.
			var vwap = new OBVIVAN_VWAP_TEST();
			Chart.Run(vwap, TwoDays);
			var expected = ExpectedVwap(TwoDays);
			for (int i = 0; i < TwoDays.Count; i++)
				Assert.Equal(expected[i], vwap.VWAP.GetValueAt(i), 9);
		}
	}
}
