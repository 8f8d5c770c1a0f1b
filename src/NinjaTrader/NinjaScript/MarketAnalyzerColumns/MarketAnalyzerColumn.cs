using System;
using System.ComponentModel;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.MarketAnalyzerColumns
{
	/// <summary>
	/// This column owns one private Indicator that hosts every indicator it builds. Every public
	/// method below is a shortcut to a factory on that host, and each method name matches its
	/// return type. Methods come in pairs. The first form uses this column's Input. The second
	/// takes an explicit series, so the same indicator can run on a derived series such as another
	/// indicator's output. Both forms pass their arguments through unchanged and in the same order.
	/// When adding an indicator, add both forms, put the series first, and keep the parameter order
	/// identical to the host's factory.
	/// </summary>
	public partial class MarketAnalyzerColumn : MarketAnalyzerColumnBase
	{
		/// <summary>
		/// This is assigned once in the constructor and never replaced, so every call below goes
		/// through the same host. It is null only during base construction, before the constructor
		/// body runs.
		/// </summary>
		private Indicator indicator;

		/// <summary>
		/// The host is registered in NinjaScripts at construction time, before any shortcut can be
		/// called. That registration is what gives the host a place in the column's script
		/// lifecycle.
		/// </summary>
		public MarketAnalyzerColumn()
		{
			// NinjaScripts is shared, so the add happens under its own lock. Without the lock, a
			// concurrent add or enumeration elsewhere could see the list in a half-updated state.
			lock (NinjaScripts)
				NinjaScripts.Add(indicator = new Indicator
				{
					IsDataSeriesRequired	= IsDataSeriesRequired,
					Parent					= this
				});
		}

		/// <summary>
		/// It is hidden from the property grid because it is a plumbing flag, not a user setting.
		/// </summary>
		[Browsable(false)]
		public bool IsDataSeriesRequired
		{
			get { return base.IsDataSeriesRequired; }
			set
			{
				// The base value is written first, so the column's own flag is correct even when
				// the host does not exist yet.
				base.IsDataSeriesRequired = value;
				// The setter can run before the constructor has created the host, for example from
				// base-class setup, and then indicator is null. In that case only the base flag is
				// set. The constructor then copies that value into the new host, so both still
				// agree.
				if (indicator != null)
					indicator.IsDataSeriesRequired = value;
			}
		}

		public WoodiesCCI WoodiesCCI(int chopIndicatorWidth, int neutralBars, Int32 period, Int32 periodEma, Int32 periodLinReg, Int32 periodTurbo, Int32 sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			// Input is this column's own series, read when the call is made. It is not captured at
			// construction, so a later change of Input affects only indicators created after that
			// change.
			return indicator.WoodiesCCI(Input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		/// <summary>
		/// The given series replaces Input. Nothing here checks it, so a null or unsuitable series
		/// is passed straight through to the host.
		/// </summary>
		public WoodiesCCI WoodiesCCI(ISeries<double> input, int chopIndicatorWidth, int neutralBars, Int32 period, Int32 periodEma, Int32 periodLinReg, Int32 periodTurbo, Int32 sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			return indicator.WoodiesCCI(input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		public WoodiesPivots WoodiesPivots(HLCCalculationModeWoodie priorDayHlc, int width)
		{
			return indicator.WoodiesPivots(Input, priorDayHlc, width);
		}

		public WoodiesPivots WoodiesPivots(ISeries<double> input, HLCCalculationModeWoodie priorDayHlc, int width)
		{
			return indicator.WoodiesPivots(input, priorDayHlc, width);
		}

		public WisemanAlligator WisemanAlligator(int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset)
		{
			return indicator.WisemanAlligator(Input, jawPeriod, teethPeriod, lipsPeriod, jawOffset, teethOffset, lipsOffset);
		}

		public WisemanAlligator WisemanAlligator(ISeries<double> input, int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset)
		{
			return indicator.WisemanAlligator(input, jawPeriod, teethPeriod, lipsPeriod, jawOffset, teethOffset, lipsOffset);
		}

		public WisemanAwesomeOscillator WisemanAwesomeOscillator()
		{
			return indicator.WisemanAwesomeOscillator(Input);
		}

		public WisemanAwesomeOscillator WisemanAwesomeOscillator(ISeries<double> input)
		{
			return indicator.WisemanAwesomeOscillator(input);
		}

		public WisemanFractal WisemanFractal(int strength, int triangleOffset)
		{
			return indicator.WisemanFractal(Input, strength, triangleOffset);
		}

		public WisemanFractal WisemanFractal(ISeries<double> input, int strength, int triangleOffset)
		{
			return indicator.WisemanFractal(input, strength, triangleOffset);
		}

		/// <summary>
		/// The host receives the same arguments in the same positions as this call. Any validation
		/// of deltaType, period or sizeFilter is left to the host.
		/// </summary>
		public OrderFlowCumulativeDelta OrderFlowCumulativeDelta(CumulativeDeltaType deltaType, CumulativeDeltaPeriod period, int sizeFilter)
		{
			return indicator.OrderFlowCumulativeDelta(Input, deltaType, period, sizeFilter);
		}

		public OrderFlowCumulativeDelta OrderFlowCumulativeDelta(ISeries<double> input, CumulativeDeltaType deltaType, CumulativeDeltaPeriod period, int sizeFilter)
		{
			return indicator.OrderFlowCumulativeDelta(input, deltaType, period, sizeFilter);
		}

		public OrderFlowMarketDepthMap OrderFlowMarketDepthMap(BaseVolumeRange baseRange, int maxRange, int minRange, OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine)
		{
			return indicator.OrderFlowMarketDepthMap(Input, baseRange, maxRange, minRange, opacityDistribution, depthMargin, extendLastKnown, showBidAskLine);
		}

		public OrderFlowMarketDepthMap OrderFlowMarketDepthMap(ISeries<double> input, BaseVolumeRange baseRange, int maxRange, int minRange, OpacityDistribution opacityDistribution, int depthMargin, bool extendLastKnown, bool showBidAskLine)
		{
			return indicator.OrderFlowMarketDepthMap(input, baseRange, maxRange, minRange, opacityDistribution, depthMargin, extendLastKnown, showBidAskLine);
		}

		/// <summary>
		/// tradingHoursInstance is passed through as given, with no check for null.
		/// </summary>
		public OrderFlowVWAP OrderFlowVWAP(VWAPResolution resolution, TradingHours tradingHoursInstance, VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier)
		{
			return indicator.OrderFlowVWAP(Input, resolution, tradingHoursInstance, numStandardDeviations, sD1Multiplier, sD2Multiplier, sD3Multiplier);
		}

		public OrderFlowVWAP OrderFlowVWAP(ISeries<double> input, VWAPResolution resolution, TradingHours tradingHoursInstance, VWAPStandardDeviations numStandardDeviations, double sD1Multiplier, double sD2Multiplier, double sD3Multiplier)
		{
			return indicator.OrderFlowVWAP(input, resolution, tradingHoursInstance, numStandardDeviations, sD1Multiplier, sD2Multiplier, sD3Multiplier);
		}

		public OrderFlowTradeDetector OrderFlowTradeDetector(TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues)
		{
			return indicator.OrderFlowTradeDetector(Input, baseLargeVolumeOn, minimumVolumeForMarker, maximumMarkerSize, baseMarkerSizeOn, hoverValues);
		}

		public OrderFlowTradeDetector OrderFlowTradeDetector(ISeries<double> input, TradeDetectorBaseLargeVolumeOn baseLargeVolumeOn, int minimumVolumeForMarker, int maximumMarkerSize, TradeDetectorSizeBase baseMarkerSizeOn, bool hoverValues)
		{
			return indicator.OrderFlowTradeDetector(input, baseLargeVolumeOn, minimumVolumeForMarker, maximumMarkerSize, baseMarkerSizeOn, hoverValues);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_915 OBVIVAN_915()
		{
			return indicator.OBVIVAN_915(Input);
		}

		public OBVIVAN_915 OBVIVAN_915(ISeries<double> input)
		{
			return indicator.OBVIVAN_915(input);
		}
#endif

		public OBVIVAN_BaseLine OBVIVAN_BaseLine()
		{
			return indicator.OBVIVAN_BaseLine(Input);
		}

		public OBVIVAN_BaseLine OBVIVAN_BaseLine(ISeries<double> input)
		{
			return indicator.OBVIVAN_BaseLine(input);
		}

		public OBVIVAN_BlockScanner OBVIVAN_BlockScanner()
		{
			return indicator.OBVIVAN_BlockScanner(Input);
		}

		public OBVIVAN_BlockScanner OBVIVAN_BlockScanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_BlockScanner(input);
		}

		public OBVIVAN_BounceBack OBVIVAN_BounceBack()
		{
			return indicator.OBVIVAN_BounceBack(Input);
		}

		public OBVIVAN_BounceBack OBVIVAN_BounceBack(ISeries<double> input)
		{
			return indicator.OBVIVAN_BounceBack(input);
		}

		/// <summary>
		/// instrumentName is passed through as given, with no check for null or empty.
		/// </summary>
		public OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			return indicator.OBVIVAN_BuySellActivator(Input, buyLineStyle, fastPeriod, slowPeriod, playSound, instrumentName);
		}

		public OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(ISeries<double> input, DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			return indicator.OBVIVAN_BuySellActivator(input, buyLineStyle, fastPeriod, slowPeriod, playSound, instrumentName);
		}

		public OBVIVAN_DayTrend OBVIVAN_DayTrend(int swingSize, int ticksBack)
		{
			return indicator.OBVIVAN_DayTrend(Input, swingSize, ticksBack);
		}

		public OBVIVAN_DayTrend OBVIVAN_DayTrend(ISeries<double> input, int swingSize, int ticksBack)
		{
			return indicator.OBVIVAN_DayTrend(input, swingSize, ticksBack);
		}

		/// <summary>
		/// Twenty settings are passed by position. Several neighbouring arguments share a type,
		/// such as int opacities and Brush colors, so a swapped pair would still compile. Keep the
		/// order exactly as the host's factory declares it.
		/// </summary>
		public OBVIVAN_Direction OBVIVAN_Direction(bool showTrendBackground, int backGroundOpacity, bool showHistogram, Brush histogramUper, Brush histogramDowner, Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, Brush histogramLiner, bool showEnergyLine, int energyLineSize, Brush energyLiner, Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			return indicator.OBVIVAN_Direction(Input, showTrendBackground, backGroundOpacity, showHistogram, histogramUper, histogramDowner, histogramCaution, histograqmOpacity, chopOpacity, showHistogramLine, histogramLineSize, histogramLiner, showEnergyLine, energyLineSize, energyLiner, energyLineCrossover, displyChopZone, upperZoneLevel, lowerZoneLevel, opacity, outsideOpacity);
		}

		public OBVIVAN_Direction OBVIVAN_Direction(ISeries<double> input, bool showTrendBackground, int backGroundOpacity, bool showHistogram, Brush histogramUper, Brush histogramDowner, Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, Brush histogramLiner, bool showEnergyLine, int energyLineSize, Brush energyLiner, Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			return indicator.OBVIVAN_Direction(input, showTrendBackground, backGroundOpacity, showHistogram, histogramUper, histogramDowner, histogramCaution, histograqmOpacity, chopOpacity, showHistogramLine, histogramLineSize, histogramLiner, showEnergyLine, energyLineSize, energyLiner, energyLineCrossover, displyChopZone, upperZoneLevel, lowerZoneLevel, opacity, outsideOpacity);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_FibPredictor OBVIVAN_FibPredictor()
		{
			return indicator.OBVIVAN_FibPredictor(Input);
		}

		public OBVIVAN_FibPredictor OBVIVAN_FibPredictor(ISeries<double> input)
		{
			return indicator.OBVIVAN_FibPredictor(input);
		}
#endif

		public OBVIVAN_FibTarget OBVIVAN_FibTarget(int swingSize, DashStyleHelper retraceLineStyle, DashStyleHelper target1LineStyle, DashStyleHelper target2LineStyle, DashStyleHelper lightRetraceLineStyle, DashStyleHelper trendLineStyle)
		{
			return indicator.OBVIVAN_FibTarget(Input, swingSize, retraceLineStyle, target1LineStyle, target2LineStyle, lightRetraceLineStyle, trendLineStyle);
		}

		public OBVIVAN_FibTarget OBVIVAN_FibTarget(ISeries<double> input, int swingSize, DashStyleHelper retraceLineStyle, DashStyleHelper target1LineStyle, DashStyleHelper target2LineStyle, DashStyleHelper lightRetraceLineStyle, DashStyleHelper trendLineStyle)
		{
			return indicator.OBVIVAN_FibTarget(input, swingSize, retraceLineStyle, target1LineStyle, target2LineStyle, lightRetraceLineStyle, trendLineStyle);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_GannFann OBVIVAN_GannFann()
		{
			return indicator.OBVIVAN_GannFann(Input);
		}

		public OBVIVAN_GannFann OBVIVAN_GannFann(ISeries<double> input)
		{
			return indicator.OBVIVAN_GannFann(input);
		}

		public OBVIVAN_InterBand OBVIVAN_InterBand()
		{
			return indicator.OBVIVAN_InterBand(Input);
		}

		public OBVIVAN_InterBand OBVIVAN_InterBand(ISeries<double> input)
		{
			return indicator.OBVIVAN_InterBand(input);
		}
#endif

		public OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots()
		{
			return indicator.OBVIVAN_IntradayPivots(Input);
		}

		public OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots(ISeries<double> input)
		{
			return indicator.OBVIVAN_IntradayPivots(input);
		}

		public OBVIVAN_JOBV OBVIVAN_JOBV()
		{
			return indicator.OBVIVAN_JOBV(Input);
		}

		public OBVIVAN_JOBV OBVIVAN_JOBV(ISeries<double> input)
		{
			return indicator.OBVIVAN_JOBV(input);
		}

		public OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner()
		{
			return indicator.OBVIVAN_Level2Scanner(Input);
		}

		public OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_Level2Scanner(input);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_MarketAnalysis OBVIVAN_MarketAnalysis()
		{
			return indicator.OBVIVAN_MarketAnalysis(Input);
		}

		public OBVIVAN_MarketAnalysis OBVIVAN_MarketAnalysis(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketAnalysis(input);
		}
#endif

		public OBVIVAN_MarketOpen OBVIVAN_MarketOpen()
		{
			return indicator.OBVIVAN_MarketOpen(Input);
		}

		public OBVIVAN_MarketOpen OBVIVAN_MarketOpen(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketOpen(input);
		}

		public OBVIVAN_MarketScanner OBVIVAN_MarketScanner()
		{
			return indicator.OBVIVAN_MarketScanner(Input);
		}

		public OBVIVAN_MarketScanner OBVIVAN_MarketScanner(ISeries<double> input)
		{
			return indicator.OBVIVAN_MarketScanner(input);
		}

		public OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			return indicator.OBVIVAN_MomentumPanel(Input, numStdDev, period, displayNonTradeColor, dislpayBackground);
		}

		public OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(ISeries<double> input, double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			return indicator.OBVIVAN_MomentumPanel(input, numStdDev, period, displayNonTradeColor, dislpayBackground);
		}

		public OBVIVAN_MulitATR OBVIVAN_MulitATR()
		{
			return indicator.OBVIVAN_MulitATR(Input);
		}

		public OBVIVAN_MulitATR OBVIVAN_MulitATR(ISeries<double> input)
		{
			return indicator.OBVIVAN_MulitATR(input);
		}

		public OBVIVAN_MultiSwing OBVIVAN_MultiSwing()
		{
			return indicator.OBVIVAN_MultiSwing(Input);
		}

		public OBVIVAN_MultiSwing OBVIVAN_MultiSwing(ISeries<double> input)
		{
			return indicator.OBVIVAN_MultiSwing(input);
		}

		public OBVIVAN_PriceVolume OBVIVAN_PriceVolume(DashStyleHelper volumeLineStyle)
		{
			return indicator.OBVIVAN_PriceVolume(Input, volumeLineStyle);
		}

		public OBVIVAN_PriceVolume OBVIVAN_PriceVolume(ISeries<double> input, DashStyleHelper volumeLineStyle)
		{
			return indicator.OBVIVAN_PriceVolume(input, volumeLineStyle);
		}

		public OBVIVAN_Square9 OBVIVAN_Square9()
		{
			return indicator.OBVIVAN_Square9(Input);
		}

		public OBVIVAN_Square9 OBVIVAN_Square9(ISeries<double> input)
		{
			return indicator.OBVIVAN_Square9(input);
		}

		public OBVIVAN_SuperTrend OBVIVAN_SuperTrend(Brush crossoverColor, DashStyleHelper priceLineStyle)
		{
			return indicator.OBVIVAN_SuperTrend(Input, crossoverColor, priceLineStyle);
		}

		public OBVIVAN_SuperTrend OBVIVAN_SuperTrend(ISeries<double> input, Brush crossoverColor, DashStyleHelper priceLineStyle)
		{
			return indicator.OBVIVAN_SuperTrend(input, crossoverColor, priceLineStyle);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_SuperTrendPanel OBVIVAN_SuperTrendPanel(Brush crossoverColor)
		{
			return indicator.OBVIVAN_SuperTrendPanel(Input, crossoverColor);
		}

		public OBVIVAN_SuperTrendPanel OBVIVAN_SuperTrendPanel(ISeries<double> input, Brush crossoverColor)
		{
			return indicator.OBVIVAN_SuperTrendPanel(input, crossoverColor);
		}
#endif

		/// <summary>
		/// This is the longest pass-through. The settings repeat in groups of hit count, color and
		/// style, running from 100 down to 10. Because each group has the same types, a misplaced
		/// group compiles without error, so keep the grouping and order identical to the host's
		/// factory.
		/// </summary>
		public OBVIVAN_SupportResistance OBVIVAN_SupportResistance(int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, Brush dayTradeColor100, DashStyleHelper tradeStrengthStyle10, int swingHit90, Brush dayTradeColor90, DashStyleHelper tradeStrengthStyle9, int swingHit80, Brush dayTradeColor80, DashStyleHelper tradeStrengthStyle8, int swingHit70, Brush dayTradeColor70, DashStyleHelper tradeStrengthStyle7, int swingHit60, Brush dayTradeColor60, DashStyleHelper tradeStrengthStyle6, int swingHit50, Brush dayTradeColor50, DashStyleHelper tradeStrengthStyle5, int swingHit40, Brush dayTradeColor40, DashStyleHelper tradeStrengthStyle4, int swingHit30, Brush dayTradeColor30, DashStyleHelper tradeStrengthStyle3, int swingHit20, Brush dayTradeColor20, DashStyleHelper tradeStrengthStyle2, int swingHit10, Brush dayTradeColor10, DashStyleHelper tradeStrengthStyle1, Brush swingTradeColor, int swingLineWidth, DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			return indicator.OBVIVAN_SupportResistance(Input, numberOfResistanceHits, numberOfSwingTradeResistanceHits, daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4, instrumentName, strength, swingHit100, dayTradeColor100, tradeStrengthStyle10, swingHit90, dayTradeColor90, tradeStrengthStyle9, swingHit80, dayTradeColor80, tradeStrengthStyle8, swingHit70, dayTradeColor70, tradeStrengthStyle7, swingHit60, dayTradeColor60, tradeStrengthStyle6, swingHit50, dayTradeColor50, tradeStrengthStyle5, swingHit40, dayTradeColor40, tradeStrengthStyle4, swingHit30, dayTradeColor30, tradeStrengthStyle3, swingHit20, dayTradeColor20, tradeStrengthStyle2, swingHit10, dayTradeColor10, tradeStrengthStyle1, swingTradeColor, swingLineWidth, level2LineStyle, lineWidth1, lineWidth2, lineWidth3);
		}

		public OBVIVAN_SupportResistance OBVIVAN_SupportResistance(ISeries<double> input, int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, Brush dayTradeColor100, DashStyleHelper tradeStrengthStyle10, int swingHit90, Brush dayTradeColor90, DashStyleHelper tradeStrengthStyle9, int swingHit80, Brush dayTradeColor80, DashStyleHelper tradeStrengthStyle8, int swingHit70, Brush dayTradeColor70, DashStyleHelper tradeStrengthStyle7, int swingHit60, Brush dayTradeColor60, DashStyleHelper tradeStrengthStyle6, int swingHit50, Brush dayTradeColor50, DashStyleHelper tradeStrengthStyle5, int swingHit40, Brush dayTradeColor40, DashStyleHelper tradeStrengthStyle4, int swingHit30, Brush dayTradeColor30, DashStyleHelper tradeStrengthStyle3, int swingHit20, Brush dayTradeColor20, DashStyleHelper tradeStrengthStyle2, int swingHit10, Brush dayTradeColor10, DashStyleHelper tradeStrengthStyle1, Brush swingTradeColor, int swingLineWidth, DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			return indicator.OBVIVAN_SupportResistance(input, numberOfResistanceHits, numberOfSwingTradeResistanceHits, daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4, instrumentName, strength, swingHit100, dayTradeColor100, tradeStrengthStyle10, swingHit90, dayTradeColor90, tradeStrengthStyle9, swingHit80, dayTradeColor80, tradeStrengthStyle8, swingHit70, dayTradeColor70, tradeStrengthStyle7, swingHit60, dayTradeColor60, tradeStrengthStyle6, swingHit50, dayTradeColor50, tradeStrengthStyle5, swingHit40, dayTradeColor40, tradeStrengthStyle4, swingHit30, dayTradeColor30, tradeStrengthStyle3, swingHit20, dayTradeColor20, tradeStrengthStyle2, swingHit10, dayTradeColor10, tradeStrengthStyle1, swingTradeColor, swingLineWidth, level2LineStyle, lineWidth1, lineWidth2, lineWidth3);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_Swing OBVIVAN_Swing(int swingSize)
		{
			return indicator.OBVIVAN_Swing(Input, swingSize);
		}

		public OBVIVAN_Swing OBVIVAN_Swing(ISeries<double> input, int swingSize)
		{
			return indicator.OBVIVAN_Swing(input, swingSize);
		}

		public OBVIVAN_SwingMarketAnalyzer OBVIVAN_SwingMarketAnalyzer(int swingSize)
		{
			return indicator.OBVIVAN_SwingMarketAnalyzer(Input, swingSize);
		}

		public OBVIVAN_SwingMarketAnalyzer OBVIVAN_SwingMarketAnalyzer(ISeries<double> input, int swingSize)
		{
			return indicator.OBVIVAN_SwingMarketAnalyzer(input, swingSize);
		}
#endif

		/// <summary>
		/// The parameter names are kept as the host's factory spells them, so named-argument calls
		/// match on both sides.
		/// </summary>
		public OBVIVAN_SwingScanner OBVIVAN_SwingScanner(eSwingScannerTextPosition eTextPostion)
		{
			return indicator.OBVIVAN_SwingScanner(Input, eTextPostion);
		}

		public OBVIVAN_SwingScanner OBVIVAN_SwingScanner(ISeries<double> input, eSwingScannerTextPosition eTextPostion)
		{
			return indicator.OBVIVAN_SwingScanner(input, eTextPostion);
		}

		public OBVIVAN_TickRange OBVIVAN_TickRange(Brush momentumColorBuy, Brush momentumColorSell)
		{
			return indicator.OBVIVAN_TickRange(Input, momentumColorBuy, momentumColorSell);
		}

		public OBVIVAN_TickRange OBVIVAN_TickRange(ISeries<double> input, Brush momentumColorBuy, Brush momentumColorSell)
		{
			return indicator.OBVIVAN_TickRange(input, momentumColorBuy, momentumColorSell);
		}

		/// <summary>
		/// The flags useChartTimeFrame and useFixedTime are both passed through. This code does not
		/// resolve which one wins when both are set.
		/// </summary>
		public OBVIVAN_TimeScanner OBVIVAN_TimeScanner(string tagName, bool useChartTimeFrame, bool useFixedTime, eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			return indicator.OBVIVAN_TimeScanner(Input, tagName, useChartTimeFrame, useFixedTime, eCalvilioTimeToCheck, displayNonTradeColor, barsBack, tickFilterLow);
		}

		public OBVIVAN_TimeScanner OBVIVAN_TimeScanner(ISeries<double> input, string tagName, bool useChartTimeFrame, bool useFixedTime, eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			return indicator.OBVIVAN_TimeScanner(input, tagName, useChartTimeFrame, useFixedTime, eCalvilioTimeToCheck, displayNonTradeColor, barsBack, tickFilterLow);
		}

		public OBVIVAN_TimeSquare OBVIVAN_TimeSquare()
		{
			return indicator.OBVIVAN_TimeSquare(Input);
		}

		public OBVIVAN_TimeSquare OBVIVAN_TimeSquare(ISeries<double> input)
		{
			return indicator.OBVIVAN_TimeSquare(input);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		/// <summary>
		/// The colors and counts go to the host unchanged. Nothing here enforces a range on
		/// lMaxLines, period or nStrength.
		/// </summary>
		public OBVIVAN_TrendChanger OBVIVAN_TrendChanger(Brush fibuUpColor, Brush fibDownColor, int lineWidth, int lMaxLines, int period, int nStrength, eTrendChangerTimeSearch eTrendChangerTimeToCheck)
		{
			return indicator.OBVIVAN_TrendChanger(Input, fibuUpColor, fibDownColor, lineWidth, lMaxLines, period, nStrength, eTrendChangerTimeToCheck);
		}

		public OBVIVAN_TrendChanger OBVIVAN_TrendChanger(ISeries<double> input, Brush fibuUpColor, Brush fibDownColor, int lineWidth, int lMaxLines, int period, int nStrength, eTrendChangerTimeSearch eTrendChangerTimeToCheck)
		{
			return indicator.OBVIVAN_TrendChanger(input, fibuUpColor, fibDownColor, lineWidth, lMaxLines, period, nStrength, eTrendChangerTimeToCheck);
		}

		public ABC123TrendCloud ABC123TrendCloud()
		{
			return indicator.ABC123TrendCloud(Input);
		}

		public ABC123TrendCloud ABC123TrendCloud(ISeries<double> input)
		{
			return indicator.ABC123TrendCloud(input);
		}

		public OBVIVAN_TrendTracker OBVIVAN_TrendTracker(int nPeriod, double dMultiplier, int nSmoothingPeriod, Brush pVLineColor)
		{
			return indicator.OBVIVAN_TrendTracker(Input, nPeriod, dMultiplier, nSmoothingPeriod, pVLineColor);
		}

		public OBVIVAN_TrendTracker OBVIVAN_TrendTracker(ISeries<double> input, int nPeriod, double dMultiplier, int nSmoothingPeriod, Brush pVLineColor)
		{
			return indicator.OBVIVAN_TrendTracker(input, nPeriod, dMultiplier, nSmoothingPeriod, pVLineColor);
		}

		public OBVIVAN_UniRenkoPivots OBVIVAN_UniRenkoPivots()
		{
			return indicator.OBVIVAN_UniRenkoPivots(Input);
		}

		public OBVIVAN_UniRenkoPivots OBVIVAN_UniRenkoPivots(ISeries<double> input)
		{
			return indicator.OBVIVAN_UniRenkoPivots(input);
		}
#endif

		/// <summary>
		/// openOffset, trend and rangeReversalSize are in the same order as the trade-signals
		/// shortcut, so a caller can pass identical values to both.
		/// </summary>
		public OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			return indicator.OBVIVAN_UnirenkoPriceBar(Input, openOffset, trend, rangeReversalSize, theBarNumbers, barOffSet, invertNumbers, showDPI, showTickRange, showFibonacci, rangeOpacity);
		}

		public OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(ISeries<double> input, int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			return indicator.OBVIVAN_UnirenkoPriceBar(input, openOffset, trend, rangeReversalSize, theBarNumbers, barOffSet, invertNumbers, showDPI, showTickRange, showFibonacci, rangeOpacity);
		}

#if LARGER_PROGRAM // the indicator is held by the larger program, not by this repository
		public OBVIVAN_UnirenkoTradeSignals OBVIVAN_UnirenkoTradeSignals(int openOffset, int trend, int rangeReversalSize)
		{
			return indicator.OBVIVAN_UnirenkoTradeSignals(Input, openOffset, trend, rangeReversalSize);
		}

		public OBVIVAN_UnirenkoTradeSignals OBVIVAN_UnirenkoTradeSignals(ISeries<double> input, int openOffset, int trend, int rangeReversalSize)
		{
			return indicator.OBVIVAN_UnirenkoTradeSignals(input, openOffset, trend, rangeReversalSize);
		}

		public OBVIVAN_UniRenkoVolumeCluster OBVIVAN_UniRenkoVolumeCluster(DashStyleHelper supportResistanceLineStyle, Brush supportColor, Brush resistanceColor)
		{
			return indicator.OBVIVAN_UniRenkoVolumeCluster(Input, supportResistanceLineStyle, supportColor, resistanceColor);
		}

		public OBVIVAN_UniRenkoVolumeCluster OBVIVAN_UniRenkoVolumeCluster(ISeries<double> input, DashStyleHelper supportResistanceLineStyle, Brush supportColor, Brush resistanceColor)
		{
			return indicator.OBVIVAN_UniRenkoVolumeCluster(input, supportResistanceLineStyle, supportColor, resistanceColor);
		}
#endif

		/// <summary>
		/// The int and double volume settings alternate with colors. Swapping an int for a double
		/// argument would still compile through implicit conversion, so keep the order exact.
		/// </summary>
		public OBVIVAN_VolumeBars OBVIVAN_VolumeBars(Brush regularVolume, int volume1, Brush volume1Color, int volume2, Brush volume2Color, int volume3, Brush volume3Color, int volume4, Brush volume4Color, int volume5, Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, Brush candleWickUpColor, Brush candleWickDownColor, Brush volumeAlertColor)
		{
			return indicator.OBVIVAN_VolumeBars(Input, regularVolume, volume1, volume1Color, volume2, volume2Color, volume3, volume3Color, volume4, volume4Color, volume5, volume5Color, volume11, volume22, volume33, volume44, volume55, candleWickUpColor, candleWickDownColor, volumeAlertColor);
		}

		public OBVIVAN_VolumeBars OBVIVAN_VolumeBars(ISeries<double> input, Brush regularVolume, int volume1, Brush volume1Color, int volume2, Brush volume2Color, int volume3, Brush volume3Color, int volume4, Brush volume4Color, int volume5, Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, Brush candleWickUpColor, Brush candleWickDownColor, Brush volumeAlertColor)
		{
			return indicator.OBVIVAN_VolumeBars(input, regularVolume, volume1, volume1Color, volume2, volume2Color, volume3, volume3Color, volume4, volume4Color, volume5, volume5Color, volume11, volume22, volume33, volume44, volume55, candleWickUpColor, candleWickDownColor, volumeAlertColor);
		}

		public OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster()
		{
			return indicator.OBVIVAN_VolumeCluster(Input);
		}

		public OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster(ISeries<double> input)
		{
			return indicator.OBVIVAN_VolumeCluster(input);
		}

		public OBVIVAN_VWAP OBVIVAN_VWAP()
		{
			return indicator.OBVIVAN_VWAP(Input);
		}

		public OBVIVAN_VWAP OBVIVAN_VWAP(ISeries<double> input)
		{
			return indicator.OBVIVAN_VWAP(input);
		}

		public OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST()
		{
			return indicator.OBVIVAN_VWAP_TEST(Input);
		}

		public OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST(ISeries<double> input)
		{
			return indicator.OBVIVAN_VWAP_TEST(input);
		}

		/// <summary>
		/// Plain period-based shortcuts follow the same rule. The period goes to the host
		/// untouched, and any range check on zero or negative values belongs to the host.
		/// </summary>
		public TRD TRD(int period)
		{
			return indicator.TRD(Input, period);
		}

		public TRD TRD(ISeries<double> input, int period)
		{
			return indicator.TRD(input, period);
		}

		public StdDev StdDev(int period)
		{
			return indicator.StdDev(Input, period);
		}

		public StdDev StdDev(ISeries<double> input, int period)
		{
			return indicator.StdDev(input, period);
		}

		/// <summary>
		/// The arguments run fast, slow, smooth. Passing slow and fast in the wrong order still
		/// compiles, because all three are int.
		/// </summary>
		public MACD MACD(int fast, int slow, int smooth)
		{
			return indicator.MACD(Input, fast, slow, smooth);
		}

		public MACD MACD(ISeries<double> input, int fast, int slow, int smooth)
		{
			return indicator.MACD(input, fast, slow, smooth);
		}

		/// <summary>
		/// Here numStdDev comes before period, unlike the period-first shortcuts around it.
		/// </summary>
		public Bollinger Bollinger(double numStdDev, int period)
		{
			return indicator.Bollinger(Input, numStdDev, period);
		}

		public Bollinger Bollinger(ISeries<double> input, double numStdDev, int period)
		{
			return indicator.Bollinger(input, numStdDev, period);
		}

		public EMA EMA(int period)
		{
			return indicator.EMA(Input, period);
		}

		public EMA EMA(ISeries<double> input, int period)
		{
			return indicator.EMA(input, period);
		}

		public RSI RSI(int period, int smooth)
		{
			return indicator.RSI(Input, period, smooth);
		}

		public RSI RSI(ISeries<double> input, int period, int smooth)
		{
			return indicator.RSI(input, period, smooth);
		}

		public Swing Swing(int strength)
		{
			return indicator.Swing(Input, strength);
		}

		public Swing Swing(ISeries<double> input, int strength)
		{
			return indicator.Swing(input, strength);
		}

		public CCI CCI(int period)
		{
			return indicator.CCI(Input, period);
		}

		public CCI CCI(ISeries<double> input, int period)
		{
			return indicator.CCI(input, period);
		}

		/// <summary>
		/// The argument order is periodD, then periodK, then smooth. Note that D comes before K.
		/// </summary>
		public Stochastics Stochastics(int periodD, int periodK, int smooth)
		{
			return indicator.Stochastics(Input, periodD, periodK, smooth);
		}

		public Stochastics Stochastics(ISeries<double> input, int periodD, int periodK, int smooth)
		{
			return indicator.Stochastics(input, periodD, periodK, smooth);
		}

		public DoubleStochastics DoubleStochastics(int period)
		{
			return indicator.DoubleStochastics(Input, period);
		}

		public DoubleStochastics DoubleStochastics(ISeries<double> input, int period)
		{
			return indicator.DoubleStochastics(input, period);
		}

		public MAX MAX(int period)
		{
			return indicator.MAX(Input, period);
		}

		public MAX MAX(ISeries<double> input, int period)
		{
			return indicator.MAX(input, period);
		}

		public MIN MIN(int period)
		{
			return indicator.MIN(Input, period);
		}

		public MIN MIN(ISeries<double> input, int period)
		{
			return indicator.MIN(input, period);
		}

		public StochRSI StochRSI(int period)
		{
			return indicator.StochRSI(Input, period);
		}

		public StochRSI StochRSI(ISeries<double> input, int period)
		{
			return indicator.StochRSI(input, period);
		}

		/// <summary>
		/// These take no settings, so the only difference between the two forms is the series they
		/// run on.
		/// </summary>
		public OBV OBV()
		{
			return indicator.OBV(Input);
		}

		public OBV OBV(ISeries<double> input)
		{
			return indicator.OBV(input);
		}

		public VOL VOL()
		{
			return indicator.VOL(Input);
		}

		public VOL VOL(ISeries<double> input)
		{
			return indicator.VOL(input);
		}

		public SMA SMA(int period)
		{
			return indicator.SMA(Input, period);
		}

		public SMA SMA(ISeries<double> input, int period)
		{
			return indicator.SMA(input, period);
		}

		public ATR ATR(int period)
		{
			return indicator.ATR(Input, period);
		}

		public ATR ATR(ISeries<double> input, int period)
		{
			return indicator.ATR(input, period);
		}

		public HMA HMA(int period)
		{
			return indicator.HMA(Input, period);
		}

		public HMA HMA(ISeries<double> input, int period)
		{
			return indicator.HMA(input, period);
		}

		public WMA WMA(int period)
		{
			return indicator.WMA(Input, period);
		}

		public WMA WMA(ISeries<double> input, int period)
		{
			return indicator.WMA(input, period);
		}
	}
}
