// Stands in for the host's StdDev: the population standard deviation of its input over the last
// Period bars (fewer at the start of the data).
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class StdDev : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "StdDev";
				Period = 14;
				AddPlot(Brushes.DarkCyan, "StdDev");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double mean = 0, squares = 0;
			for (int i = 0; i < n; i++) mean += Input[i];
			mean /= n;
			for (int i = 0; i < n; i++) squares += (Input[i] - mean) * (Input[i] - mean);
			Value[0] = Math.Sqrt(squares / n);
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private StdDev[] cacheStdDev;
		public StdDev StdDev(int period) { return StdDev(Input, period); }

		public StdDev StdDev(ISeries<double> input, int period)
		{
			if (cacheStdDev != null)
				for (int idx = 0; idx < cacheStdDev.Length; idx++)
					if (cacheStdDev[idx] != null && cacheStdDev[idx].Period == period && cacheStdDev[idx].EqualsInput(input))
						return cacheStdDev[idx];
			return CacheIndicator<StdDev>(new StdDev() { Period = period }, input, ref cacheStdDev);
		}
	}
}
