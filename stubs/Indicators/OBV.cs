// Stands in for the host's OBV: on-balance volume. It starts at 0 on the first bar; each later
// bar adds its Volume when its Close is above the previous Close, subtracts it when below, and
// keeps the value when the two are equal.
using System.Windows.Media;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class OBV : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "OBV";
				AddPlot(Brushes.Goldenrod, "OBV");
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0) { Value[0] = 0; return; }
			double sign = Close[0] > Close[1] ? 1 : Close[0] < Close[1] ? -1 : 0;
			Value[0] = Value[1] + sign * Volume[0];
		}
	}

	public partial class Indicator
	{
		private OBV[] cacheOBV;
		public OBV OBV() { return OBV(Input); }

		public OBV OBV(ISeries<double> input)
		{
			if (cacheOBV != null)
				for (int idx = 0; idx < cacheOBV.Length; idx++)
					if (cacheOBV[idx] != null && cacheOBV[idx].EqualsInput(input))
						return cacheOBV[idx];
			return CacheIndicator<OBV>(new OBV(), input, ref cacheOBV);
		}
	}
}
