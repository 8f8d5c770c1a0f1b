// Stands in for the host's ATR: Wilder's average true range over Period bars. The true range is
// max(High, previous Close) - min(Low, previous Close), High - Low on the first bar. The average
// is the plain mean of the true ranges so far up to the Period-th bar, then Wilder-smoothed:
// ATR = (ATR[1] * (Period - 1) + true range) / Period.
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class ATR : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "ATR";
				Period = 14;
				AddPlot(Brushes.DarkCyan, "ATR");
			}
		}

		protected override void OnBarUpdate()
		{
			double range = CurrentBar == 0 ? High[0] - Low[0] : Math.Max(High[0], Close[1]) - Math.Min(Low[0], Close[1]);
			int n = Math.Min(CurrentBar + 1, Period);
			Value[0] = CurrentBar == 0 ? range : (Value[1] * (n - 1) + range) / n;
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private ATR[] cacheATR;
		public ATR ATR(int period) { return ATR(Input, period); }

		public ATR ATR(ISeries<double> input, int period)
		{
			if (cacheATR != null)
				for (int idx = 0; idx < cacheATR.Length; idx++)
					if (cacheATR[idx] != null && cacheATR[idx].Period == period && cacheATR[idx].EqualsInput(input))
						return cacheATR[idx];
			return CacheIndicator<ATR>(new ATR() { Period = period }, input, ref cacheATR);
		}
	}
}
