// Stands in for the host's MAX: the highest value of its input over the last Period bars (fewer
// at the start of the data).
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class MAX : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "MAX";
				IsOverlay = true;
				Period = 14;
				AddPlot(Brushes.DarkCyan, "MAX");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double max = Input[0];
			for (int i = 1; i < n; i++) max = Math.Max(max, Input[i]);
			Value[0] = max;
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private MAX[] cacheMAX;
		public MAX MAX(int period) { return MAX(Input, period); }

		public MAX MAX(ISeries<double> input, int period)
		{
			if (cacheMAX != null)
				for (int idx = 0; idx < cacheMAX.Length; idx++)
					if (cacheMAX[idx] != null && cacheMAX[idx].Period == period && cacheMAX[idx].EqualsInput(input))
						return cacheMAX[idx];
			return CacheIndicator<MAX>(new MAX() { Period = period }, input, ref cacheMAX);
		}
	}
}
