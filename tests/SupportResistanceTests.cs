using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class SupportResistanceTests
	{
		private static readonly int[] DayTradeSeries = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 15, 18, 30, 50 };

		// Daily bars, flat at 102 but for 15 cycles of 12 days from day 1452 (after the 240-day
		// series has its sixth bar, on day 1439): closes 100 101 102 104 102 101 100 101 102 103 102 101.
		private static List<Bar> Days()
		{
			var cycle = new double[] { 100, 101, 102, 104, 102, 101, 100, 101, 102, 103, 102, 101 };
			return Enumerable.Range(0, 1700).Select(d =>
			{
				double c = d >= 1452 && d < 1452 + 180 ? cycle[(d - 1452) % 12] : 102;
				return new Bar(new DateTime(2019, 1, 1, 16, 0, 0).AddDays(d), c, c + 0.25, c - 0.25, c, 1000);
			}).ToList();
		}

		/// <summary>How often a price is counted: over the day-trade series (n days a bar from the
		/// first day, the bars closed before the build on the second-to-last day), each swing high
		/// or low (Strength bars lower or higher on either side) whose price differs from the
		/// series' swing before it (the first from 0), twice (two DaysBackSearch are set).</summary>
		private static int Hits(List<Bar> days, double price, int strength)
		{
			int hits = 0, closed = days.Count - 2;
			foreach (int n in DayTradeSeries)
				foreach (int sign in new[] { 1, -1 })
				{
					var p = Enumerable.Range(0, closed / n).Select(k => days.Skip(k * n).Take(n).Max(b => sign > 0 ? b.High : -b.Low)).ToList();
					double previous = 0;
					for (int i = strength; i + strength < p.Count; i++)
						if (Enumerable.Range(1, strength).All(j => p[i] > p[i - j] && p[i] > p[i + j]))
						{
							if (sign * p[i] == price && p[i] != previous) hits += 2;
							previous = p[i];
						}
				}
			return hits;
		}

		[Fact]
		public void A_price_counted_more_than_NumberOfResistanceHits_times_gets_a_line_in_its_tier_colour()
		{
			var days = Days();
			int high = Hits(days, 104.25, 5), lower = Hits(days, 103.25, 5);
			Assert.True(high > lower && lower > 0);
			var sr = new OBVIVAN_SupportResistance { NumberOfResistanceHits = lower };
			var lines = Lines(days, sr);
			Assert.DoesNotContain(lines, l => l.StartAnchor.Price == 103.25);
			var tier = Enumerable.Range(1, 10).Last(k => high > (int)typeof(OBVIVAN_SupportResistance).GetProperty("SwingHit" + 10 * k).GetValue(sr));
			var line = Assert.Single(lines, l => l.StartAnchor.Price == 104.25);
			Assert.Same(typeof(OBVIVAN_SupportResistance).GetProperty("DayTradeColor" + 10 * tier).GetValue(sr), line.Stroke.Brush);
		}

		[Fact]
		public void Both_groups_keep_every_line_they_draw_and_DisplaySwing_off_leaves_out_the_swing_group()
		{
			// A walk of a tick a day, up or down as a seeded Random draws: swings at many prices on every series.
			var random = new Random(4);
			double close = 102;
			var days = Enumerable.Range(0, 1800).Select(d =>
			{
				close += random.Next(2) == 0 ? 0.25 : -0.25;
				return new Bar(new DateTime(2019, 1, 1, 16, 0, 0).AddDays(d), close, close + 0.25, close - 0.25, close, 1000);
			}).ToList();
			var dayTrade = Lines(days, new OBVIVAN_SupportResistance { DisplaySwing = false });
			var both = Lines(days, new OBVIVAN_SupportResistance());
			// The swing group draws in SwingTradeColor (yellow), which no day-trade tier uses.
			int swing = both.Count(l => l.Stroke.Brush == Brushes.Yellow);
			Assert.True(dayTrade.Count > 0 && swing > 0);
			Assert.DoesNotContain(dayTrade, l => l.Stroke.Brush == Brushes.Yellow);
			Assert.Equal(dayTrade.Count + swing, both.Count);
		}

		/// <summary>The horizontal lines drawn by a run on daily bars, behind the refused licence.</summary>
		private static List<HorizontalLine> Lines(List<Bar> days, OBVIVAN_SupportResistance sr)
		{
			var bars = new Bars(new Instrument("ES", 0.25), new BarsPeriod { BarsPeriodType = BarsPeriodType.Day, Value = 1 });
			foreach (var b in days) bars.Add(b.Time, b.Open, b.High, b.Low, b.Close, b.Volume);
			Assert.True(sr.IsLicenceRefused);
			var run = new ChartRun(sr, bars);
			run.Configure();
			run.DataLoaded();
			run.Historical();
			return sr.DrawObjects.OfType<HorizontalLine>().ToList();
		}
	}
}
