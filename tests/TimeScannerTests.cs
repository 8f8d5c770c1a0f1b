using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class TimeScannerTests
	{
		[Fact]
		public void Swings_of_the_5_minute_series_projected_7_and_14_days_ahead_give_arrows_at_each_run_mean_time_floored_to_5_minutes()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 390 * 12, i => 100 + 5 * Math.Sin(i / 25.0) + i * 0.003, perDay: 390);
			var scanner = new OBVIVAN_TimeScanner { UseFixedTime = true, eCalvilioTimeToCheck = eCalvilioTimeSearch.FIVE, HoursLookBack = 100000, NumberOfTimesAhead = 1000 };
			Chart.Run(scanner, bars);

			// Swings of strength 3 + 5 on the 5-minute bars, confirmed 8 bars later once every added
			// series has 6 bars (the 60-minute one last), each at a price other than the swing before.
			var fives = MinuteBars.Aggregate(bars, 5);
			var start = MinuteBars.Aggregate(bars, 60)[5].Time;
			var points = new List<Tuple<DateTime, int>>();
			double lastHigh = 0, lastLow = 0;
			for (int j = 8; j + 8 < fives.Count; j++)
			{
				var near = Enumerable.Range(j - 8, 17).Where(k => k != j).Select(k => fives[k]).ToList();
				bool high = near.All(b => b.High < fives[j].High), low = near.All(b => b.Low > fives[j].Low);
				bool counted = fives[j + 8].Time > start;
				if (high && fives[j].High != lastHigh && counted) { points.Add(Tuple.Create(fives[j].Time.AddDays(7), -1)); points.Add(Tuple.Create(fives[j].Time.AddDays(14), -1)); }
				if (low && fives[j].Low != lastLow && counted) { points.Add(Tuple.Create(fives[j].Time.AddDays(7), 1)); points.Add(Tuple.Create(fives[j].Time.AddDays(14), 1)); }
				if (high) lastHigh = fives[j].High;
				if (low) lastLow = fives[j].Low;
			}
			var p = points.OrderBy(t => t.Item1).ToList();

			// Runs of one type among the points 1 to n-3; the run still open at the end is not closed.
			// Each closed run gives its mean time, seconds dropped and minutes floored to 5 (a time
			// equal to the one before is dropped); arrows stand between the first and the last.
			var runs = new List<List<Tuple<DateTime, int>>>();
			for (int i = 1; i < p.Count - 2; i++)
			{
				if (runs.Count == 0 || runs.Last()[0].Item2 != p[i].Item2) runs.Add(new List<Tuple<DateTime, int>>());
				runs.Last().Add(p[i]);
			}
			var signals = new List<Tuple<DateTime, int>>();
			DateTime last = DateTime.MinValue;
			foreach (var run in runs.Take(runs.Count - 1))
			{
				var mean = DateTime.FromOADate(run.Average(t => t.Item1.ToOADate()));
				var at = mean.Date.AddHours(mean.Hour).AddMinutes(mean.Minute / 5 * 5);
				if (at != last) signals.Add(Tuple.Create(at, run[0].Item2));
				last = at;
			}
			var expected = signals.Skip(1).Take(signals.Count - 2).ToList();

			var arrows = scanner.DrawObjects.Where(d => d is ArrowUp || d is ArrowDown)
				.Select(d => Tuple.Create(d.Anchors.First().Time, d is ArrowUp ? 1 : -1)).OrderBy(t => t.Item1).ToList();
			Assert.True(expected.Count(s => s.Item1 < bars.Last().Time) > 10 && expected.Count(s => s.Item1 > bars.Last().Time) > 10);
			Assert.Equal(expected, arrows);
		}

		[Fact]
		public void A_sound_plays_at_each_turn_of_the_EMA_once_every_series_has_its_bars()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 390 * 2, i => 100 + 5 * Math.Sin(i / 60.0), perDay: 390);
			var scanner = new OBVIVAN_TimeScanner { PlaySound = true };
			var writer = new StringWriter();
			var console = Console.Out;
			Console.SetOut(writer);
			try { Chart.Run(scanner, bars); }
			finally { Console.SetOut(console); }

			// From the first chart bar after the sixth 60-minute bar, on EMA(120) rising or falling
			// when the last sound was not already that trend's.
			var start = MinuteBars.Aggregate(bars, 60)[5].Time;
			var ema = Chart.Ema(bars.Select(b => b.Close).ToList(), 120);
			var expected = new List<string>();
			string last = null;
			for (int i = 2; i < bars.Count; i++)
			{
				string sound = ema[i] > ema[i - 1] ? scanner.BuySoundFile : ema[i] < ema[i - 1] ? scanner.SellSoundFile : null;
				if (bars[i].Time <= start || sound == null || sound == last) continue;
				expected.Add("[sound] " + sound);
				last = sound;
			}
			Assert.True(expected.Count >= 3);
			Assert.Equal(expected, writer.ToString().Split('\n').Where(l => l.StartsWith("[sound]")).Select(l => l.TrimEnd('\r')));
		}

		[Fact]
		public void A_selected_series_without_two_projected_swings_draws_no_signal()
		{
			// Two days: 14 bars of 60 minutes, too few for a swing of strength 8 on either side.
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 390 * 2, i => 100 + 5 * Math.Sin(i / 25.0), perDay: 390);
			var scanner = new OBVIVAN_TimeScanner { UseFixedTime = true, eCalvilioTimeToCheck = eCalvilioTimeSearch.SIXTY };
			Chart.Run(scanner, bars);
			Assert.DoesNotContain(scanner.DrawObjects, d => d is ArrowUp || d is ArrowDown);
		}
	}
}
