// Stands in for the host's EMA: the exponential moving average of its input over Period bars,
// weight 2 / (Period + 1), starting from the first input value.
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class EMA : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "EMA";
				IsOverlay = true;
				Period = 14;
				AddPlot(Brushes.Goldenrod, "EMA");
			}
		}

		protected override void OnBarUpdate()
		{
			double k = 2.0 / (Period + 1);
			Value[0] = CurrentBar == 0 ? Input[0] : k * Input[0] + (1 - k) * Value[1];
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private EMA[] cacheEMA;
		public EMA EMA(int period) { return EMA(Input, period); }

		public EMA EMA(ISeries<double> input, int period)
		{
			if (cacheEMA != null)
				for (int idx = 0; idx < cacheEMA.Length; idx++)
					if (cacheEMA[idx] != null && cacheEMA[idx].Period == period && cacheEMA[idx].EqualsInput(input))
						return cacheEMA[idx];
			return CacheIndicator<EMA>(new EMA() { Period = period }, input, ref cacheEMA);
		}
	}
}
