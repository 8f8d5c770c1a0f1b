// Stands in for the host's VOL: each bar's volume as a plot.
using System.Windows.Media;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class VOL : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "VOL";
				AddPlot(new NinjaTrader.Gui.Stroke(Brushes.DodgerBlue, 2), PlotStyle.Bar, "Volume");
			}
		}

		protected override void OnBarUpdate() { Value[0] = Volume[0]; }
	}

	public partial class Indicator
	{
		private VOL[] cacheVOL;
		public VOL VOL() { return VOL(Input); }

		public VOL VOL(ISeries<double> input)
		{
			if (cacheVOL != null)
				for (int idx = 0; idx < cacheVOL.Length; idx++)
					if (cacheVOL[idx] != null && cacheVOL[idx].EqualsInput(input))
						return cacheVOL[idx];
			return CacheIndicator<VOL>(new VOL(), input, ref cacheVOL);
		}
	}
}
