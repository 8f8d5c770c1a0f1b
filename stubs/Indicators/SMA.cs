// Stands in for the host's SMA: the simple moving average, the mean of its input over the last
// Period bars (fewer at the start of the data).
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class SMA : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "SMA";
				IsOverlay = true;
				Period = 14;
				AddPlot(Brushes.Goldenrod, "SMA");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double sum = 0;
			for (int i = 0; i < n; i++) sum += Input[i];
			Value[0] = sum / n;
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private SMA[] cacheSMA;
		public SMA SMA(int period) { return SMA(Input, period); }

		public SMA SMA(ISeries<double> input, int period)
		{
			if (cacheSMA != null)
				for (int idx = 0; idx < cacheSMA.Length; idx++)
					if (cacheSMA[idx] != null && cacheSMA[idx].Period == period && cacheSMA[idx].EqualsInput(input))
						return cacheSMA[idx];
			return CacheIndicator<SMA>(new SMA() { Period = period }, input, ref cacheSMA);
		}
	}
}
