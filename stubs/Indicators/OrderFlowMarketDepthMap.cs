// Stands in for the host's OrderFlowMarketDepthMap (order-flow market depth map): a plain stand-in
// that computes nothing. Only the wrapper files name it; it holds the parameters and the factory
// they call, and the enums of its parameters.

namespace NinjaTrader.NinjaScript.Indicators
{
	public enum BaseVolumeRange { Automatic, UserDefined }

	public enum OpacityDistribution { Linear, Logarithmic }

	/// <summary>
	/// Only Name is set here. The stub adds no plot, reads no market depth and draws nothing,
	/// unlike the host's indicator, which shades the resting bid and ask size at each price over
	/// time. Its parameters serve only to match instances in the factory's cache.
	/// </summary>
	public class OrderFlowMarketDepthMap : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				Name = "OrderFlowMarketDepthMap";
		}

		[NinjaScriptProperty]
		public BaseVolumeRange BaseRange { get; set; }

		[NinjaScriptProperty]
		public int MaxRange { get; set; }

		[NinjaScriptProperty]
		public int MinRange { get; set; }

		[NinjaScriptProperty]
		public OpacityDistribution OpacityDistribution { get; set; }

		[NinjaScriptProperty]
		public int DepthMargin { get; set; }

		[NinjaScriptProperty]
		public bool ExtendLastKnown { get; set; }

		[NinjaScriptProperty]
		public bool ShowBidAskLine { get; set; }
	}

	public partial class Indicator
	{
		private OrderFlowMarketDepthMap[] cacheOrderFlowMarketDepthMap;
		public OrderFlowMarketDepthMap OrderFlowMarketDepthMap(BaseVolumeRange baseRange, int maxRange, int minRange, OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine) { return OrderFlowMarketDepthMap(Input, baseRange, maxRange, minRange, opacityDistribution, depthMargin, extendLastKnown, showBidAskLine); }

		public OrderFlowMarketDepthMap OrderFlowMarketDepthMap(ISeries<double> input, BaseVolumeRange baseRange, int maxRange, int minRange, OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine)
		{
			if (cacheOrderFlowMarketDepthMap != null)
				for (int idx = 0; idx < cacheOrderFlowMarketDepthMap.Length; idx++)
					if (cacheOrderFlowMarketDepthMap[idx] != null && cacheOrderFlowMarketDepthMap[idx].BaseRange == baseRange && cacheOrderFlowMarketDepthMap[idx].MaxRange == maxRange && cacheOrderFlowMarketDepthMap[idx].MinRange == minRange && cacheOrderFlowMarketDepthMap[idx].OpacityDistribution == opacityDistribution && cacheOrderFlowMarketDepthMap[idx].DepthMargin == depthMargin && cacheOrderFlowMarketDepthMap[idx].ExtendLastKnown == extendLastKnown && cacheOrderFlowMarketDepthMap[idx].ShowBidAskLine == showBidAskLine && cacheOrderFlowMarketDepthMap[idx].EqualsInput(input))
						return cacheOrderFlowMarketDepthMap[idx];
			return CacheIndicator<OrderFlowMarketDepthMap>(new OrderFlowMarketDepthMap() { BaseRange = baseRange, MaxRange = maxRange, MinRange = minRange, OpacityDistribution = opacityDistribution, DepthMargin = depthMargin, ExtendLastKnown = extendLastKnown, ShowBidAskLine = showBidAskLine }, input, ref cacheOrderFlowMarketDepthMap);
		}
	}
}
