// Stands in for the host's WisemanFractal (Bill Williams' fractals): a plain stand-in that
// computes nothing. Only the wrapper files name it; it holds the parameters and the factory they
// call.

namespace NinjaTrader.NinjaScript.Indicators
{
	public class WisemanFractal : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				Name = "WisemanFractal";
		}

		[NinjaScriptProperty]
		public int Strength { get; set; }

		[NinjaScriptProperty]
		public int TriangleOffset { get; set; }
	}

	public partial class Indicator
	{
		private WisemanFractal[] cacheWisemanFractal;
		public WisemanFractal WisemanFractal(int strength, int triangleOffset) { return WisemanFractal(Input, strength, triangleOffset); }

		public WisemanFractal WisemanFractal(ISeries<double> input, int strength, int triangleOffset)
		{
			if (cacheWisemanFractal != null)
				for (int idx = 0; idx < cacheWisemanFractal.Length; idx++)
					if (cacheWisemanFractal[idx] != null && cacheWisemanFractal[idx].Strength == strength && cacheWisemanFractal[idx].TriangleOffset == triangleOffset && cacheWisemanFractal[idx].EqualsInput(input))
						return cacheWisemanFractal[idx];
			return CacheIndicator<WisemanFractal>(new WisemanFractal() { Strength = strength, TriangleOffset = triangleOffset }, input, ref cacheWisemanFractal);
		}
	}
}
