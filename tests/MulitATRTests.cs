using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class MulitATRTests
	{
		/// <summary>Wilder's ATR(4) of the bars, bar by bar: the mean true range up to the 4th bar, then smoothed.</summary>
		private static List<double> Atr4(List<Bar> bars)
		{
			var atr = new List<double>();
			for (int i = 0; i < bars.Count; i++)
			{
				double range = i == 0 ? bars[i].High - bars[i].Low : Math.Max(bars[i].High, bars[i - 1].Close) - Math.Min(bars[i].Low, bars[i - 1].Close);
				int n = Math.Min(i + 1, 4);
				atr.Add(i == 0 ? range : (atr[i - 1] * (n - 1) + range) / n);
			}
			return atr;
		}

		private static int Field(OBVIVAN_MulitATR atr, string name)
		{
			return (int)typeof(OBVIVAN_MulitATR).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(atr);
		}

		[Fact]
		public void Each_square_holds_its_own_series_ATR4_in_ticks_and_the_one_before()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 420, i => 100 + 6 * Math.Sin(i / 40.0) + (i * 7 % 5) * 0.5);
			var multi = new OBVIVAN_MulitATR();
			Chart.Run(multi, bars);
			var periods = new[] { 1, 1, 3, 5, 15, 60 };
			for (int k = 0; k < periods.Length; k++)
			{
				// Series 0 is the chart; 1 to 5 are the added minute series, each read to its last bar.
				var atr = Atr4(MinuteBars.Aggregate(bars, periods[k]));
				Assert.Equal((int)(atr[atr.Count - 1] / 0.25), Field(multi, "nATR" + k));
				Assert.Equal((int)(atr[atr.Count - 2] / 0.25), Field(multi, "nLastATR" + k));
			}
			Assert.NotEqual(Field(multi, "nATR0"), Field(multi, "nATR5"));
		}
	}
}
