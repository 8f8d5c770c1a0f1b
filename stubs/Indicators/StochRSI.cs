// Stands in for the host's StochRSI: the stochastic of RSI(input, Period, 1) over Period bars,
// (RSI - MIN(RSI, Period)) / (MAX(RSI, Period) - MIN(RSI, Period)), from 0 to 1; 0.5 where the
// highest and lowest RSI of the window are equal.
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class StochRSI : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "StochRSI";
				Period = 14;
				AddPlot(Brushes.DarkCyan, "StochRSI");
			}
		}

		protected override void OnBarUpdate()
		{
			RSI rsi = RSI(Input, Period, 1);
			double low = MIN(rsi, Period)[0], high = MAX(rsi, Period)[0];
			Value[0] = high == low ? 0.5 : (rsi[0] - low) / (high - low);
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private StochRSI[] cacheStochRSI;
		public StochRSI StochRSI(int period) { return StochRSI(Input, period); }

		public StochRSI StochRSI(ISeries<double> input, int period)
		{
			if (cacheStochRSI != null)
				for (int idx = 0; idx < cacheStochRSI.Length; idx++)
					if (cacheStochRSI[idx] != null && cacheStochRSI[idx].Period == period && cacheStochRSI[idx].EqualsInput(input))
						return cacheStochRSI[idx];
			return CacheIndicator<StochRSI>(new StochRSI() { Period = period }, input, ref cacheStochRSI);
		}
	}
}
