using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class SuperTrendTests
	{
		private const double Factor = 6.901217861975643;

		// Down to bar 30, up to bar 90, down to bar 160, up again; a wiggle varies the highs and lows.
		private static readonly List<Bar> Bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 230,
			i => (i <= 30 ? 100 - 0.5 * i : i <= 90 ? 85 + 0.5 * (i - 30) : i <= 160 ? 115 - 0.5 * (i - 90) : 80 + 0.5 * (i - 160)) + (i % 3) * 0.25);

		private static double[] MajorTrend()
		{
			var closes = Bars.Select(b => b.Close).ToList();
			double[] e10 = Chart.Ema(closes, 10), e50 = Chart.Ema(closes, 50);
			return e10.Select((v, i) => (v - e50[i]) * Factor).ToArray();
		}

		/// <summary>The bars where MajorTrend turns positive, then negative, alternately, from an up turn.</summary>
		private static List<int> Crosses(double[] mt)
		{
			var crosses = new List<int>();
			for (int i = 0; i < mt.Length; i++)
				if (crosses.Count % 2 == 0 ? mt[i] > 0 : mt[i] < 0) crosses.Add(i);
			return crosses;
		}

		[Fact]
		public void MajorTrend_is_EMA10_less_EMA50_times_the_factor_and_a_zero_cross_draws_lines_and_labels_the_swing()
		{
			var st = new OBVIVAN_SuperTrend();
			Chart.Run(st, Bars);
			var mt = MajorTrend();
			for (int i = 0; i < Bars.Count; i++) Assert.Equal(mt[i], st.MajorTrend.GetValueAt(i), 9);

			var crosses = Crosses(mt);
			Assert.Equal(3, crosses.Count);
			// Two vertical lines a cross, at the crossing bar.
			var lines = st.DrawObjects.OfType<VerticalLine>().OrderBy(l => l.Tag.Length).ThenBy(l => l.Tag).ToList();
			Assert.Equal(crosses.SelectMany(c => new[] { Bars[c].Time, Bars[c].Time }), lines.Select(l => l.StartAnchor.Time));

			// The down cross labels the up swing: from the up-cross bar's High to the highest High before the down cross.
			int up = crosses[0], down = crosses[1];
			double high = Bars.Skip(up).Take(down - up).Max(b => b.High);
			var label = Assert.IsType<Text>(st.DrawObjects["Range" + down]);
			Assert.Equal(Math.Round((high - Bars[up].High) / 0.25) + ": Ticks", label.DisplayText);
			Assert.Equal(Bars[down - (down - 1) / 2].Time, label.StartAnchor.Time);
			Assert.Equal(Bars[up].Low - 3 * 0.25, label.StartAnchor.Price, 9);
		}

		[Fact]
		public void The_trend_flips_only_on_a_cross_and_the_crossover_price_follows_the_crossing_bar()
		{
			var st = new OBVIVAN_SuperTrend();
			Chart.Run(st, Bars);
			var crosses = Crosses(MajorTrend());
			int up = crosses[0], down = crosses[1], up2 = crosses[2];
			// The first fall below zero is no flip: nothing is set before the first up cross.
			Assert.False(st.CrossOverPrice.IsValidDataPoint(Bars.Count - up));
			for (int i = up; i < Bars.Count; i++)
				Assert.Equal(i < down ? Bars[up].Low : i < up2 ? Bars[down].High : Bars[up2].Low, st.CrossOverPrice.GetValueAt(i));
			// The second up cross labels the down swing, from the down-cross bar's Low to the lowest Low before it.
			double low = Bars.Skip(down).Take(up2 - down).Min(b => b.Low);
			var label = Assert.IsType<Text>(st.DrawObjects["Range" + up2]);
			Assert.Equal(Math.Round((Bars[down].Low - low) / 0.25) + ": Ticks", label.DisplayText);
			Assert.Equal(Bars[up2 - (up2 - down) / 2].Time, label.StartAnchor.Time);
			Assert.Equal(Bars[down].High + 3 * 0.25, label.StartAnchor.Price, 9);
		}
	}
}
