using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class DirectionTests
	{
		private static double Mean(IList<double> v, int end, int period) { int n = Math.Min(period, end + 1); return v.Skip(end - n + 1).Take(n).Average(); }
		private static IEnumerable<double> Window(IList<double> v, int end, int period) { int n = Math.Min(period, end + 1); return v.Skip(end - n + 1).Take(n); }

		/// <summary>100 * (value - lowest) / (highest - lowest) over the window, 50 where they are equal.</summary>
		private static double[] Stoch(IList<double> value, IList<double> lows, IList<double> highs, int period)
		{
			return value.Select((c, i) => { double lo = Window(lows, i, period).Min(), hi = Window(highs, i, period).Max(); return hi == lo ? 50 : 100 * (c - lo) / (hi - lo); }).ToArray();
		}

		private static double[] Stoch(IList<Bar> b, int period) { return Stoch(b.Select(x => x.Close).ToList(), b.Select(x => x.Low).ToList(), b.Select(x => x.High).ToList(), period); }

		private static double Cci(IList<Bar> b, int i)
		{
			var typical = b.Select(x => x.Typical).ToList();
			double mean = Mean(typical, i, 14), deviation = Window(typical, i, 14).Average(t => Math.Abs(t - mean));
			return deviation == 0 ? 0 : (typical[i] - mean) / (0.015 * deviation);
		}

		[Fact]
		public void Energy_is_CCI14_histogram_is_Stochastics_D_less_50_momentum_comes_from_the_60_tick_series_and_a_cross_draws_a_line()
		{
			// A tick every 0.7 s for 40 minutes: 60-tick bars of 42 s, out of step with the minutes.
			var start = new DateTime(2026, 3, 2, 9, 30, 0, 300);
			var ticks = Enumerable.Range(0, 3420).Select(i => new Tick(start.AddMilliseconds(700 * i),
				100 + Math.Round(4 * (5 * Math.Sin(i * 0.7 / 300) + 1.5 * Math.Sin(i * 0.7 / 37))) / 4)).ToList();
			var bars = TickChart.Minutes(ticks);
			var direction = new OBVIVAN_Direction();
			TickChart.Run(direction, bars, ticks);

			var fastK = Stoch(bars, 14);
			var k = fastK.Select((_, i) => Mean(fastK, i, 3)).ToList();
			var tickBars = ticks.Select((t, i) => new { t, i }).GroupBy(x => x.i / 60).Select(g => new Bar(g.Last().t.Time, g.First().t.Price,
				g.Max(x => x.t.Price), g.Min(x => x.t.Price), g.Last().t.Price, 60)).ToList();
			var e1 = Chart.Ema(Stoch(tickBars, 14), 3);
			var momentum = Chart.Ema(Stoch(e1, e1, e1, 14), 3).Select(v => (v - 50) * 4).ToList();
			for (int i = 2; i < bars.Count; i++)
			{
				Assert.Equal(Cci(bars, i), direction.EnergyLine.GetValueAt(i), 9);
				Assert.Equal(Mean(k, i, 7) - 50, direction.HistogramLine.GetValueAt(i), 9);
				// Written on each 60-tick bar at the chart's last bar: the last before the next chart bar.
				var next = i + 1 < bars.Count ? bars[i + 1].Time : DateTime.MaxValue;
				Assert.Equal(momentum[tickBars.FindLastIndex(t => t.Time < next)], direction.Momentum.GetValueAt(i), 9);
			}

			// The energy line crossing the histogram: below it on the last bar and above it on this one, or the reverse.
			Func<int, double> gap = i => Cci(bars, i) - (Mean(k, i, 7) - 50);
			var crosses = Enumerable.Range(3, bars.Count - 3).Where(i => gap(i - 1) * gap(i) < 0).ToList();
			Assert.Equal(crosses, Enumerable.Range(3, bars.Count - 3).Where(i => direction.PlotBrushes[0].GetValueAt(i) == direction.EnergyLineCrossover));
			Assert.Equal(bars[crosses.Last(i => gap(i) > 0)].Time, Assert.IsType<VerticalLine>(direction.DrawObjects["Up"]).StartAnchor.Time);
		}
	}
}
