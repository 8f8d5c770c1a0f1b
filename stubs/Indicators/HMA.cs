// Stands in for the host's HMA: the Hull moving average, WMA(2 * WMA(input, Period / 2) -
// WMA(input, Period), sqrt(Period)), the two lengths rounded down and at least 1.
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class HMA : Indicator
	{
		private Series<double> diff;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "HMA";
				IsOverlay = true;
				Period = 21;
				AddPlot(Brushes.Goldenrod, "HMA");
			}
			else if (State == State.DataLoaded)
				diff = new Series<double>(this);
		}

		protected override void OnBarUpdate()
		{
			diff[0] = 2 * WMA(Input, Math.Max(1, Period / 2))[0] - WMA(Input, Period)[0];
			Value[0] = WMA(diff, Math.Max(1, (int)Math.Sqrt(Period)))[0];
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private HMA[] cacheHMA;
		public HMA HMA(int period) { return HMA(Input, period); }

		public HMA HMA(ISeries<double> input, int period)
		{
			if (cacheHMA != null)
				for (int idx = 0; idx < cacheHMA.Length; idx++)
					if (cacheHMA[idx] != null && cacheHMA[idx].Period == period && cacheHMA[idx].EqualsInput(input))
						return cacheHMA[idx];
			return CacheIndicator<HMA>(new HMA() { Period = period }, input, ref cacheHMA);
		}
	}
}
