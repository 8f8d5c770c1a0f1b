using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class JOBVTests
	{
		// Up to bar 60, down to bar 160, up to bar 260, down to bar 360, every fourth close dipping 3 ticks;
		// then a chop of wide bars in a narrow range, where the trends of all three sets flip and a band
		// of the old trend can stand beyond the new one's raw value. The volume is thin from bar 110 to 254,
		// so that the OBV average climbs through the angles below the signal's before it thickens.
		private static readonly List<Bar> Bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 600,
			i => i > 360 ? 85 + 0.5 * Math.Sin((i - 360) / 4.0) + 1.5 * Math.Sin((i - 360) / 12.0) + (i % 2 == 0 ? 2.5 : -2.5) :
				(i <= 60 ? 100 + 0.25 * i : i <= 160 ? 115 - 0.3 * (i - 60) : i <= 260 ? 85 + 0.4 * (i - 160) : 125 - 0.4 * (i - 260)) + (i % 4 == 3 ? -0.75 : 0),
			i => i >= 110 && i < 254 ? (i < 250 ? 3 : 10) : 100 + (i * 37) % 250);

		/// <summary>f over the last n values (fewer at the start), at each bar.</summary>
		private static double[] Window(double[] x, int n, Func<double[], double> f)
		{
			return x.Select((_, i) => f(x.Skip(Math.Max(0, i - n + 1)).Take(Math.Min(n, i + 1)).ToArray())).ToArray();
		}

		private static double Sd(double[] w) { double m = w.Average(); return Math.Sqrt(w.Sum(v => (v - m) * (v - m)) / w.Length); }

		/// <summary>StochRSI: where Wilder's RSI stands between its lowest and highest of the last n bars.</summary>
		private static double[] StochRsi(double[] x, int n)
		{
			var r = new double[x.Length];
			double gain = 0, loss = 0;
			for (int i = 0; i < x.Length; i++)
			{
				r[i] = 50;
				if (i == 0) continue;
				int m = Math.Min(i, n);
				gain = (gain * (m - 1) + Math.Max(x[i] - x[i - 1], 0)) / m;
				loss = (loss * (m - 1) + Math.Max(x[i - 1] - x[i], 0)) / m;
				r[i] = loss > 0 ? 100 - 100 / (1 + gain / loss) : gain > 0 ? 100 : 50;
			}
			double[] lo = Window(r, n, w => w.Min()), hi = Window(r, n, w => w.Max());
			return r.Select((v, i) => hi[i] == lo[i] ? 0.5 : (v - lo[i]) / (hi[i] - lo[i])).ToArray();
		}

		private class Model
		{
			public double[][] Raw = new double[12][], Plot = new double[12][];
			public List<int> Flips = new List<int>(), Up = new List<int>(), Down = new List<int>();
		}

		/// <summary>The three band sets as the code's comments put them, and the signals.</summary>
		private static Model Expected(List<Bar> bars)
		{
			var m = new Model();
			double[] close = bars.Select(b => b.Close).ToArray(), high = bars.Select(b => b.High).ToArray(), low = bars.Select(b => b.Low).ToArray();
			// TRD: the mean true range over the period (see stubs/Indicators/TRD.cs).
			var tr = bars.Select((b, i) => i == 0 ? b.High - b.Low : Math.Max(b.High, bars[i - 1].Close) - Math.Min(b.Low, bars[i - 1].Close)).ToArray();
			int[][] sets = { new[] { 20, 5, 15 }, new[] { 20, 20, 60 }, new[] { 45, 42, 85 } };
			double[] mult = { 0, 1, 2.2, 3.6 };
			for (int s = 0; s < 3; s++)
			{
				int dev = sets[s][0];
				double[] fast = Chart.Ema(close, sets[s][1]), slow = Chart.Ema(close, sets[s][2]), trd = Window(tr, dev, w => w.Average());
				double[] sd = Window(Chart.Ema(trd, dev), dev, Sd), max = Window(high, dev, w => w.Max()), min = Window(low, dev, w => w.Min());
				for (int k = 0; k < 4; k++) { m.Raw[4 * s + k] = new double[bars.Count]; m.Plot[4 * s + k] = new double[bars.Count]; }
				for (int i = dev + 2; i < bars.Count; i++)
				{
					bool up = fast[i] >= slow[i], flip = up != (fast[i - 1] >= slow[i - 1]);
					if (flip && s == 0) m.Flips.Add(i);
					for (int k = 0; k < 4; k++)
					{
						double raw = m.Raw[4 * s + k][i] = up ? max[i] - trd[i] - mult[k] * sd[i] : min[i] + trd[i] + mult[k] * sd[i];
						double[] p = m.Plot[4 * s + k];
						// The ratchet: the best of this raw value and the last two plotted (never set: 0); the raw value on a flip.
						p[i] = flip ? raw : up ? Math.Max(raw, Math.Max(p[i - 1], p[i - 2])) : Math.Min(raw, Math.Min(p[i - 1], p[i - 2]));
					}
				}
			}
			double obv = 0;
			var obvEma = Chart.Ema(bars.Select((b, i) => obv += i == 0 ? 0 : Math.Sign(b.Close - bars[i - 1].Close) * b.Volume).ToArray(), 120);
			double[] macd = Chart.Ema(close, 30).Zip(Chart.Ema(close, 58), (a, b) => a - b).ToArray(), s50 = StochRsi(close, 50), s200 = StochRsi(close, 200);
			bool devUp = false, devDown = false, upDrawn = false, downDrawn = false;
			for (int i = 47; i < bars.Count; i++)
			{
				var w = new[] { m.Plot[0], m.Plot[4], m.Plot[8] };
				if (w.All(p => p[i] > p[i - 1])) { devUp = true; devDown = false; }
				if (w.All(p => p[i] < p[i - 1])) { devUp = false; devDown = true; }
				double angle = Math.Atan2((obvEma[i] - obvEma[i - 1]) / 0.25, 10) * 180 / Math.PI;
				if (macd[i] > 0 && !upDrawn && s50[i] > 0.5 && s200[i] > 0.5 && s50[i] > s200[i] && obvEma[i] > obvEma[i - 1] && devUp && angle > 50)
				{ m.Up.Add(i); upDrawn = true; downDrawn = false; }
				if (macd[i] <= 0 && !downDrawn && s50[i] < 0.5 && s200[i] < 0.5 && s50[i] < s200[i] && obvEma[i] <= obvEma[i - 1] && devDown && angle < -50)
				{ m.Down.Add(i); upDrawn = false; downDrawn = true; }
			}
			return m;
		}

		[Fact]
		public void Bands_stand_TRD_and_1_2dot2_3dot6_deviations_beyond_the_extreme_and_a_signal_bar_draws_its_arrow()
		{
			var jobv = new OBVIVAN_JOBV();
			Chart.Run(jobv, Bars);
			var m = Expected(Bars);
			// Where the ratchet holds nothing back, a band is its raw value: e.g. highest high 100, TRD 2 and a
			// deviation of 0.5 give 98, 97.5, 96.9 and 96.2.
			int checkedBars = 0;
			for (int k = 0; k < 12; k++)
				for (int i = 0; i < Bars.Count; i++)
					if (m.Raw[k][i] != 0 && m.Raw[k][i] == m.Plot[k][i]) { Assert.Equal(m.Raw[k][i], jobv.Values[k + 1].GetValueAt(i), 9); checkedBars++; }
			Assert.True(checkedBars > 1000);

			Assert.Equal(2, m.Up.Count);
			Assert.Equal(2, m.Down.Count);
			foreach (int i in m.Up)
			{
				var arrow = Assert.IsType<ArrowUp>(jobv.DrawObjects["arrowUp" + i]);
				Assert.Equal(Bars[i].Time, arrow.StartAnchor.Time);
				Assert.Equal(Bars[i].Low - 0.25, arrow.StartAnchor.Price, 9);
				Assert.Equal(Bars[i].Time, jobv.DrawObjects["UpLine" + i].Anchors.First().Time);
			}
			foreach (int i in m.Down)
				Assert.Equal(Bars[i].High - 0.25, Assert.IsType<ArrowDown>(jobv.DrawObjects["arrowDown" + i]).StartAnchor.Price, 9);
			Assert.Equal(4, jobv.DrawObjects.Count(t => t is ArrowUp || t is ArrowDown));
		}

		[Fact]
		public void Bands_ratchet_to_the_best_of_three_bars_in_their_trend_and_restart_raw_on_a_flip()
		{
			var jobv = new OBVIVAN_JOBV();
			Chart.Run(jobv, Bars);
			var m = Expected(Bars);
			for (int k = 0; k < 12; k++)
				for (int i = 0; i < Bars.Count; i++)
					Assert.Equal(m.Plot[k][i], jobv.Values[k + 1].GetValueAt(i), 9);
			// The bars exercise the ratchet both ways and the flips.
			Assert.Contains(Enumerable.Range(0, Bars.Count), i => m.Plot[0][i] > m.Raw[0][i]);
			Assert.Contains(Enumerable.Range(0, Bars.Count), i => m.Plot[0][i] < m.Raw[0][i]);
			Assert.True(m.Flips.Count > 10);
			Assert.All(m.Flips, i => Assert.Equal(m.Raw[0][i], jobv.Warning.GetValueAt(i), 9));
		}
	}
}
