// Stands in for the host's WMA: the linearly weighted moving average of its input over the last
// Period bars (fewer at the start of the data), the newest bar weighing n, the oldest 1.
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class WMA : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WMA";
				IsOverlay = true;
				Period = 14;
				AddPlot(Brushes.Goldenrod, "WMA");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double sum = 0;
			for (int i = 0; i < n; i++) sum += (n - i) * Input[i];
			Value[0] = sum / (n * (n + 1) / 2.0);
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private WMA[] cacheWMA;
		public WMA WMA(int period) { return WMA(Input, period); }

		public WMA WMA(ISeries<double> input, int period)
		{
			if (cacheWMA != null)
				for (int idx = 0; idx < cacheWMA.Length; idx++)
					if (cacheWMA[idx] != null && cacheWMA[idx].Period == period && cacheWMA[idx].EqualsInput(input))
						return cacheWMA[idx];
			return CacheIndicator<WMA>(new WMA() { Period = period }, input, ref cacheWMA);
		}
	}
}
