/*
 * Runs the multi-series ATR indicator on minute bars and checks, by reflection, that each private
 * field pair holds its own series' last and previous ATR(4) in whole ticks.
 */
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
		private static int Field(OBVIVAN_MulitATR atr, string name)
		{
			// An unknown name makes GetField return null and the call throw.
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
				var atr = Chart.Atr(MinuteBars.Aggregate(bars, periods[k]), 4);
				// Dividing by the 0.25 tick and casting truncates, e.g. an ATR of 1.6 gives 6.
				Assert.Equal((int)(atr[atr.Length - 1] / 0.25), Field(multi, "nATR" + k));
				Assert.Equal((int)(atr[atr.Length - 2] / 0.25), Field(multi, "nLastATR" + k));
			}
			Assert.NotEqual(Field(multi, "nATR0"), Field(multi, "nATR5"));
		}
	}
}
