// Stands in for the host's MIN: the lowest value of its input over the last Period bars (fewer
// at the start of the data).
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class MIN : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "MIN";
				IsOverlay = true;
				Period = 14;
				AddPlot(Brushes.DarkCyan, "MIN");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double min = Input[0];
			for (int i = 1; i < n; i++) min = Math.Min(min, Input[i]);
			Value[0] = min;
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private MIN[] cacheMIN;
		public MIN MIN(int period) { return MIN(Input, period); }

		public MIN MIN(ISeries<double> input, int period)
		{
			if (cacheMIN != null)
				for (int idx = 0; idx < cacheMIN.Length; idx++)
					if (cacheMIN[idx] != null && cacheMIN[idx].Period == period && cacheMIN[idx].EqualsInput(input))
						return cacheMIN[idx];
			return CacheIndicator<MIN>(new MIN() { Period = period }, input, ref cacheMIN);
		}
	}
}
