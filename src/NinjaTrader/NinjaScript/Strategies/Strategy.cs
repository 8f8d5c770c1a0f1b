#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

//This namespace holds Strategies in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Strategies
{
	/// <summary>
	/// Strategy base class that lets strategy code call each indicator factory by name, as an
	/// indicator would. Every method comes in a pair. One form takes no series and uses the
	/// strategy's Input. The other takes an explicit ISeries&lt;double&gt;. Both forms only forward
	/// their arguments in the same order to the helper indicator, so caching and validation of
	/// parameters happen there, not here.
	/// </summary>
	public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
	{
		/// <summary>
		/// Shared helper through which every indicator factory in this class is reached. It is
		/// assigned once, in the constructor, and never replaced, so all indicators created here go
		/// through the same parent link.
		/// </summary>
		private NinjaTrader.NinjaScript.Indicators.Indicator indicator;
		/// <summary>
		/// Runs once for each strategy instance, before any indicator method can be called, so the
		/// helper field is never null when a wrapper uses it.
		/// </summary>
		public Strategy()
		{
			// Every wrapper below forwards to this one helper indicator, so it must exist before
			// any of them runs; building it in the constructor makes sure of that. Setting Parent
			// to this strategy ties the helper, and the indicators it creates, to the strategy.
			// Adding it to NinjaScripts registers it with the strategy's child scripts. The lock
			// guards that list, which may be read or changed from elsewhere while the strategy is
			// being built.
			lock (NinjaScripts) NinjaScripts.Add(indicator = new NinjaTrader.NinjaScript.Indicators.Indicator { Parent = this });
		}

		/// <summary>
		/// Uses the strategy's Input as the source series. The overload that takes a series should
		/// be used when the indicator must run on another series, such as a secondary bars object
		/// or another indicator's output. The remaining arguments are passed on unchanged and in
		/// the same order, so a new parameter has to be added to both overloads and to the helper
		/// call in the same position.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.WoodiesCCI WoodiesCCI(int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			return indicator.WoodiesCCI(Input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		/// <summary>
		/// Explicit-input form. The series given here replaces Input for this call only, and later
		/// calls without a series still use Input.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.WoodiesCCI WoodiesCCI(ISeries<double> input, int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			return indicator.WoodiesCCI(input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		/// <summary>
		/// Passes priorDayHlc through unchanged. The mode value is interpreted by the helper
		/// indicator, not by this wrapper.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.WoodiesPivots WoodiesPivots(NinjaTrader.NinjaScript.Indicators.HLCCalculationModeWoodie priorDayHlc, int width)
		{
			return indicator.WoodiesPivots(Input, priorDayHlc, width);
		}

		public NinjaTrader.NinjaScript.Indicators.WoodiesPivots WoodiesPivots(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.HLCCalculationModeWoodie priorDayHlc, int width)
		{
			return indicator.WoodiesPivots(input, priorDayHlc, width);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanAlligator WisemanAlligator(int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset)
		{
			return indicator.WisemanAlligator(Input, jawPeriod, teethPeriod, lipsPeriod, jawOffset, teethOffset, lipsOffset);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanAlligator WisemanAlligator(ISeries<double> input, int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset)
		{
			return indicator.WisemanAlligator(input, jawPeriod, teethPeriod, lipsPeriod, jawOffset, teethOffset, lipsOffset);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanAwesomeOscillator WisemanAwesomeOscillator()
		{
			return indicator.WisemanAwesomeOscillator(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanAwesomeOscillator WisemanAwesomeOscillator(ISeries<double> input)
		{
			return indicator.WisemanAwesomeOscillator(input);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanFractal WisemanFractal(int strength, int triangleOffset)
		{
			return indicator.WisemanFractal(Input, strength, triangleOffset);
		}

		public NinjaTrader.NinjaScript.Indicators.WisemanFractal WisemanFractal(ISeries<double> input, int strength, int triangleOffset)
		{
			return indicator.WisemanFractal(input, strength, triangleOffset);
		}

		/// <summary>
		/// The order-flow wrappers forward the caller's enum choices and size filter without
		/// checking them. Any range rules for sizeFilter and the other values apply inside the
		/// helper indicator.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OrderFlowCumulativeDelta OrderFlowCumulativeDelta(NinjaTrader.NinjaScript.Indicators.CumulativeDeltaType deltaType, NinjaTrader.NinjaScript.Indicators.CumulativeDeltaPeriod period, int sizeFilter)
		{
			return indicator.OrderFlowCumulativeDelta(Input, deltaType, period, sizeFilter);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowCumulativeDelta OrderFlowCumulativeDelta(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.CumulativeDeltaType deltaType, NinjaTrader.NinjaScript.Indicators.CumulativeDeltaPeriod period, int sizeFilter)
		{
			return indicator.OrderFlowCumulativeDelta(input, deltaType, period, sizeFilter);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowMarketDepthMap OrderFlowMarketDepthMap(NinjaTrader.NinjaScript.Indicators.BaseVolumeRange baseRange, int maxRange, int minRange, NinjaTrader.NinjaScript.Indicators.OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine)
		{
			return indicator.OrderFlowMarketDepthMap(Input, baseRange, maxRange, minRange, opacityDistribution, depthMargin, extendLastKnown, showBidAskLine);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowMarketDepthMap OrderFlowMarketDepthMap(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.BaseVolumeRange baseRange, int maxRange, int minRange, NinjaTrader.NinjaScript.Indicators.OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine)
		{
			return indicator.OrderFlowMarketDepthMap(input, baseRange, maxRange, minRange, opacityDistribution, depthMargin, extendLastKnown, showBidAskLine);
		}

		/// <summary>
		/// tradingHoursInstance is passed by reference unchanged. Null handling and which session
		/// template applies are decided by the called indicator. The three multipliers keep their
		/// order sD1, sD2, sD3, and swapping them here would silently change which band each one
		/// scales.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OrderFlowVWAP OrderFlowVWAP(NinjaTrader.NinjaScript.Indicators.VWAPResolution resolution, NinjaTrader.Data.TradingHours tradingHoursInstance, NinjaTrader.NinjaScript.Indicators.VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier)
		{
			return indicator.OrderFlowVWAP(Input, resolution, tradingHoursInstance, numStandardDeviations, sD1Multiplier, sD2Multiplier, sD3Multiplier);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowVWAP OrderFlowVWAP(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.VWAPResolution resolution, NinjaTrader.Data.TradingHours tradingHoursInstance, NinjaTrader.NinjaScript.Indicators.VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier)
		{
			return indicator.OrderFlowVWAP(input, resolution, tradingHoursInstance, numStandardDeviations, sD1Multiplier, sD2Multiplier, sD3Multiplier);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowTradeDetector OrderFlowTradeDetector(NinjaTrader.NinjaScript.Indicators.TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, NinjaTrader.NinjaScript.Indicators.TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues)
		{
			return indicator.OrderFlowTradeDetector(Input, baseLargeVolumeOn, minimumVolumeForMarker, maximumMarkerSize, baseMarkerSizeOn, hoverValues);
		}

		public NinjaTrader.NinjaScript.Indicators.OrderFlowTradeDetector OrderFlowTradeDetector(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, NinjaTrader.NinjaScript.Indicators.TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues)
		{
			return indicator.OrderFlowTradeDetector(input, baseLargeVolumeOn, minimumVolumeForMarker, maximumMarkerSize, baseMarkerSizeOn, hoverValues);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_915 OBVIVAN_915()
		{
			return indicator.OBVIVAN_915(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_915 OBVIVAN_915(ISeries<double> input)
		{
			return indicator.OBVIVAN_915(input);
		}
#endif

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BaseLine OBVIVAN_BaseLine()
		{
			return indicator.OBVIVAN_BaseLine(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BaseLine OBVIVAN_BaseLine(ISeries<double> input)
		{
			return indicator.OBVIVAN_BaseLine(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BlockScanner OBVIVAN_BlockScanner()
		{
			return indicator.OBVIVAN_BlockScanner(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BlockScanner OBVIVAN_BlockScanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_BlockScanner(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BounceBack OBVIVAN_BounceBack()
		{
			return indicator.OBVIVAN_BounceBack(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BounceBack OBVIVAN_BounceBack(ISeries<double> input)
		{
			return indicator.OBVIVAN_BounceBack(input);
		}

		/// <summary>
		/// The brush, dash-style and string arguments in these wrappers are forwarded as given.
		/// This class never copies, freezes or checks them for null.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(NinjaTrader.Gui.DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			return indicator.OBVIVAN_BuySellActivator(Input, buyLineStyle, fastPeriod, slowPeriod, playSound, instrumentName);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(ISeries<double> input, NinjaTrader.Gui.DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			return indicator.OBVIVAN_BuySellActivator(input, buyLineStyle, fastPeriod, slowPeriod, playSound, instrumentName);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_DayTrend OBVIVAN_DayTrend(int swingSize, int ticksBack)
		{
			return indicator.OBVIVAN_DayTrend(Input, swingSize, ticksBack);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_DayTrend OBVIVAN_DayTrend(ISeries<double> input, int swingSize, int ticksBack)
		{
			return indicator.OBVIVAN_DayTrend(input, swingSize, ticksBack);
		}

		/// <summary>
		/// This signature has many positional arguments of the same types: several int opacities
		/// and sizes, and several Brush values. A reordering that still compiles would pass values
		/// to the wrong slot, so the call below must match the parameter list exactly.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Direction OBVIVAN_Direction(bool showTrendBackground, int backGroundOpacity, bool showHistogram, System.Windows.Media.Brush histogramUper, System.Windows.Media.Brush histogramDowner, System.Windows.Media.Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, System.Windows.Media.Brush histogramLiner, bool showEnergyLine, int energyLineSize, System.Windows.Media.Brush energyLiner, System.Windows.Media.Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			return indicator.OBVIVAN_Direction(Input, showTrendBackground, backGroundOpacity, showHistogram, histogramUper, histogramDowner, histogramCaution, histograqmOpacity, chopOpacity, showHistogramLine, histogramLineSize, histogramLiner, showEnergyLine, energyLineSize, energyLiner, energyLineCrossover, displyChopZone, upperZoneLevel, lowerZoneLevel, opacity, outsideOpacity);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Direction OBVIVAN_Direction(ISeries<double> input, bool showTrendBackground, int backGroundOpacity, bool showHistogram, System.Windows.Media.Brush histogramUper, System.Windows.Media.Brush histogramDowner, System.Windows.Media.Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, System.Windows.Media.Brush histogramLiner, bool showEnergyLine, int energyLineSize, System.Windows.Media.Brush energyLiner, System.Windows.Media.Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			return indicator.OBVIVAN_Direction(input, showTrendBackground, backGroundOpacity, showHistogram, histogramUper, histogramDowner, histogramCaution, histograqmOpacity, chopOpacity, showHistogramLine, histogramLineSize, histogramLiner, showEnergyLine, energyLineSize, energyLiner, energyLineCrossover, displyChopZone, upperZoneLevel, lowerZoneLevel, opacity, outsideOpacity);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_FibPredictor OBVIVAN_FibPredictor()
		{
			return indicator.OBVIVAN_FibPredictor(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_FibPredictor OBVIVAN_FibPredictor(ISeries<double> input)
		{
			return indicator.OBVIVAN_FibPredictor(input);
		}
#endif

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_FibTarget OBVIVAN_FibTarget(int swingSize, NinjaTrader.Gui.DashStyleHelper retraceLineStyle, NinjaTrader.Gui.DashStyleHelper target1LineStyle, NinjaTrader.Gui.DashStyleHelper target2LineStyle, NinjaTrader.Gui.DashStyleHelper lightRetraceLineStyle, NinjaTrader.Gui.DashStyleHelper trendLineStyle)
		{
			return indicator.OBVIVAN_FibTarget(Input, swingSize, retraceLineStyle, target1LineStyle, target2LineStyle, lightRetraceLineStyle, trendLineStyle);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_FibTarget OBVIVAN_FibTarget(ISeries<double> input, int swingSize, NinjaTrader.Gui.DashStyleHelper retraceLineStyle, NinjaTrader.Gui.DashStyleHelper target1LineStyle, NinjaTrader.Gui.DashStyleHelper target2LineStyle, NinjaTrader.Gui.DashStyleHelper lightRetraceLineStyle, NinjaTrader.Gui.DashStyleHelper trendLineStyle)
		{
			return indicator.OBVIVAN_FibTarget(input, swingSize, retraceLineStyle, target1LineStyle, target2LineStyle, lightRetraceLineStyle, trendLineStyle);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_GannFann OBVIVAN_GannFann()
		{
			return indicator.OBVIVAN_GannFann(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_GannFann OBVIVAN_GannFann(ISeries<double> input)
		{
			return indicator.OBVIVAN_GannFann(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_InterBand OBVIVAN_InterBand()
		{
			return indicator.OBVIVAN_InterBand(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_InterBand OBVIVAN_InterBand(ISeries<double> input)
		{
			return indicator.OBVIVAN_InterBand(input);
		}
#endif

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots()
		{
			return indicator.OBVIVAN_IntradayPivots(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots(ISeries<double> input)
		{
			return indicator.OBVIVAN_IntradayPivots(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_JOBV OBVIVAN_JOBV()
		{
			return indicator.OBVIVAN_JOBV(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_JOBV OBVIVAN_JOBV(ISeries<double> input)
		{
			return indicator.OBVIVAN_JOBV(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner()
		{
			return indicator.OBVIVAN_Level2Scanner(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_Level2Scanner(input);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketAnalysis OBVIVAN_MarketAnalysis()
		{
			return indicator.OBVIVAN_MarketAnalysis(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketAnalysis OBVIVAN_MarketAnalysis(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketAnalysis(input);
		}
#endif

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketOpen OBVIVAN_MarketOpen()
		{
			return indicator.OBVIVAN_MarketOpen(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketOpen OBVIVAN_MarketOpen(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketOpen(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketScanner OBVIVAN_MarketScanner()
		{
			return indicator.OBVIVAN_MarketScanner(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MarketScanner OBVIVAN_MarketScanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketScanner(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			return indicator.OBVIVAN_MomentumPanel(Input, numStdDev, period, displayNonTradeColor, dislpayBackground);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(ISeries<double> input, double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			return indicator.OBVIVAN_MomentumPanel(input, numStdDev, period, displayNonTradeColor, dislpayBackground);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MulitATR OBVIVAN_MulitATR()
		{
			return indicator.OBVIVAN_MulitATR(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MulitATR OBVIVAN_MulitATR(ISeries<double> input)
		{
			return indicator.OBVIVAN_MulitATR(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MultiSwing OBVIVAN_MultiSwing()
		{
			return indicator.OBVIVAN_MultiSwing(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_MultiSwing OBVIVAN_MultiSwing(ISeries<double> input)
		{
			return indicator.OBVIVAN_MultiSwing(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_PriceVolume OBVIVAN_PriceVolume(NinjaTrader.Gui.DashStyleHelper volumeLineStyle)
		{
			return indicator.OBVIVAN_PriceVolume(Input, volumeLineStyle);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_PriceVolume OBVIVAN_PriceVolume(ISeries<double> input, NinjaTrader.Gui.DashStyleHelper volumeLineStyle)
		{
			return indicator.OBVIVAN_PriceVolume(input, volumeLineStyle);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Square9 OBVIVAN_Square9()
		{
			return indicator.OBVIVAN_Square9(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Square9 OBVIVAN_Square9(ISeries<double> input)
		{
			return indicator.OBVIVAN_Square9(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SuperTrend OBVIVAN_SuperTrend(System.Windows.Media.Brush crossoverColor, NinjaTrader.Gui.DashStyleHelper priceLineStyle)
		{
			return indicator.OBVIVAN_SuperTrend(Input, crossoverColor, priceLineStyle);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SuperTrend OBVIVAN_SuperTrend(ISeries<double> input, System.Windows.Media.Brush crossoverColor, NinjaTrader.Gui.DashStyleHelper priceLineStyle)
		{
			return indicator.OBVIVAN_SuperTrend(input, crossoverColor, priceLineStyle);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SuperTrendPanel OBVIVAN_SuperTrendPanel(System.Windows.Media.Brush crossoverColor)
		{
			return indicator.OBVIVAN_SuperTrendPanel(Input, crossoverColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SuperTrendPanel OBVIVAN_SuperTrendPanel(ISeries<double> input, System.Windows.Media.Brush crossoverColor)
		{
			return indicator.OBVIVAN_SuperTrendPanel(input, crossoverColor);
		}
#endif

		/// <summary>
		/// The swing-hit, colour and style arguments come in groups of three, running from 100 down
		/// to 10. The forwarding call keeps each group together and in this order. Changing the
		/// order of one group would still compile but would pair a colour or style with the wrong
		/// level.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SupportResistance OBVIVAN_SupportResistance(int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, System.Windows.Media.Brush dayTradeColor100, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle10, int swingHit90, System.Windows.Media.Brush dayTradeColor90, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle9, int swingHit80, System.Windows.Media.Brush dayTradeColor80, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle8, int swingHit70, System.Windows.Media.Brush dayTradeColor70, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle7, int swingHit60, System.Windows.Media.Brush dayTradeColor60, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle6, int swingHit50, System.Windows.Media.Brush dayTradeColor50, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle5, int swingHit40, System.Windows.Media.Brush dayTradeColor40, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle4, int swingHit30, System.Windows.Media.Brush dayTradeColor30, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle3, int swingHit20, System.Windows.Media.Brush dayTradeColor20, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle2, int swingHit10, System.Windows.Media.Brush dayTradeColor10, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle1, System.Windows.Media.Brush swingTradeColor, int swingLineWidth, NinjaTrader.Gui.DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			return indicator.OBVIVAN_SupportResistance(Input, numberOfResistanceHits, numberOfSwingTradeResistanceHits, daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4, instrumentName, strength, swingHit100, dayTradeColor100, tradeStrengthStyle10, swingHit90, dayTradeColor90, tradeStrengthStyle9, swingHit80, dayTradeColor80, tradeStrengthStyle8, swingHit70, dayTradeColor70, tradeStrengthStyle7, swingHit60, dayTradeColor60, tradeStrengthStyle6, swingHit50, dayTradeColor50, tradeStrengthStyle5, swingHit40, dayTradeColor40, tradeStrengthStyle4, swingHit30, dayTradeColor30, tradeStrengthStyle3, swingHit20, dayTradeColor20, tradeStrengthStyle2, swingHit10, dayTradeColor10, tradeStrengthStyle1, swingTradeColor, swingLineWidth, level2LineStyle, lineWidth1, lineWidth2, lineWidth3);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SupportResistance OBVIVAN_SupportResistance(ISeries<double> input, int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, System.Windows.Media.Brush dayTradeColor100, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle10, int swingHit90, System.Windows.Media.Brush dayTradeColor90, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle9, int swingHit80, System.Windows.Media.Brush dayTradeColor80, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle8, int swingHit70, System.Windows.Media.Brush dayTradeColor70, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle7, int swingHit60, System.Windows.Media.Brush dayTradeColor60, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle6, int swingHit50, System.Windows.Media.Brush dayTradeColor50, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle5, int swingHit40, System.Windows.Media.Brush dayTradeColor40, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle4, int swingHit30, System.Windows.Media.Brush dayTradeColor30, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle3, int swingHit20, System.Windows.Media.Brush dayTradeColor20, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle2, int swingHit10, System.Windows.Media.Brush dayTradeColor10, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle1, System.Windows.Media.Brush swingTradeColor, int swingLineWidth, NinjaTrader.Gui.DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			return indicator.OBVIVAN_SupportResistance(input, numberOfResistanceHits, numberOfSwingTradeResistanceHits, daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4, instrumentName, strength, swingHit100, dayTradeColor100, tradeStrengthStyle10, swingHit90, dayTradeColor90, tradeStrengthStyle9, swingHit80, dayTradeColor80, tradeStrengthStyle8, swingHit70, dayTradeColor70, tradeStrengthStyle7, swingHit60, dayTradeColor60, tradeStrengthStyle6, swingHit50, dayTradeColor50, tradeStrengthStyle5, swingHit40, dayTradeColor40, tradeStrengthStyle4, swingHit30, dayTradeColor30, tradeStrengthStyle3, swingHit20, dayTradeColor20, tradeStrengthStyle2, swingHit10, dayTradeColor10, tradeStrengthStyle1, swingTradeColor, swingLineWidth, level2LineStyle, lineWidth1, lineWidth2, lineWidth3);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Swing OBVIVAN_Swing(int swingSize)
		{
			return indicator.OBVIVAN_Swing(Input, swingSize);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_Swing OBVIVAN_Swing(ISeries<double> input, int swingSize)
		{
			return indicator.OBVIVAN_Swing(input, swingSize);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SwingMarketAnalyzer OBVIVAN_SwingMarketAnalyzer(int swingSize)
		{
			return indicator.OBVIVAN_SwingMarketAnalyzer(Input, swingSize);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SwingMarketAnalyzer OBVIVAN_SwingMarketAnalyzer(ISeries<double> input, int swingSize)
		{
			return indicator.OBVIVAN_SwingMarketAnalyzer(input, swingSize);
		}
#endif

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SwingScanner OBVIVAN_SwingScanner(NinjaTrader.NinjaScript.Indicators.eSwingScannerTextPosition eTextPostion)
		{
			return indicator.OBVIVAN_SwingScanner(Input, eTextPostion);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_SwingScanner OBVIVAN_SwingScanner(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.eSwingScannerTextPosition eTextPostion)
		{
			return indicator.OBVIVAN_SwingScanner(input, eTextPostion);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TickRange OBVIVAN_TickRange(System.Windows.Media.Brush momentumColorBuy, System.Windows.Media.Brush momentumColorSell)
		{
			return indicator.OBVIVAN_TickRange(Input, momentumColorBuy, momentumColorSell);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TickRange OBVIVAN_TickRange(ISeries<double> input, System.Windows.Media.Brush momentumColorBuy, System.Windows.Media.Brush momentumColorSell)
		{
			return indicator.OBVIVAN_TickRange(input, momentumColorBuy, momentumColorSell);
		}

		/// <summary>
		/// tagName is passed through as given. Whether an empty or duplicate tag is allowed is up
		/// to the called indicator.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TimeScanner OBVIVAN_TimeScanner(string tagName, bool useChartTimeFrame, bool useFixedTime, NinjaTrader.NinjaScript.Indicators.eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			return indicator.OBVIVAN_TimeScanner(Input, tagName, useChartTimeFrame, useFixedTime, eCalvilioTimeToCheck, displayNonTradeColor, barsBack, tickFilterLow);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TimeScanner OBVIVAN_TimeScanner(ISeries<double> input, string tagName, bool useChartTimeFrame, bool useFixedTime, NinjaTrader.NinjaScript.Indicators.eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			return indicator.OBVIVAN_TimeScanner(input, tagName, useChartTimeFrame, useFixedTime, eCalvilioTimeToCheck, displayNonTradeColor, barsBack, tickFilterLow);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TimeSquare OBVIVAN_TimeSquare()
		{
			return indicator.OBVIVAN_TimeSquare(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TimeSquare OBVIVAN_TimeSquare(ISeries<double> input)
		{
			return indicator.OBVIVAN_TimeSquare(input);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TrendChanger OBVIVAN_TrendChanger(System.Windows.Media.Brush fibuUpColor, System.Windows.Media.Brush fibDownColor, int lineWidth, int lMaxLines, int period, int nStrength, NinjaTrader.NinjaScript.Indicators.eTrendChangerTimeSearch eTrendChangerTimeToCheck)
		{
			return indicator.OBVIVAN_TrendChanger(Input, fibuUpColor, fibDownColor, lineWidth, lMaxLines, period, nStrength, eTrendChangerTimeToCheck);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TrendChanger OBVIVAN_TrendChanger(ISeries<double> input, System.Windows.Media.Brush fibuUpColor, System.Windows.Media.Brush fibDownColor, int lineWidth, int lMaxLines, int period, int nStrength, NinjaTrader.NinjaScript.Indicators.eTrendChangerTimeSearch eTrendChangerTimeToCheck)
		{
			return indicator.OBVIVAN_TrendChanger(input, fibuUpColor, fibDownColor, lineWidth, lMaxLines, period, nStrength, eTrendChangerTimeToCheck);
		}

		public NinjaTrader.NinjaScript.Indicators.ABC123TrendCloud ABC123TrendCloud()
		{
			return indicator.ABC123TrendCloud(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.ABC123TrendCloud ABC123TrendCloud(ISeries<double> input)
		{
			return indicator.ABC123TrendCloud(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TrendTracker OBVIVAN_TrendTracker(int nPeriod, double dMultiplier, int nSmoothingPeriod, System.Windows.Media.Brush pVLineColor)
		{
			return indicator.OBVIVAN_TrendTracker(Input, nPeriod, dMultiplier, nSmoothingPeriod, pVLineColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_TrendTracker OBVIVAN_TrendTracker(ISeries<double> input, int nPeriod, double dMultiplier, int nSmoothingPeriod, System.Windows.Media.Brush pVLineColor)
		{
			return indicator.OBVIVAN_TrendTracker(input, nPeriod, dMultiplier, nSmoothingPeriod, pVLineColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UniRenkoPivots OBVIVAN_UniRenkoPivots()
		{
			return indicator.OBVIVAN_UniRenkoPivots(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UniRenkoPivots OBVIVAN_UniRenkoPivots(ISeries<double> input)
		{
			return indicator.OBVIVAN_UniRenkoPivots(input);
		}
#endif

		/// <summary>
		/// The trend and offset integers are forwarded with no range checks. Negative or zero
		/// values reach the helper as they are.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			return indicator.OBVIVAN_UnirenkoPriceBar(Input, openOffset, trend, rangeReversalSize, theBarNumbers, barOffSet, invertNumbers, showDPI, showTickRange, showFibonacci, rangeOpacity);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(ISeries<double> input, int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			return indicator.OBVIVAN_UnirenkoPriceBar(input, openOffset, trend, rangeReversalSize, theBarNumbers, barOffSet, invertNumbers, showDPI, showTickRange, showFibonacci, rangeOpacity);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UnirenkoTradeSignals OBVIVAN_UnirenkoTradeSignals(int openOffset, int trend, int rangeReversalSize)
		{
			return indicator.OBVIVAN_UnirenkoTradeSignals(Input, openOffset, trend, rangeReversalSize);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UnirenkoTradeSignals OBVIVAN_UnirenkoTradeSignals(ISeries<double> input, int openOffset, int trend, int rangeReversalSize)
		{
			return indicator.OBVIVAN_UnirenkoTradeSignals(input, openOffset, trend, rangeReversalSize);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UniRenkoVolumeCluster OBVIVAN_UniRenkoVolumeCluster(NinjaTrader.Gui.DashStyleHelper supportResistanceLineStyle, System.Windows.Media.Brush supportColor, System.Windows.Media.Brush resistanceColor)
		{
			return indicator.OBVIVAN_UniRenkoVolumeCluster(Input, supportResistanceLineStyle, supportColor, resistanceColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_UniRenkoVolumeCluster OBVIVAN_UniRenkoVolumeCluster(ISeries<double> input, NinjaTrader.Gui.DashStyleHelper supportResistanceLineStyle, System.Windows.Media.Brush supportColor, System.Windows.Media.Brush resistanceColor)
		{
			return indicator.OBVIVAN_UniRenkoVolumeCluster(input, supportResistanceLineStyle, supportColor, resistanceColor);
		}
#endif

		/// <summary>
		/// The int thresholds volume1 to volume5 and the double values volume11 to volume55 are
		/// separate parameters that are forwarded in the order shown. Mixing up an int and a double
		/// would still compile through the implicit int-to-double conversion.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VolumeBars OBVIVAN_VolumeBars(System.Windows.Media.Brush regularVolume, int volume1, System.Windows.Media.Brush volume1Color, int volume2, System.Windows.Media.Brush volume2Color, int volume3, System.Windows.Media.Brush volume3Color, int volume4, System.Windows.Media.Brush volume4Color, int volume5, System.Windows.Media.Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, System.Windows.Media.Brush candleWickUpColor, System.Windows.Media.Brush candleWickDownColor, System.Windows.Media.Brush volumeAlertColor)
		{
			return indicator.OBVIVAN_VolumeBars(Input, regularVolume, volume1, volume1Color, volume2, volume2Color, volume3, volume3Color, volume4, volume4Color, volume5, volume5Color, volume11, volume22, volume33, volume44, volume55, candleWickUpColor, candleWickDownColor, volumeAlertColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VolumeBars OBVIVAN_VolumeBars(ISeries<double> input, System.Windows.Media.Brush regularVolume, int volume1, System.Windows.Media.Brush volume1Color, int volume2, System.Windows.Media.Brush volume2Color, int volume3, System.Windows.Media.Brush volume3Color, int volume4, System.Windows.Media.Brush volume4Color, int volume5, System.Windows.Media.Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, System.Windows.Media.Brush candleWickUpColor, System.Windows.Media.Brush candleWickDownColor, System.Windows.Media.Brush volumeAlertColor)
		{
			return indicator.OBVIVAN_VolumeBars(input, regularVolume, volume1, volume1Color, volume2, volume2Color, volume3, volume3Color, volume4, volume4Color, volume5, volume5Color, volume11, volume22, volume33, volume44, volume55, candleWickUpColor, candleWickDownColor, volumeAlertColor);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster()
		{
			return indicator.OBVIVAN_VolumeCluster(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster(ISeries<double> input)
		{
			return indicator.OBVIVAN_VolumeCluster(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VWAP OBVIVAN_VWAP()
		{
			return indicator.OBVIVAN_VWAP(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VWAP OBVIVAN_VWAP(ISeries<double> input)
		{
			return indicator.OBVIVAN_VWAP(input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST()
		{
			return indicator.OBVIVAN_VWAP_TEST(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST(ISeries<double> input)
		{
			return indicator.OBVIVAN_VWAP_TEST(input);
		}

		public NinjaTrader.NinjaScript.Indicators.TRD TRD(int period)
		{
			return indicator.TRD(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.TRD TRD(ISeries<double> input, int period)
		{
			return indicator.TRD(input, period);
		}

		/// <summary>
		/// The standard studies that follow use the same pair pattern. Period arguments are not
		/// checked here, so a zero or negative period is rejected, or not, only by the helper
		/// indicator.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.StdDev StdDev(int period)
		{
			return indicator.StdDev(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.StdDev StdDev(ISeries<double> input, int period)
		{
			return indicator.StdDev(input, period);
		}

		/// <summary>
		/// The fast, slow and smooth arguments are positional ints of the same type. Swapping fast
		/// and slow compiles without error but produces a different MACD.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.MACD MACD(int fast, int slow, int smooth)
		{
			return indicator.MACD(Input, fast, slow, smooth);
		}

		public NinjaTrader.NinjaScript.Indicators.MACD MACD(ISeries<double> input, int fast, int slow, int smooth)
		{
			return indicator.MACD(input, fast, slow, smooth);
		}

		/// <summary>
		/// The argument order is numStdDev first, then period, the reverse of StdDev(period). The
		/// double and the int cannot be swapped without a cast, but a literal such as 2 will fit
		/// either slot.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.Bollinger Bollinger(double numStdDev, int period)
		{
			return indicator.Bollinger(Input, numStdDev, period);
		}

		public NinjaTrader.NinjaScript.Indicators.Bollinger Bollinger(ISeries<double> input, double numStdDev, int period)
		{
			return indicator.Bollinger(input, numStdDev, period);
		}

		public NinjaTrader.NinjaScript.Indicators.EMA EMA(int period)
		{
			return indicator.EMA(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.EMA EMA(ISeries<double> input, int period)
		{
			return indicator.EMA(input, period);
		}

		/// <summary>
		/// period and smooth are both ints and are forwarded in this order.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.RSI RSI(int period, int smooth)
		{
			return indicator.RSI(Input, period, smooth);
		}

		public NinjaTrader.NinjaScript.Indicators.RSI RSI(ISeries<double> input, int period, int smooth)
		{
			return indicator.RSI(input, period, smooth);
		}

		/// <summary>
		/// strength is forwarded as is. Its meaning and allowed range are set by the Swing
		/// indicator.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.Swing Swing(int strength)
		{
			return indicator.Swing(Input, strength);
		}

		public NinjaTrader.NinjaScript.Indicators.Swing Swing(ISeries<double> input, int strength)
		{
			return indicator.Swing(input, strength);
		}

		public NinjaTrader.NinjaScript.Indicators.CCI CCI(int period)
		{
			return indicator.CCI(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.CCI CCI(ISeries<double> input, int period)
		{
			return indicator.CCI(input, period);
		}

		/// <summary>
		/// The argument order is periodD, then periodK, then smooth. All three are ints, so a
		/// caller who mixes them up gets no compile error.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.Stochastics Stochastics(int periodD, int periodK, int smooth)
		{
			return indicator.Stochastics(Input, periodD, periodK, smooth);
		}

		public NinjaTrader.NinjaScript.Indicators.Stochastics Stochastics(ISeries<double> input, int periodD, int periodK, int smooth)
		{
			return indicator.Stochastics(input, periodD, periodK, smooth);
		}

		public NinjaTrader.NinjaScript.Indicators.DoubleStochastics DoubleStochastics(int period)
		{
			return indicator.DoubleStochastics(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.DoubleStochastics DoubleStochastics(ISeries<double> input, int period)
		{
			return indicator.DoubleStochastics(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.MAX MAX(int period)
		{
			return indicator.MAX(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.MAX MAX(ISeries<double> input, int period)
		{
			return indicator.MAX(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.MIN MIN(int period)
		{
			return indicator.MIN(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.MIN MIN(ISeries<double> input, int period)
		{
			return indicator.MIN(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.StochRSI StochRSI(int period)
		{
			return indicator.StochRSI(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.StochRSI StochRSI(ISeries<double> input, int period)
		{
			return indicator.StochRSI(input, period);
		}

		/// <summary>
		/// These volume-based wrappers take no parameters besides the series. When the Input form
		/// is used, the source is the strategy's primary input.
		/// </summary>
		public NinjaTrader.NinjaScript.Indicators.OBV OBV()
		{
			return indicator.OBV(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.OBV OBV(ISeries<double> input)
		{
			return indicator.OBV(input);
		}

		public NinjaTrader.NinjaScript.Indicators.VOL VOL()
		{
			return indicator.VOL(Input);
		}

		public NinjaTrader.NinjaScript.Indicators.VOL VOL(ISeries<double> input)
		{
			return indicator.VOL(input);
		}

		public NinjaTrader.NinjaScript.Indicators.SMA SMA(int period)
		{
			return indicator.SMA(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.SMA SMA(ISeries<double> input, int period)
		{
			return indicator.SMA(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.ATR ATR(int period)
		{
			return indicator.ATR(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.ATR ATR(ISeries<double> input, int period)
		{
			return indicator.ATR(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.HMA HMA(int period)
		{
			return indicator.HMA(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.HMA HMA(ISeries<double> input, int period)
		{
			return indicator.HMA(input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.WMA WMA(int period)
		{
			return indicator.WMA(Input, period);
		}

		public NinjaTrader.NinjaScript.Indicators.WMA WMA(ISeries<double> input, int period)
		{
			return indicator.WMA(input, period);
		}
	}
}
