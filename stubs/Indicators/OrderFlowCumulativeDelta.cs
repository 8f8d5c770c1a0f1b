// Stands in for the host's OrderFlowCumulativeDelta (order-flow cumulative delta): a plain stand-
// in that computes nothing. Only the wrapper files name it; it holds the parameters and the
// factory they call, and the enums of its parameters.

namespace NinjaTrader.NinjaScript.Indicators
{
	public enum CumulativeDeltaType { BidAsk, UpDownTick }

	public enum CumulativeDeltaPeriod { Bar, Session }

	public class OrderFlowCumulativeDelta : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				Name = "OrderFlowCumulativeDelta";
		}

		[NinjaScriptProperty]
		public CumulativeDeltaType DeltaType { get; set; }

		[NinjaScriptProperty]
		public CumulativeDeltaPeriod Period { get; set; }

		[NinjaScriptProperty]
		public int SizeFilter { get; set; }
	}

	public partial class Indicator
	{
		private OrderFlowCumulativeDelta[] cacheOrderFlowCumulativeDelta;
		public OrderFlowCumulativeDelta OrderFlowCumulativeDelta(CumulativeDeltaType deltaType, CumulativeDeltaPeriod period, int sizeFilter) { return OrderFlowCumulativeDelta(Input, deltaType, period, sizeFilter); }

		public OrderFlowCumulativeDelta OrderFlowCumulativeDelta(ISeries<double> input, CumulativeDeltaType deltaType, CumulativeDeltaPeriod period, int sizeFilter)
		{
			if (cacheOrderFlowCumulativeDelta != null)
				for (int idx = 0; idx < cacheOrderFlowCumulativeDelta.Length; idx++)
					if (cacheOrderFlowCumulativeDelta[idx] != null && cacheOrderFlowCumulativeDelta[idx].DeltaType == deltaType && cacheOrderFlowCumulativeDelta[idx].Period == period && cacheOrderFlowCumulativeDelta[idx].SizeFilter == sizeFilter && cacheOrderFlowCumulativeDelta[idx].EqualsInput(input))
						return cacheOrderFlowCumulativeDelta[idx];
			return CacheIndicator<OrderFlowCumulativeDelta>(new OrderFlowCumulativeDelta() { DeltaType = deltaType, Period = period, SizeFilter = sizeFilter }, input, ref cacheOrderFlowCumulativeDelta);
		}
	}
}
