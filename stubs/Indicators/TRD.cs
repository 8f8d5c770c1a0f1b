// Stands in for the host's TRD, which no definition in reach describes. OBVIVAN_JOBV's comments
// say what it gives: a distance in price units, by which its bands sit below the highest High
// (or above the lowest Low) of the last Period bars, and a series it smooths with EMA. Defined
// here plainly as the mean true range of the last Period bars (fewer at the start of the data):
// the true range being max(High, previous Close) - min(Low, previous Close), High - Low on the
// first bar.
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class TRD : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "TRD";
				Period = 14;
				AddPlot(Brushes.DarkCyan, "TRD");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double sum = 0;
			for (int i = 0; i < n; i++)
				sum += i == CurrentBar ? High[i] - Low[i] : Math.Max(High[i], Close[i + 1]) - Math.Min(Low[i], Close[i + 1]);
			Value[0] = sum / n;
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private TRD[] cacheTRD;
		public TRD TRD(int period) { return TRD(Input, period); }

		public TRD TRD(ISeries<double> input, int period)
		{
			if (cacheTRD != null)
				for (int idx = 0; idx < cacheTRD.Length; idx++)
					if (cacheTRD[idx] != null && cacheTRD[idx].Period == period && cacheTRD[idx].EqualsInput(input))
						return cacheTRD[idx];
			return CacheIndicator<TRD>(new TRD() { Period = period }, input, ref cacheTRD);
		}
	}
}
