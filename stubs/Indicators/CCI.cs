// Stands in for the host's CCI: the commodity channel index over Period bars, (Typical -
// SMA(Typical, Period)) / (0.015 * the mean absolute deviation of Typical from that SMA over
// the same bars), Typical being (High + Low + Close) / 3; fewer bars at the start of the data,
// and 0 where the deviation is 0.
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class CCI : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "CCI";
				Period = 14;
				AddPlot(Brushes.Goldenrod, "CCI");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Math.Min(Period, CurrentBar + 1);
			double mean = SMA(Typical, Period)[0], deviation = 0;
			for (int i = 0; i < n; i++) deviation += Math.Abs(Typical[i] - mean);
			deviation /= n;
			Value[0] = deviation == 0 ? 0 : (Typical[0] - mean) / (0.015 * deviation);
		}

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private CCI[] cacheCCI;
		public CCI CCI(int period) { return CCI(Input, period); }

		public CCI CCI(ISeries<double> input, int period)
		{
			if (cacheCCI != null)
				for (int idx = 0; idx < cacheCCI.Length; idx++)
					if (cacheCCI[idx] != null && cacheCCI[idx].Period == period && cacheCCI[idx].EqualsInput(input))
						return cacheCCI[idx];
			return CacheIndicator<CCI>(new CCI() { Period = period }, input, ref cacheCCI);
		}
	}
}
