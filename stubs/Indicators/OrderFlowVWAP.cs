// Stands in for the host's OrderFlowVWAP (order-flow VWAP): a plain stand-in that computes
// nothing. Only the wrapper files name it; it holds the parameters, plots and the factory they
// call, and the enums of its parameters.
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NinjaTrader.NinjaScript.Indicators
{
	public enum VWAPResolution { Standard, Tick }

	public enum VWAPStandardDeviations { None, One, Two, Three }

	public class OrderFlowVWAP : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "OrderFlowVWAP";
				AddPlot(Brushes.Goldenrod, "VWAP");
			}
		}

		/// <summary>
		/// Nothing here ever writes VWAP, and no band plots are added. The host's indicator fills
		/// this series with the volume-weighted average price and draws the chosen
		/// standard-deviation bands around it.
		/// </summary>
		[Browsable(false), XmlIgnore] public Series<double> VWAP { get { return Values[0]; } }

		[NinjaScriptProperty]
		public VWAPResolution Resolution { get; set; }

		[NinjaScriptProperty]
		public NinjaTrader.Data.TradingHours TradingHoursInstance { get; set; }

		[NinjaScriptProperty]
		public VWAPStandardDeviations NumStandardDeviations { get; set; }

		[NinjaScriptProperty]
		public double SD1Multiplier { get; set; }

		[NinjaScriptProperty]
		public double SD2Multiplier { get; set; }

		[NinjaScriptProperty]
		public double SD3Multiplier { get; set; }
	}

	public partial class Indicator
	{
		private OrderFlowVWAP[] cacheOrderFlowVWAP;
		public OrderFlowVWAP OrderFlowVWAP(VWAPResolution resolution, NinjaTrader.Data.TradingHours tradingHoursInstance, VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier) { return OrderFlowVWAP(Input, resolution, tradingHoursInstance, numStandardDeviations, sD1Multiplier, sD2Multiplier, sD3Multiplier); }

		public OrderFlowVWAP OrderFlowVWAP(ISeries<double> input, VWAPResolution resolution, NinjaTrader.Data.TradingHours tradingHoursInstance, VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier)
		{
			if (cacheOrderFlowVWAP != null)
				for (int idx = 0; idx < cacheOrderFlowVWAP.Length; idx++)
					if (cacheOrderFlowVWAP[idx] != null && cacheOrderFlowVWAP[idx].Resolution == resolution && cacheOrderFlowVWAP[idx].TradingHoursInstance == tradingHoursInstance && cacheOrderFlowVWAP[idx].NumStandardDeviations == numStandardDeviations && cacheOrderFlowVWAP[idx].SD1Multiplier == sD1Multiplier && cacheOrderFlowVWAP[idx].SD2Multiplier == sD2Multiplier && cacheOrderFlowVWAP[idx].SD3Multiplier == sD3Multiplier && cacheOrderFlowVWAP[idx].EqualsInput(input))
						return cacheOrderFlowVWAP[idx];
			return CacheIndicator<OrderFlowVWAP>(new OrderFlowVWAP() { Resolution = resolution, TradingHoursInstance = tradingHoursInstance, NumStandardDeviations = numStandardDeviations, SD1Multiplier = sD1Multiplier, SD2Multiplier = sD2Multiplier, SD3Multiplier = sD3Multiplier }, input, ref cacheOrderFlowVWAP);
		}
	}
}
