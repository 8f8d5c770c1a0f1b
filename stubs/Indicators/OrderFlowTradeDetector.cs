// Stands in for the host's OrderFlowTradeDetector (order-flow trade detector): a plain stand-in
// that computes nothing. Only the wrapper files name it; it holds the parameters and the factory
// they call, and the enums of its parameters.

namespace NinjaTrader.NinjaScript.Indicators
{
	public enum TradeDetectorBaseLargeVolumeOn { MinimumVolume, AverageVolume }

	public enum TradeDetectorSizeBase { Volume, Trades }

	/// <summary>
	/// Only Name is set here. The stub reads no trades and draws no markers, unlike the host's
	/// indicator, which marks trades that pass its volume threshold and sizes each marker by volume
	/// or trade count. Its parameters serve only to match instances in the factory's cache.
	/// </summary>
	public class OrderFlowTradeDetector : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				Name = "OrderFlowTradeDetector";
		}

		[NinjaScriptProperty]
		public TradeDetectorBaseLargeVolumeOn BaseLargeVolumeOn { get; set; }

		[NinjaScriptProperty]
		public int MinimumVolumeForMarker { get; set; }

		[NinjaScriptProperty]
		public int MaximumMarkerSize { get; set; }

		[NinjaScriptProperty]
		public TradeDetectorSizeBase BaseMarkerSizeOn { get; set; }

		[NinjaScriptProperty]
		public bool HoverValues { get; set; }
	}

	public partial class Indicator
	{
		private OrderFlowTradeDetector[] cacheOrderFlowTradeDetector;
		public OrderFlowTradeDetector OrderFlowTradeDetector(TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues) { return OrderFlowTradeDetector(Input, baseLargeVolumeOn, minimumVolumeForMarker, maximumMarkerSize, baseMarkerSizeOn, hoverValues); }

		public OrderFlowTradeDetector OrderFlowTradeDetector(ISeries<double> input, TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues)
		{
			if (cacheOrderFlowTradeDetector != null)
				for (int idx = 0; idx < cacheOrderFlowTradeDetector.Length; idx++)
					if (cacheOrderFlowTradeDetector[idx] != null && cacheOrderFlowTradeDetector[idx].BaseLargeVolumeOn == baseLargeVolumeOn && cacheOrderFlowTradeDetector[idx].MinimumVolumeForMarker == minimumVolumeForMarker && cacheOrderFlowTradeDetector[idx].MaximumMarkerSize == maximumMarkerSize && cacheOrderFlowTradeDetector[idx].BaseMarkerSizeOn == baseMarkerSizeOn && cacheOrderFlowTradeDetector[idx].HoverValues == hoverValues && cacheOrderFlowTradeDetector[idx].EqualsInput(input))
						return cacheOrderFlowTradeDetector[idx];
			return CacheIndicator<OrderFlowTradeDetector>(new OrderFlowTradeDetector() { BaseLargeVolumeOn = baseLargeVolumeOn, MinimumVolumeForMarker = minimumVolumeForMarker, MaximumMarkerSize = maximumMarkerSize, BaseMarkerSizeOn = baseMarkerSizeOn, HoverValues = hoverValues }, input, ref cacheOrderFlowTradeDetector);
		}
	}
}
