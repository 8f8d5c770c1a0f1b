/*
 * Plots a fast line and a base line as 14-bar Bollinger middle values from two added minute
 * series, the second at five times the period of the first, with one-standard-deviation bands
 * around the base line, and marks chart bars by where they sit against that band. OnStateChange
 * sets defaults and plots. In Configure it then derives the minute period from the chart, adds the
 * series, optionally writes and reads a settings CSV, and applies widths and brushes. OnBarUpdate
 * runs once per series: passes for the added series compute values into shared fields, and
 * primary-series passes copy those fields onto chart bars, so each chart bar shows what the added
 * series last produced. Primary passes also draw ellipses, stop lines, tick labels and sounds at
 * band crossings, color candles and paint the background, while every pass redraws one cloud
 * region and a band-width label. FindColor, FindDashStyleValue and FindPlotStyleValue turn the CSV
 * text back into brushes and enum values for readParameters.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using SharpDX;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 

namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Each setting lives in a private field behind a property. Brush settings pair an XmlIgnore
    /// Brush property with a hidden string property, because a Brush cannot be written to the
    /// workspace XML directly and the string form can.
    /// </summary>
    [CategoryOrder("Template", 1)]
    public class OBVIVAN_BaseLine : Indicator
    {
        #region Variables
        // Wizard generated variables
        private Brush pBackColor = Brushes.Green;
        /// <summary>
        /// Minute period of added series 1, chosen in Configure. Series 2 uses five times this
        /// value, and the spider series are added only when it is 5 or less. It stays at 1 for
        /// chart types other than day, week, month or minute.
        /// </summary>
        private int tChartTimeFrameInMinutes = 1; 
        private int tChartTimeFrameInMinutes5 = 5;
		private int nBarsInProgress = 1;
        /// <summary>
        /// Last 14-bar Bollinger middle of series 1. The primary-series pass writes it into
        /// FastLine on every chart bar until series 1 produces a new value.
        /// </summary>
        private double	dMidLine;
        private double dUpperLine;
        private double	dLowerLine;
        /// <summary>
        /// Last 14-bar Bollinger middle of series 2. It is the centre of the DEV/DEV1 band and the
        /// value copied into BaseLine on chart bars.
        /// </summary>
        private double	dMidLine1;
        /// <summary>
        /// Brush picked for FastLine on the latest series-1 pass, so the primary pass can paint
        /// chart bars with the same color.
        /// </summary>
        private Brush pBrushColor;
        /// <summary>
        /// Brush picked for BaseLine on the latest series-2 pass and reused by the primary pass in
        /// the same way as pBrushColor.
        /// </summary>
        private Brush pBrushColor1;
        // User defined variables
        // Declarations
        private bool	bUpTrend = false;
        /// <summary>
        /// Set together with bUpTrend on each series-2 pass, so exactly one of the two is true
        /// after that pass runs.
        /// </summary>
        private bool	bDownTrend = false;
        /// <summary>
        /// Running extremes kept during a series-2 trend. While up, dHigh ratchets to the highest
        /// high and dLow is pinned to the mid line; while down, the roles swap.
        /// </summary>
        private double	dHigh = 0;
        private double	dLow = 0;
        private bool	bUpRecorded = false;
        private bool	bDownRecorded = false;
        private double	dBaseLinePrice;
        private int		nTicks = 0;
        private DateTime tBaseLineTime;
        /// <summary>
        /// Both transition flags start true, so the first series-2 bar counts as a turn whichever
        /// way BaseLine moves. After that, exactly one of them is true and records the direction of
        /// the last turn.
        /// </summary>
        private bool	bLastColorDown = true;
        private bool	bLastColorUp = true;
        /// <summary>
        /// Candle color carried forward to bars that match none of the band cases. It starts
        /// transparent and is updated only when a case matches.
        /// </summary>
        private Brush	pLastColorUsed = Brushes.Transparent;
        /// <summary>
        /// Ceiling for the ellipse tag counter. The counter wraps from 201 back to 0, so tags 0
        /// through 200 are reused and a new drawing with a reused tag replaces the older one.
        /// </summary>
        private int		nMaxEllipse = 200;
        private bool	bReportWritten = false;
        private int     nRecordCount = 0;
        
        /// <summary>
        /// Spider values hold the latest Bollinger middle of the 25-, 50- and 150-minute series, so
        /// primary passes can write them onto chart bars.
        /// </summary>
        private double   dSpider1 = 0.0;
        private double   dSpider2 = 0.0;
        private double   dSpider3 = 0.0;
        /// <summary>
        /// Initial font for the stop tick labels. Configure rebuilds it with the chosen BaseLine
        /// Font Size.
        /// </summary>
        private SimpleFont myFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true };
        /// <summary>
        /// Anchor times and prices of the extension ray. They are set when BaseLine turns and
        /// reused on later series-2 bars to redraw the ray from the turn point.
        /// </summary>
        private DateTime tExtendedLineTime1;
        private DateTime tExtendedLineTime2;
        private double dExtendedLinePrice1;
        private double dExtendedLinePrice2;
        /// <summary>
        /// Suffix of the extension-ray tags. It is never changed in this class, so the up ray
        /// always uses one tag and the down ray another, and each redraw replaces the previous ray
        /// of that direction.
        /// </summary>
        private int nCountExt = 0;
        /// <summary>
        /// Latest 14-bar standard deviation of series 2, kept so primary passes can rebuild DEV and
        /// DEV1 around dMidLine1.
        /// </summary>
        private double dStdDev;
        /// <summary>
        /// Distance in ticks between the band line and the bar's far extreme, shown as a label
        /// under or over crossing bars.
        /// </summary>
        private double nTicksAre = 0;
        /// <summary>
        /// Rolling index appended to ellipse, triangle, stop-line and label tags, so each crossing
        /// gets its own drawing until the index wraps.
        /// </summary>
        private int nEllipseCount = 0;
        
        /// <summary>
        /// Part of the template CSV file name. Save and load both build the same path from it, so
        /// they must see the same value to round-trip.
        /// </summary>
        private string sReportName = "BaseLine Report";
        #endregion
        
        
        /// <summary>
        /// Handles the SetDefaults state, where defaults, plots, vendor registration and sound
        /// paths are set, and the Configure state, where series are added, the template is saved or
        /// loaded, and the current settings are pushed into the plots.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                // Text shown as the indicator description in the platform's indicator list.
                Description									= @"Enter the description for your new custom Indicator here.";
                // Registered name under which the indicator appears in the platform.
                Name										= "OBVIVAN_BaseLine";
                #region Wizard Settings
                // With OnEachTick, OnBarUpdate runs on every incoming realtime tick, so all the
                // bar-[0] tests below are re-evaluated while a bar is still forming.
                Calculate									= Calculate.OnEachTick;
                // Draws on the price panel together with the chart bars rather than in a separate
                // panel.
                IsOverlay									= true;
                DisplayInDataBox							= false;
                DrawOnPricePanel							= false;
                // Price markers for the plots appear on the right-hand price axis.
                PaintPriceMarkers							= true;
                ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
                // Calculation pauses while the chart is not the active tab.
                IsSuspendedWhileInactive					= true;
                // The plots cannot be edited in the plot dialog, so their widths, styles and
                // brushes come from this class's properties, applied in Configure.
                ArePlotsConfigurable						= false;
                #endregion
				#region Plots
				// The order of these AddPlot calls fixes the Values index behind each public
				// series: 0 FastLine, 1 BaseLine, 2–4 Spider1–3, 5 DEV, 6 DEV1. Configure and the
				// series properties depend on that order.
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, nLineWidth), PlotStyle.Line, "FastLine");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, nFastLineWidth), PlotStyle.Line, "BaseLine");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, nFastLineWidth), PlotStyle.Line, "Spider1");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, nFastLineWidth), PlotStyle.Line, "Spider2");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, nFastLineWidth), PlotStyle.Line, "Spider3");
				// The two band plots start with the standard-deviation color, style and width.
				// Configure later swaps their brush to transparent when the band is hidden.
				AddPlot(new Stroke(StandardDevColor, eStandardDevStyle, nStandardDevLineWidth), PlotStyle.Line, "DEV");
				AddPlot(new Stroke(StandardDevColor, eStandardDevStyle, nStandardDevLineWidth), PlotStyle.Line, "DEV1");
                #endregion
				// The plots do not stretch the chart's price scale, so far-off bands or spider
				// lines stay off-screen rather than compressing the bars.
				IsAutoScale = false;
                #region Algo Vendor License
                // Vendor details handed to the platform's license registration on the next call.
                // The strings are passed as they stand.
                string vendorFolderName = "GarsaLio";
                string vendorAuthorName = "LanteNia";
                string vendorEmail = "register@vendor.example";
                string vendorWebsite = "https://www.vendor.example";

                // Registers the license check with the platform during SetDefaults. The last
                // argument is null.
                VendorLicense(vendorAuthorName, vendorFolderName, vendorWebsite, vendorEmail, null);
                #endregion
                // Played on an upward base-line turn when BaseLine Transition Sound is on. It is
                // also saved to and read from the template CSV as field 24.
                BuySoundFile = Globals.InstallDir + @"\sounds\ABC123Tradersounds\BaseLine Buy Transition.wav"; // This holds the path to the Buy key sound to play.
                SellSoundFile = Globals.InstallDir + @"\sounds\ABC123Tradersounds\BaseLine Sell Transition.wav"; // This holds the path to the Sell key sound to play.
                // The two cloud sound paths are played on band crossings. They are not part of the
                // template CSV, which carries only the transition sound paths.
                BuyCloudSoundFile = Globals.InstallDir + @"\sounds\ABC123Tradersounds\BaseLine Cloud Buy Opportunity.wav"; // This holds the path to the cloud Buy sound to play.
                SellCloudSoundFile = Globals.InstallDir + @"\sounds\ABC123Tradersounds\BaseLine Cloud Sell Opportunity.wav"; // This holds the path to the cloud Sell sound to play.
			}
            else if (State == State.Configure)
			{
                #region Wizard Add Data Series
                Name                                        = "";
                // Maps the chart period to minutes for the added series. Day gives 1440, month
                // 43200 and week 10080. A minute chart gives either the chart's own value or
                // BaseLineTime, depending on Use Chart Time Frame. Any other chart type keeps the
                // initial 1.
                if (Bars.BarsPeriod.BarsPeriodType == BarsPeriodType.Day)
                    tChartTimeFrameInMinutes = 1440;
                else if (Bars.BarsPeriod.BarsPeriodType == BarsPeriodType.Month)
                    tChartTimeFrameInMinutes = 1440 * 30;
                else if (Bars.BarsPeriod.BarsPeriodType == BarsPeriodType.Week)
                    tChartTimeFrameInMinutes = 1440 * 7;
                else if (Bars.BarsPeriod.BarsPeriodType == BarsPeriodType.Minute)
                    if (bUseChartTimeFrame)
                        tChartTimeFrameInMinutes = BarsPeriod.Value;
                    else
                        tChartTimeFrameInMinutes = nBaseLineTime;
                // Becomes BarsInProgress 1 (the fast line). On a 5-minute chart using its own
                // period, this is a 5-minute series.
                AddDataSeries(BarsPeriodType.Minute, tChartTimeFrameInMinutes);
                // Becomes BarsInProgress 2 (the base line and band). From the 5-minute example
                // above, this is a 25-minute series. A day chart gives 7200 minutes.
                AddDataSeries(BarsPeriodType.Minute, tChartTimeFrameInMinutes * 5);
                // Spider series become BarsInProgress 3, 4 and 5, and only exist for periods of 5
                // minutes or less. OnBarUpdate repeats the same test before touching them.
                if (bShowSpider && tChartTimeFrameInMinutes <= 5)
                {
                    AddDataSeries(BarsPeriodType.Minute, 25);
                    AddDataSeries(BarsPeriodType.Minute, 50);
                    AddDataSeries(BarsPeriodType.Minute, 150);
                }
                #endregion
                // Saving runs before loading, so with both set the file just written is read back.
                if (bSaveTemplate)
                    SaveTemplateParameters();
                // The returned flag is ignored. If the file does not exist, every setting keeps
                // its current value.
                if (bLoadTemplate)
                    readParameters();
                // Sets the width and plot style of FastLine.
                ((Stroke)Plots[0]).Width = nLineWidth;
				Plots[0].PlotStyle = eEMAPlotStyle;


				// Sets the width of BaseLine.
				((Stroke)Plots[1]).Width = nFastLineWidth;


				((Stroke)Plots[5]).Width = nLineWidth;
				((Stroke)Plots[5]).DashStyleHelper = eStandardDevStyle;

				((Stroke)Plots[6]).Width = nStandardDevLineWidth;
				((Stroke)Plots[6]).DashStyleHelper = eStandardDevStyle;

				// When the band is hidden, only its brushes turn transparent. DEV and DEV1 are
				// still computed and still drive the ellipses, candle colors, cloud and tick
				// label.
				if (bDisplayStandardDeviation)
				{
					((Stroke)Plots[5]).Brush = pStandardDevColor;
					((Stroke)Plots[6]).Brush = pStandardDevColor;
				} else
				{
					((Stroke)Plots[5]).Brush = Brushes.Transparent;
					((Stroke)Plots[6]).Brush = Brushes.Transparent;
				}

                // Rebuilt here because the field initializer used a fixed size of 10, and the font
                // size setting is only final at this point.
                myFont = new SimpleFont("Arial", nBaseLineFontSize) { Size = nBaseLineFontSize, Bold = true };
            }
		}

		protected override void OnBarUpdate()
		{
            // Checks to ensure the indicator has enough bars to calculate.
			if (CurrentBars[1] < 5 || CurrentBars[2] < 5)
				return;
            // Sets the flag once, when the pass reaches the second-to-last bar of the current
            // series.
            if (CurrentBar == Bars.Count - 2 && bReportWritten == false)
            {
                bReportWritten = true;
            }

			// Series-1 pass. More than five bars are required so FastLine[1] exists for the slope
			// test.
			if (BarsInProgress == 1 && CurrentBars[1] > 5)
			{
				// During a BarsInProgress 1 pass, Bollinger takes series 1 as input, so this is
				// the 14-bar simple average of the series-1 closes, which is the Bollinger middle
				// band.
				FastLine[0] = Bollinger(2, 14).Middle[0];
				// Saved in a field because the primary pass cannot recompute a series-1 value
				// itself. It only copies this number.
				dMidLine = Bollinger(2, 14).Middle[0];
				// Change color of FastLine plot to UpTrendLightningColor if it is trending up.
				if (FastLine[0] > FastLine[1])
				{
					// A rise gives the up color. A flat value, such as 101.25 followed by 101.25,
					// falls to the else branch and gets the down color.
					PlotBrushes[0][0] = pUpTrendLightningColor;
					pBrushColor = pUpTrendLightningColor;
				}


				// Change color of FastLine plot to DownTrendColor if it is trending down.
				else
				{
					// The down color also covers the flat case, because the test above is strictly
					// greater-than.
					PlotBrushes[0][0] = eDownTrendBrushColor;
					pBrushColor = eDownTrendBrushColor;
				}
			}
			
            // Series-2 pass. It computes the base line, the band, the trend flags, the turn
            // markers and the background.
            if (BarsInProgress == 2 && CurrentBars[2] > 5)
            {
                if (CurrentBar == 0)
                {
                    dHigh = High[0];
                    dLow = Low[0];
                }
                // Fourteen-bar simple average of the series-2 closes. It becomes the base line and
                // the centre of the band.
                BaseLine[0] = Bollinger(2, 14).Middle[0];
                dMidLine1 = Bollinger(2, 14).Middle[0];

                // One standard deviation of the last 14 series-2 closes. DEV and DEV1 sit one
                // deviation above and below the mid line.
                dStdDev = StdDev(14)[0];
                DEV[0] = dStdDev + dMidLine1;
                DEV1[0] = -1 * dStdDev + dMidLine1;
                // A close above the mid line marks an uptrend. A close equal to it counts as a
                // downtrend.
                if (Close[0] > dMidLine1)
                {
                    bUpTrend = true;
                    bDownTrend = false;
                }
                else
                {
                    bDownTrend = true;
                    bUpTrend = false;
                }

                // During an uptrend dHigh keeps the highest high seen and dLow resets to the mid
                // line. With mid 100.00 and highs 101.00, 102.00 and 101.50, dHigh ends at 102.00.
                if (bUpTrend == true)
                {
                    if (High[0] > dHigh)
                        dHigh = High[0];
                    dLow = dMidLine1;
                }
                // Mirror of the uptrend rule. dLow keeps the lowest low and dHigh resets to the
                // mid line each bar.
                if (bDownTrend == true)
                {
                    if (Low[0] < dLow)
                        dLow = Low[0];
                    dHigh = dMidLine1;
                }

                // Compares the base line with its previous value. Only a strict rise takes the up
                // branch; a flat value is treated as down.
                if (BaseLine[0] > BaseLine[1])
                {
                    PlotBrushes[1][0] = pFastUpTrendLightningColor;
                    pBrushColor1 = pFastUpTrendLightningColor;
                    // True only on the first rising bar after a down run, or on the very first
                    // bar. This is where turn markers, the new ray and the buy sound are produced.
                    if (bLastColorDown == true)
                    {
                        bLastColorDown = false;
                        bLastColorUp = true;
                        
                        if (bShowVerticalLine)
                            Draw.VerticalLine(this, "UpLine" + CurrentBar, Time[0], pVerticalLineUpColor, eVerticalLineStyle, nBaseLineVerticalLineWidth);
                        // The first ray segment runs from the previous bar's time to the current
                        // bar at half a tick above BaseLine[0], so the extended line slopes upward
                        // past the right edge. With BaseLine 100.00 and tick 0.25, the second
                        // anchor is 100.125.
                        dExtendedLinePrice1 = BaseLine[0];
                        tExtendedLineTime1 = Time[1];
                        dExtendedLinePrice2 = BaseLine[0] + (0.5 * TickSize);
                        tExtendedLineTime2 = Time[0];
                        if (bShowLineExtension)
                            Draw.ExtendedLine(this, "ExtUp" + nCountExt, tExtendedLineTime1, dExtendedLinePrice1, tExtendedLineTime2, dExtendedLinePrice2, pVerticalLineUpColor, eExtensionLineStyle, nExtensionLineWIdth);
                        // Moves the start time to the turn bar while keeping the turn price. Later
                        // up bars then redraw the ray from here to the current base line.
                        tExtendedLineTime1 = Time[0];

                        // Plays once per turn, because the flags above flip on the first matching
                        // pass.
                        if (bPlayReentrySound)
                            PlaySound(BuySoundFile);
                    }
                    else
                    {
                        // On each later rising bar, the ray is redrawn under the same tag from the
                        // turn anchor through the current BaseLine value, so its slope follows the
                        // base line since the turn.
                        if (bShowLineExtension)
                            Draw.ExtendedLine(this, "ExtUp" + nCountExt, tExtendedLineTime1, dExtendedLinePrice1, Time[0], BaseLine[0], pVerticalLineUpColor, eExtensionLineStyle, nExtensionLineWIdth);
                    }
                }
                else
                {
                    PlotBrushes[1][0] = eFastDownTrendBrushColor;
                    pBrushColor1 = eFastDownTrendBrushColor;
                    // True only on the first non-rising bar after an up run, or on the first bar.
                    // This triggers the sell-side markers, the new ray and the sound.
                    if (bLastColorUp == true)
                    {
                        bLastColorDown = true;
                        bLastColorUp = false;

                        if (bShowVerticalLine)
                            Draw.VerticalLine(this, "UpLine" + CurrentBar, Time[0], pVerticalLineDownColor, eVerticalLineStyle, nBaseLineVerticalLineWidth);
                        dExtendedLinePrice1 = BaseLine[0];
                        tExtendedLineTime1 = Time[1];
                        // Mirror of the up case. The second anchor sits half a tick under the base
                        // line, so the ray slopes downward. With BaseLine 100.00 and tick 0.25, it
                        // is 99.875.
                        dExtendedLinePrice2 = BaseLine[0] + (-.5 * TickSize);
                        tExtendedLineTime2 = Time[0];
                        if (bShowLineExtension)
                            Draw.ExtendedLine(this, "ExtDown" + nCountExt, tExtendedLineTime1, dExtendedLinePrice1, tExtendedLineTime2, dExtendedLinePrice2, pVerticalLineDownColor, eExtensionLineStyle, nExtensionLineWIdth);
                        // As with the up ray, later down bars redraw from the turn price at this
                        // bar's time.
                        tExtendedLineTime1 = Time[0];

                        if (bPlayReentrySound)
                            PlaySound(SellSoundFile);
                    }
                    else
                    {
                        // Redraws the down ray under its fixed tag through the current base line
                        // value.
                        if (bShowLineExtension)
                            Draw.ExtendedLine(this, "ExtDown" + nCountExt, tExtendedLineTime1, dExtendedLinePrice1, Time[0], BaseLine[0], pVerticalLineDownColor, eExtensionLineStyle, nExtensionLineWIdth);
                    }
                }
                // During this pass, Close is the series-2 close. The primary pass below repeats
                // the choice using the chart close.
                if (Close[0] > BaseLine[0])
                    pBackColor = pUptrendBackgroundColor;
                else
                    pBackColor = pDowntrendBackgroundColor;
                if (bShowTrendBackground)
                    BackBrush = pBackColor;
                else
                    BackBrush = Brushes.Transparent;
                // The preset brushes are frozen and cannot take a new opacity, so a clone is made,
                // adjusted, then frozen again before it is assigned. The double cast matters: an
                // opacity of 10 gives 0.1, whereas integer division would give 0.
                Brush cBackBrush = BackBrush.Clone();
                cBackBrush.Opacity = (double)nBackGroundOpacity / 100;
                cBackBrush.Freeze();
                BackBrush = cBackBrush;
            }
            // Primary pass for the fast line. It copies the latest series-1 value and color onto
            // the chart bar, so on a 1-minute chart with a 5-minute series, five chart bars in a
            // row carry the same value.
            if (CurrentBars[1] > 1 && BarsInProgress == 0)
            {
				FastLine[0] = dMidLine;    //Synchronize with the chart time frame
				PlotBrushes[0][0] = pBrushColor;
                // When the band is not displayed, DEV and DEV1 are not rewritten on chart bars
                // here.
                if (bDisplayStandardDeviation == true)
                {
                    DEV[0] = dStdDev + dMidLine1;
                    DEV1[0] = -1 * dStdDev + dMidLine1;
                }
            }
            if (CurrentBars[2] > 1 && BarsInProgress == 0)
            {
                // Copies the latest series-2 base line and color. On a 1-minute chart with a
                // 5-minute base series, the line steps only when series 2 updates.
                BaseLine[0] = dMidLine1;    //Synchronize with the chart time frame
                PlotBrushes[1][0] = pBrushColor1;
                // Background here uses the chart bar's close against the copied base line, so on
                // chart bars it overrides the series-2 pass's choice.
                if (Close[0] > BaseLine[0])
                    pBackColor = pUptrendBackgroundColor;
                else
                    pBackColor = pDowntrendBackgroundColor;
                if (bShowTrendBackground)
                    BackBrush = pBackColor;
                else
                    BackBrush = Brushes.Transparent;
                // Same clone, set opacity and freeze sequence as in the series-2 pass, applied to
                // the chart-bar background.
                Brush cBackBrush = BackBrush.Clone();
                cBackBrush.Opacity = (double)nBackGroundOpacity / 100;
                cBackBrush.Freeze();
                BackBrush = cBackBrush;
                
                // Rewrites the spider plots on every chart bar with the last values from series 3
                // to 5, under the same condition that added those series.
                if (bShowSpider && tChartTimeFrameInMinutes <= 5)
                {
                    Spider1[0] = dSpider1;
                    Spider2[0] = dSpider2;
                    Spider3[0] = dSpider3;
                }
            }

            // Upper-band ellipse block. It runs on primary passes only when Display Ellipse is on,
            // so the cloud sounds in this block also require that setting.
            if (CurrentBars[1] > 1 && BarsInProgress == 0 && bDisplayEllipse)
            {
                // Bullish bar that opens below DEV and closes above it. With DEV 101.00, open
                // 100.50 and close 101.25, the test passes.
                if (Close[0] > DEV[0] && Open[0] < DEV[0] && Open[0] < Close[0])
                {
                    // Ticks from the bar's low up to DEV. With DEV 101.00, low 100.25 and tick
                    // 0.25, this gives 3.
                    nTicksAre = (DEV[0] - Low[0]) / TickSize;
                    // The ellipse spans from one bar back to one bar ahead (barsAgo -1) and covers
                    // DEV plus or minus nEllipseTicks ticks. Four ticks of 0.25 give 100.00 to
                    // 102.00 around DEV 101.00.
                    Draw.Ellipse(this, "BasCirc" + nEllipseCount, 1, DEV[0] - (nEllipseTicks * TickSize), -1, DEV[0] + (nEllipseTicks * TickSize), pEllipseColor);
                    if (bDisplayStop)
                    {
                        // Horizontal stop line from the current bar to five bars ahead,
                        // nBaseLineTickOffset ticks under the low. With low 100.25, offset 3 and
                        // tick 0.25, it sits at 99.50.
                        Draw.Line(this, "StopBaseLine" + nEllipseCount, false, 0, Low[0] - (nBaseLineTickOffset * TickSize), -5, Low[0] - (nBaseLineTickOffset * TickSize), pBaseLineStopColor, eBaseLineStyle, nBaseLineStopWidth);
                        // The int cast drops the fraction, so 3.6 ticks is shown as 3. The label
                        // sits on the previous bar, one tick above the low.
                        Draw.Text(this, "StopTicksFromLine" + nEllipseCount, false, ((int)nTicksAre).ToString(), 1, Low[0] + 1 * TickSize, 0, pBaseLineFontColor, myFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                    }
                }

                // Bullish retrace: the bar opens above DEV, dips below it and closes above it. Its
                // open test excludes the crossing case above, so at most one of the two draws on a
                // pass.
                if (Open[0] > DEV[0] && Low[0] < DEV[0] && Close[0] > DEV[0] && Open[0] < Close[0] && bDisplayRetraceEllipse)
                {
                    // Same tick distance as the crossing case, measured from the low up to DEV.
                    nTicksAre = (DEV[0] - Low[0]) / TickSize;
                    Draw.Ellipse(this, "BasCirc" + nEllipseCount, 1, DEV[0] - (nEllipseTicks * TickSize), -1, DEV[0] + (nEllipseTicks * TickSize), pEllipseRetraceColor);
                    // An extra up-triangle one tick under the low marks a retrace, which the
                    // crossing case does not draw.
                    Draw.TriangleUp(this, "TriAUp" + nEllipseCount, false, 0, Low[0] - 1 * TickSize, pEllipseRetraceColor);
                    if (bDisplayStop)
                    {
                        // Same stop line and label layout as the crossing case, under this pass's
                        // tag index.
                        Draw.Line(this, "StopBaseLine" + nEllipseCount, false, 0, Low[0] - (nBaseLineTickOffset * TickSize), -5, Low[0] - (nBaseLineTickOffset * TickSize), pBaseLineStopColor, eBaseLineStyle, nBaseLineStopWidth);
                        Draw.Text(this, "StopTicksFromLine" + nEllipseCount, false, ((int)nTicksAre).ToString(), 1, Low[0] + 1 * TickSize, 0, pBaseLineFontColor, myFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                    }
                }
                // In this block the index advances on every pass, whether or not anything was
                // drawn. With OnEachTick, a bar that keeps matching on later ticks is therefore
                // drawn again under new tags.
                nEllipseCount += 1;
                // Wraps after 200: when the count reaches 201 it resets to 0, so tags 0 to 200 are
                // reused.
                if (nEllipseCount > nMaxEllipse) nEllipseCount = 0;
                // Repeats the crossing test independently of the drawing, so the buy cloud sound
                // plays whenever the upper crossing condition holds on a primary pass.
                if (Close[0] > DEV[0] && Open[0] < DEV[0] && Open[0] < Close[0] && bPlayEllipseSound)
                    PlaySound(BuyCloudSoundFile);
            }
            // Lower-band ellipse block, mirroring the upper one around DEV1.
            if (CurrentBars[1] > 1 && BarsInProgress == 0 && bDisplayEllipse)
            {
                // Bearish bar that opens above DEV1 and closes below it. With DEV1 99.00, open
                // 99.50 and close 98.75, the test passes.
                if (Close[0] < DEV1[0] && Open[0] > DEV1[0] && Open[0] > Close[0])
                {
                    // Ticks from DEV1 up to the bar's high. With high 99.75, DEV1 99.00 and tick
                    // 0.25, this gives 3.
                    nTicksAre = (High[0] - DEV1[0]) / TickSize;
                    Draw.Ellipse(this, "BasCirc" + nEllipseCount, 1, DEV1[0] - (nEllipseTicks * TickSize), -1, DEV1[0] + (nEllipseTicks * TickSize), pEllipseColor);
                    if (bDisplayStop)
                    {
                        // Stop line nBaseLineTickOffset ticks above the high, running five bars
                        // ahead.
                        Draw.Line(this, "StopBaseLine" + nEllipseCount, false, 0, High[0] + (nBaseLineTickOffset * TickSize), -5, High[0] + (nBaseLineTickOffset * TickSize), pBaseLineStopColor, eBaseLineStyle, nBaseLineStopWidth);
                        // Label on the previous bar, one tick under the high, showing the
                        // truncated tick count.
                        Draw.Text(this, "StopTicksFromLine" + nEllipseCount, false, ((int)nTicksAre).ToString(), 1, High[0] - 1 * TickSize, 0, pBaseLineFontColor, myFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                    }
                    // In this block the index advances only after a drawing is made, unlike the
                    // upper block.
                    nEllipseCount += 1;
                    if (nEllipseCount > nMaxEllipse) nEllipseCount = 0;
                }
                // Bearish retrace: the bar opens below DEV1, reaches above it and closes below it.
                // Its open test excludes the crossing case above.
                if (Open[0] < DEV1[0] && High[0] > DEV1[0] && Close[0] < DEV1[0] && Open[0] > Close[0] && bDisplayRetraceEllipse)
                {
                    nTicksAre = (High[0] - DEV1[0]) / TickSize;
                    Draw.Ellipse(this, "BasCirc" + nEllipseCount, 1, DEV1[0] - (nEllipseTicks * TickSize), -1, DEV1[0] + (nEllipseTicks * TickSize), pEllipseRetraceColor);
                    // A down-triangle one tick above the high marks a bearish retrace.
                    Draw.TriangleDown(this, "TriADown" + nEllipseCount, false, 0, High[0] + 1 * TickSize, pEllipseRetraceColor);
                    if (bDisplayStop)
                    {
                        Draw.Line(this, "StopBaseLine" + nEllipseCount, false, 0, High[0] + (nBaseLineTickOffset * TickSize), -5, High[0] + (nBaseLineTickOffset * TickSize), pBaseLineStopColor, eBaseLineStyle, nBaseLineStopWidth);
                        Draw.Text(this, "StopTicksFromLine" + nEllipseCount, false, ((int)nTicksAre).ToString(), 1, High[0] - 1 * TickSize, 0, pBaseLineFontColor, myFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                    }
                    nEllipseCount += 1;
                    if (nEllipseCount > nMaxEllipse) nEllipseCount = 0;
                }
                // Plays the sell cloud sound on the same crossing test, regardless of Display
                // Retrace Ellipse.
                if (Close[0] < DEV1[0] && Open[0] > DEV1[0] && Open[0] > Close[0] && bPlayEllipseSound)
                    PlaySound(SellCloudSoundFile);
            }
            // Candle coloring runs only when the band is displayed. The cases are checked in order
            // and the first match wins.
            if (CurrentBars[1] > 1 && BarsInProgress == 0 && bDisplayStandardDeviation)
            {

                // The whole bar is above the band. With DEV 101.00 and low 101.25, the bar gets
                // the above color.
                if (Low[0] > DEV[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pAboveColorBar;
                    if (bFillCandleBars)
                        BarBrush = pAboveColorBar;
                    pLastColorUsed = pAboveColorBar;
                }
                else if (High[0] < DEV1[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pBelowColorBar;
                    if (bFillCandleBars)
                        BarBrush = pBelowColorBar;
                    pLastColorUsed = pBelowColorBar;
                }
                else if (High[0] <= DEV[0] && DEV1[0] <= Low[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pInCloudColor;
                    if (bFillCandleBars)
                        BarBrush = pInCloudColor;
                    pLastColorUsed = pInCloudColor;
                }
                else if (Open[0] < DEV1[0] && High[0] > DEV1[0] && Close[0] < DEV1[0] && Open[0] > Close[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCrossoverTouchBar;
                    if (bFillCandleBars)
                        BarBrush = pCrossoverTouchBar;
                    pLastColorUsed = pCrossoverTouchBar;
                }
                else if (Close[0] < DEV1[0] && Open[0] > DEV1[0] && Open[0] > Close[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCrossoverTouchBar;
                    if (bFillCandleBars)
                        BarBrush = pCrossoverTouchBar;
                    pLastColorUsed = pCrossoverTouchBar;
                }
                else if (Open[0] > DEV[0] && Low[0] < DEV[0] && Close[0] > DEV[0] && Open[0] < Close[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCrossoverTouchBar;
                    if (bFillCandleBars)
                        BarBrush = pCrossoverTouchBar;
                    pLastColorUsed = pCrossoverTouchBar;
                }
                else if (Close[0] > DEV[0] && Open[0] < DEV[0] && Open[0] < Close[0])
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCrossoverTouchBar;
                    if (bFillCandleBars)
                        BarBrush = pCrossoverTouchBar;
                    pLastColorUsed = pCrossoverTouchBar;
                }
                else
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pLastColorUsed;
                    if (bFillCandleBars)
                        BarBrush = pLastColorUsed;
                }
            }
            // The region runs from the current bar back over the whole history under one fixed
            // tag, so each pass replaces the single cloud. This happens on every pass, not only
            // primary ones.
            if (bDisplayBaseLineCloud)
            {
                Draw.Region(this, "BaseLineRegion", 0, CurrentBar, DEV, DEV1, eBaseLineCloudColor, eBaseLineCloudColor, nCloudOpacity, 0);
            }


            // Band width in ticks. For example, DEV 101.00, DEV1 99.00 and a 0.25 tick give 8.
            // Convert.ToInt32 rounds to the nearest value.
            double tDiff = (DEV[0] - DEV1[0]) / TickSize;
            // Fixed tag, so the bottom-left label always shows the latest value. It is also
            // refreshed on every pass for every series.
            Draw.TextFixed(this, "tickspread", Convert.ToInt32(tDiff).ToString(), TextPosition.BottomLeft);
            
            // Spider passes for series 3, 4 and 5. The same guard as in Configure ensures those
            // series exist before their indexes are handled.
            if (bShowSpider && tChartTimeFrameInMinutes <= 5)
            {
                if (BarsInProgress == 3)
                {
                    // During a BarsInProgress 3 pass, this is the 14-bar average of the 25-minute
                    // closes. It is saved so primary passes can copy it onto chart bars.
                    dSpider1 = Bollinger(2, 14).Middle[0];
                    Spider1[0] = dSpider1;
                }
                if (BarsInProgress == 4)
                {
                    // Fourteen-bar average of the 50-minute series, kept for the primary-pass
                    // copy.
                    dSpider2 = Bollinger(2, 14).Middle[0];
                    Spider2[0] = dSpider2;
                }
                if (BarsInProgress == 5)
                {
                    // Fourteen-bar average of the 150-minute series, kept for the primary-pass
                    // copy.
                    dSpider3 = Bollinger(2, 14).Middle[0];
                    Spider3[0] = dSpider3;
                }
            }
        }
        /// <summary>
        /// Holder for one base-line record. It has public fields that are set once by the
        /// constructor and has no behavior of its own.
        /// </summary>
        public class BaseLineInfo
        {
            public double BaseLinePrice;
            public DateTime Time;
            public int Ticks;
            public int ChartTimeFrame;
            public String InstrumentName;
            public String TrendName;
            /// <summary>
            /// Copies each argument into its field. The pivot time argument is stored as Time.
            /// </summary>
            public BaseLineInfo(double dBaseLinePrice, DateTime tPivotTime, int nTicks, int nChartTimeFrame, String sInstrumentName, String sTrend)
            {
                this.BaseLinePrice = dBaseLinePrice;
                this.Time = tPivotTime;
                this.Ticks = nTicks;
                this.ChartTimeFrame = nChartTimeFrame;
                this.InstrumentName = sInstrumentName;
                this.TrendName = sTrend;
            }
        }
        /// <summary>
        /// Writes the current settings as a single comma-separated line with no header. It holds 26
        /// values in the index order that readParameters expects. Brushes are written with their
        /// ToString form, which FindColor matches on when the file is read back.
        /// </summary>
        public void SaveTemplateParameters()
        {
            // writing the template file
            string sFilerFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");

            // Directory.Exists() checks if the directory for the csv file exists, if not it creates it.
            if (!Directory.Exists(sFilerFolder))
            {
                // Creates the folder under the user's Documents folder before the writer opens the
                // file, which needs the folder to exist.
                Directory.CreateDirectory(sFilerFolder);
            }
            string strText = "";
            // The file name is the report name plus a fixed suffix. Opening a StreamWriter on a
            // path replaces any existing file, so only the last save is kept.
            StreamWriter o = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BaseLine.csv"));

            // writes indicator properties - input values to the CSV file
            strText = eDownTrendBrushColor + "," // 0
                + pUpTrendLightningColor + "," // 1
                + nLineWidth + "," // 2
                + eEMAPlotStyle + "," // 3
                + eFastDownTrendBrushColor + "," // 4
                + pFastUpTrendLightningColor + "," // 5
                + nFastLineWidth + "," // 6
                + bShowTrendBackground + "," // 7
                + pUptrendBackgroundColor + "," // 8
                + pDowntrendBackgroundColor + "," // 9
                + nBackGroundOpacity + "," // 10
                + bShowLineExtension + "," // 11
                + eExtensionLineStyle + "," // 12
                + nExtensionLineWIdth + "," // 13
                + bShowVerticalLine + "," // 14
                + pVerticalLineUpColor + "," // 15
                + pVerticalLineDownColor + "," // 16
                + eVerticalLineStyle + "," // 17
                + nBaseLineVerticalLineWidth + "," // 18
                + bPlayReentrySound + "," // 19
                + bDisplayStandardDeviation + "," // 20
                + pStandardDevColor + "," // 21
                + eStandardDevStyle + "," // 22
                + nStandardDevLineWidth + "," // 23
                + BuySoundFile + "," // 24
                + SellSoundFile;// 25
            // A comma inside either sound path would split it into extra fields when the line is
            // read back.
            o.WriteLine(strText);
            // Closing flushes the line to disk. readParameters may read the file straight after
            // this in the same Configure call.
            o.Close();
        }
        /// <summary>
        /// Returns false without changing anything when the file is missing. Otherwise it reads
        /// only the first line and assigns its fields by position. int.Parse and bool.Parse throw
        /// on malformed text, and an empty file gives a null line that fails at the split.
        /// </summary>
        public bool readParameters()
        {
            char[] delimeter = new char[] { ',' };
            string[] strValues;
            string sFilerFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BaseLine.csv");

            if (File.Exists(sFilerFolder))
            {
                StreamReader o = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BaseLine.csv"));
                // read parameters from csv file
                // Scalp Indicator Parameters
                string strText = o.ReadLine();
                // RemoveEmptyEntries drops empty fields. An empty value shifts every later field
                // down one index, and the last index then falls outside the array.
                strValues = strText.Split(delimeter, StringSplitOptions.RemoveEmptyEntries);
                // Indexes 0 to 25 mirror the write order in SaveTemplateParameters, so the two
                // lists must change together.
                eDownTrendBrushColor = FindColor(strValues[0]);
                pUpTrendLightningColor = FindColor(strValues[1]);
                // Widths and the opacity are parsed without the Math.Max clamps that the property
                // setters apply.
                nLineWidth = int.Parse(strValues[2]);
                eEMAPlotStyle = FindPlotStyleValue(strValues[3]);
                eFastDownTrendBrushColor = FindColor(strValues[4]);
                pFastUpTrendLightningColor = FindColor(strValues[5]);
                nFastLineWidth = int.Parse(strValues[6]);
                bShowTrendBackground = bool.Parse(strValues[7]);
                pUptrendBackgroundColor = FindColor(strValues[8]);
                pDowntrendBackgroundColor = FindColor(strValues[9]);
                nBackGroundOpacity = int.Parse(strValues[10]);
                bShowLineExtension = bool.Parse(strValues[11]);
                eExtensionLineStyle = FindDashStyleValue(strValues[12]);
                nExtensionLineWIdth = int.Parse(strValues[13]);
                bShowVerticalLine = bool.Parse(strValues[14]);
                pVerticalLineUpColor = FindColor(strValues[15]);
                pVerticalLineDownColor = FindColor(strValues[16]);
                eVerticalLineStyle = FindDashStyleValue(strValues[17]);
                nBaseLineVerticalLineWidth = int.Parse(strValues[18]);
                bPlayReentrySound = bool.Parse(strValues[19]);
                bDisplayStandardDeviation = bool.Parse(strValues[20]);
                pStandardDevColor = FindColor(strValues[21]);
                eStandardDevStyle = FindDashStyleValue(strValues[22]);
                nStandardDevLineWidth = int.Parse(strValues[23]);
                // Sound paths are taken as written, with no check that the files exist.
                BuySoundFile = strValues[24];
                SellSoundFile = strValues[25];
                o.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-sensitive exact match on enum names, as written by the CSV save. Any other text,
        /// including unknown styles, falls back to Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper resDash = DashStyleHelper.Solid;
            if (sEnumType == "Solid") resDash = DashStyleHelper.Solid;
            if (sEnumType == "Dash") resDash = DashStyleHelper.Dash;
            if (sEnumType == "DashDotDot") resDash = DashStyleHelper.DashDotDot;
            if (sEnumType == "Dot") resDash = DashStyleHelper.Dot;
            if (sEnumType == "DashDot") resDash = DashStyleHelper.DashDot;
            return resDash;
        }
        /// <summary>
        /// Same approach for plot styles. Unmatched text falls back to Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle resPlotStyle = PlotStyle.Line;
            if (sEnumType == "Line") resPlotStyle = PlotStyle.Line;
            if (sEnumType == "Bar") resPlotStyle = PlotStyle.Bar;
            if (sEnumType == "Block") resPlotStyle = PlotStyle.Block;
            if (sEnumType == "Cross") resPlotStyle = PlotStyle.Cross;
            if (sEnumType == "Dot") resPlotStyle = PlotStyle.Dot;
            if (sEnumType == "Hash") resPlotStyle = PlotStyle.Hash;
            if (sEnumType == "HLine") resPlotStyle = PlotStyle.HLine;
            if (sEnumType == "Square") resPlotStyle = PlotStyle.Square;
            if (sEnumType == "TriangleDown") resPlotStyle = PlotStyle.TriangleDown;
            if (sEnumType == "TriangleLeft") resPlotStyle = PlotStyle.TriangleLeft;
            if (sEnumType == "TriangleRight") resPlotStyle = PlotStyle.TriangleRight;
            if (sEnumType == "TriangleUp") resPlotStyle = PlotStyle.TriangleUp;
            return resPlotStyle;
        }
        /// <summary>
        /// Matches the ARGB hex text written for a solid brush against the named brushes. Text
        /// matching no entry, such as a custom color or lowercase hex, returns Green. All the tests
        /// run, so when two names share a string, the later one wins: Cyan rather than Aqua, and
        /// Magenta rather than Fuchsia.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush resBrushColor = Brushes.Green;
            if (sColor == "#FFF0F8FF") resBrushColor = Brushes.AliceBlue;
            if (sColor == "#FFFAEBD7") resBrushColor = Brushes.AntiqueWhite;
            if (sColor == "#FF00FFFF") resBrushColor = Brushes.Aqua;
            if (sColor == "#FF7FFFD4") resBrushColor = Brushes.Aquamarine;
            if (sColor == "#FFF0FFFF") resBrushColor = Brushes.Azure;
            if (sColor == "#FFF5F5DC") resBrushColor = Brushes.Beige;
            if (sColor == "#FFFFE4C4") resBrushColor = Brushes.Bisque;
            if (sColor == "#FF000000") resBrushColor = Brushes.Black;
            if (sColor == "#FFFFEBCD") resBrushColor = Brushes.BlanchedAlmond;
            if (sColor == "#FF0000FF") resBrushColor = Brushes.Blue;
            if (sColor == "#FF8A2BE2") resBrushColor = Brushes.BlueViolet;
            if (sColor == "#FFA52A2A") resBrushColor = Brushes.Brown;
            if (sColor == "#FFDEB887") resBrushColor = Brushes.BurlyWood;
            if (sColor == "#FF5F9EA0") resBrushColor = Brushes.CadetBlue;
            if (sColor == "#FF7FFF00") resBrushColor = Brushes.Chartreuse;
            if (sColor == "#FFD2691E") resBrushColor = Brushes.Chocolate;
            if (sColor == "#FFFF7F50") resBrushColor = Brushes.Coral;
            if (sColor == "#FF6495ED") resBrushColor = Brushes.CornflowerBlue;
            if (sColor == "#FFFFF8DC") resBrushColor = Brushes.Cornsilk;
            if (sColor == "#FFDC143C") resBrushColor = Brushes.Crimson;
            if (sColor == "#FF00FFFF") resBrushColor = Brushes.Cyan;
            if (sColor == "#FF00008B") resBrushColor = Brushes.DarkBlue;
            if (sColor == "#FF008B8B") resBrushColor = Brushes.DarkCyan;
            if (sColor == "#FFB8860B") resBrushColor = Brushes.DarkGoldenrod;
            if (sColor == "#FFA9A9A9") resBrushColor = Brushes.DarkGray;
            if (sColor == "#FF006400") resBrushColor = Brushes.DarkGreen;
            if (sColor == "#FFBDB76B") resBrushColor = Brushes.DarkKhaki;
            if (sColor == "#FF8B008B") resBrushColor = Brushes.DarkMagenta;
            if (sColor == "#FF556B2F") resBrushColor = Brushes.DarkOliveGreen;
            if (sColor == "#FFFF8C00") resBrushColor = Brushes.DarkOrange;
            if (sColor == "#FF9932CC") resBrushColor = Brushes.DarkOrchid;
            if (sColor == "#FF8B0000") resBrushColor = Brushes.DarkRed;
            if (sColor == "#FFE9967A") resBrushColor = Brushes.DarkSalmon;
            if (sColor == "#FF8FBC8F") resBrushColor = Brushes.DarkSeaGreen;
            if (sColor == "#FF483D8B") resBrushColor = Brushes.DarkSlateBlue;
            if (sColor == "#FF2F4F4F") resBrushColor = Brushes.DarkSlateGray;
            if (sColor == "#FF00CED1") resBrushColor = Brushes.DarkTurquoise;
            if (sColor == "#FF9400D3") resBrushColor = Brushes.DarkViolet;
            if (sColor == "#FFFF1493") resBrushColor = Brushes.DeepPink;
            if (sColor == "#FF00BFFF") resBrushColor = Brushes.DeepSkyBlue;
            if (sColor == "#FF696969") resBrushColor = Brushes.DimGray;
            if (sColor == "#FF1E90FF") resBrushColor = Brushes.DodgerBlue;
            if (sColor == "#FFB22222") resBrushColor = Brushes.Firebrick;
            if (sColor == "#FFFFFAF0") resBrushColor = Brushes.FloralWhite;
            if (sColor == "#FF228B22") resBrushColor = Brushes.ForestGreen;
            if (sColor == "#FFFF00FF") resBrushColor = Brushes.Fuchsia;
            if (sColor == "#FFDCDCDC") resBrushColor = Brushes.Gainsboro;
            if (sColor == "#FFF8F8FF") resBrushColor = Brushes.GhostWhite;
            if (sColor == "#FFFFD700") resBrushColor = Brushes.Gold;
            if (sColor == "#FFDAA520") resBrushColor = Brushes.Goldenrod;
            if (sColor == "#FF808080") resBrushColor = Brushes.Gray;
            if (sColor == "#FF008000") resBrushColor = Brushes.Green;
            if (sColor == "#FFADFF2F") resBrushColor = Brushes.GreenYellow;
            if (sColor == "#FFF0FFF0") resBrushColor = Brushes.Honeydew;
            if (sColor == "#FFFF69B4") resBrushColor = Brushes.HotPink;
            if (sColor == "#FFCD5C5C") resBrushColor = Brushes.IndianRed;
            if (sColor == "#FF4B0082") resBrushColor = Brushes.Indigo;
            if (sColor == "#FFFFFFF0") resBrushColor = Brushes.Ivory;
            if (sColor == "#FFF0E68C") resBrushColor = Brushes.Khaki;
            if (sColor == "#FFE6E6FA") resBrushColor = Brushes.Lavender;
            if (sColor == "#FFFFF0F5") resBrushColor = Brushes.LavenderBlush;
            if (sColor == "#FF7CFC00") resBrushColor = Brushes.LawnGreen;
            if (sColor == "#FFFFFACD") resBrushColor = Brushes.LemonChiffon;
            if (sColor == "#FFADD8E6") resBrushColor = Brushes.LightBlue;
            if (sColor == "#FFF08080") resBrushColor = Brushes.LightCoral;
            if (sColor == "#FFE0FFFF") resBrushColor = Brushes.LightCyan;
            if (sColor == "#FFFAFAD2") resBrushColor = Brushes.LightGoldenrodYellow;
            if (sColor == "#FFD3D3D3") resBrushColor = Brushes.LightGray;
            if (sColor == "#FF90EE90") resBrushColor = Brushes.LightGreen;
            if (sColor == "#FFFFB6C1") resBrushColor = Brushes.LightPink;
            if (sColor == "#FFFFA07A") resBrushColor = Brushes.LightSalmon;
            if (sColor == "#FF20B2AA") resBrushColor = Brushes.LightSeaGreen;
            if (sColor == "#FF87CEFA") resBrushColor = Brushes.LightSkyBlue;
            if (sColor == "#FF778899") resBrushColor = Brushes.LightSlateGray;
            if (sColor == "#FFB0C4DE") resBrushColor = Brushes.LightSteelBlue;
            if (sColor == "#FFFFFFE0") resBrushColor = Brushes.LightYellow;
            if (sColor == "#FF00FF00") resBrushColor = Brushes.Lime;
            if (sColor == "#FF32CD32") resBrushColor = Brushes.LimeGreen;
            if (sColor == "#FFFAF0E6") resBrushColor = Brushes.Linen;
            if (sColor == "#FFFF00FF") resBrushColor = Brushes.Magenta;
            if (sColor == "#FF800000") resBrushColor = Brushes.Maroon;
            if (sColor == "#FF66CDAA") resBrushColor = Brushes.MediumAquamarine;
            if (sColor == "#FF0000CD") resBrushColor = Brushes.MediumBlue;
            if (sColor == "#FFBA55D3") resBrushColor = Brushes.MediumOrchid;
            if (sColor == "#FF9370DB") resBrushColor = Brushes.MediumPurple;
            if (sColor == "#FF3CB371") resBrushColor = Brushes.MediumSeaGreen;
            if (sColor == "#FF7B68EE") resBrushColor = Brushes.MediumSlateBlue;
            if (sColor == "#FF00FA9A") resBrushColor = Brushes.MediumSpringGreen;
            if (sColor == "#FF48D1CC") resBrushColor = Brushes.MediumTurquoise;
            if (sColor == "#FFC71585") resBrushColor = Brushes.MediumVioletRed;
            if (sColor == "#FF191970") resBrushColor = Brushes.MidnightBlue;
            if (sColor == "#FFF5FFFA") resBrushColor = Brushes.MintCream;
            if (sColor == "#FFFFE4E1") resBrushColor = Brushes.MistyRose;
            if (sColor == "#FFFFE4B5") resBrushColor = Brushes.Moccasin;
            if (sColor == "#FFFFDEAD") resBrushColor = Brushes.NavajoWhite;
            if (sColor == "#FF000080") resBrushColor = Brushes.Navy;
            if (sColor == "#FFFDF5E6") resBrushColor = Brushes.OldLace;
            if (sColor == "#FF808000") resBrushColor = Brushes.Olive;
            if (sColor == "#FF6B8E23") resBrushColor = Brushes.OliveDrab;
            if (sColor == "#FFFFA500") resBrushColor = Brushes.Orange;
            if (sColor == "#FFFF4500") resBrushColor = Brushes.OrangeRed;
            if (sColor == "#FFDA70D6") resBrushColor = Brushes.Orchid;
            if (sColor == "#FFEEE8AA") resBrushColor = Brushes.PaleGoldenrod;
            if (sColor == "#FF98FB98") resBrushColor = Brushes.PaleGreen;
            if (sColor == "#FFAFEEEE") resBrushColor = Brushes.PaleTurquoise;
            if (sColor == "#FFDB7093") resBrushColor = Brushes.PaleVioletRed;
            if (sColor == "#FFFFEFD5") resBrushColor = Brushes.PapayaWhip;
            if (sColor == "#FFFFDAB9") resBrushColor = Brushes.PeachPuff;
            if (sColor == "#FFCD853F") resBrushColor = Brushes.Peru;
            if (sColor == "#FFFFC0CB") resBrushColor = Brushes.Pink;
            if (sColor == "#FFDDA0DD") resBrushColor = Brushes.Plum;
            if (sColor == "#FFB0E0E6") resBrushColor = Brushes.PowderBlue;
            if (sColor == "#FF800080") resBrushColor = Brushes.Purple;
            if (sColor == "#FFFF0000") resBrushColor = Brushes.Red;
            if (sColor == "#FFBC8F8F") resBrushColor = Brushes.RosyBrown;
            if (sColor == "#FF4169E1") resBrushColor = Brushes.RoyalBlue;
            if (sColor == "#FF8B4513") resBrushColor = Brushes.SaddleBrown;
            if (sColor == "#FFFA8072") resBrushColor = Brushes.Salmon;
            if (sColor == "#FFF4A460") resBrushColor = Brushes.SandyBrown;
            if (sColor == "#FF2E8B57") resBrushColor = Brushes.SeaGreen;
            if (sColor == "#FFFFF5EE") resBrushColor = Brushes.SeaShell;
            if (sColor == "#FFA0522D") resBrushColor = Brushes.Sienna;
            if (sColor == "#FFC0C0C0") resBrushColor = Brushes.Silver;
            if (sColor == "#FF87CEEB") resBrushColor = Brushes.SkyBlue;
            if (sColor == "#FF6A5ACD") resBrushColor = Brushes.SlateBlue;
            if (sColor == "#FF708090") resBrushColor = Brushes.SlateGray;
            if (sColor == "#FFFFFAFA") resBrushColor = Brushes.Snow;
            if (sColor == "#FF00FF7F") resBrushColor = Brushes.SpringGreen;
            if (sColor == "#FF4682B4") resBrushColor = Brushes.SteelBlue;
            if (sColor == "#FFD2B48C") resBrushColor = Brushes.Tan;
            if (sColor == "#FF008080") resBrushColor = Brushes.Teal;
            if (sColor == "#FFD8BFD8") resBrushColor = Brushes.Thistle;
            if (sColor == "#FFFF6347") resBrushColor = Brushes.Tomato;
            // The only entry with a zero alpha prefix, so transparent brushes from the defaults
            // round-trip through the CSV.
            if (sColor == "#00FFFFFF") resBrushColor = Brushes.Transparent;
            if (sColor == "#FF40E0D0") resBrushColor = Brushes.Turquoise;
            if (sColor == "#FFEE82EE") resBrushColor = Brushes.Violet;
            if (sColor == "#FFF5DEB3") resBrushColor = Brushes.Wheat;
            if (sColor == "#FFFFFFFF") resBrushColor = Brushes.White;
            if (sColor == "#FFF5F5F5") resBrushColor = Brushes.WhiteSmoke;
            if (sColor == "#FFFFFF00") resBrushColor = Brushes.Yellow;
            if (sColor == "#FF9ACD32") resBrushColor = Brushes.YellowGreen;
            return resBrushColor;
        }

        #region Properties
        #region Wizard Properties
        #region Report
        /// <summary>
        /// Hidden from the property grid and only stored in its field here.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Write Report", GroupName = "Report", Order = 1)]
        [Browsable(false)]
        public bool WriteReport
        {
            get { return bWriteReport; }
            set { bWriteReport = value; }
        }
        /// <summary>
        /// Hidden from the grid. It still changes the template file name, so save and load must use
        /// the same value.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
        public string ReportName
        {
            get
            {
                return sReportName;
            }
            set
            {
                sReportName = value;
            }
        }
        #endregion
        #region BaseLine Time
        /// <summary>
        /// Read in Configure only for minute charts. When true, the added series take the chart's
        /// own period; when false, BaseLineTime is used instead.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Use Chart Time Frame", GroupName = "BaseLine Time", Order = 1)]
        public bool UseChartTimeFrame
        {
            get { return bUseChartTimeFrame; }
            set { bUseChartTimeFrame = value; }
        }
        
        /// <summary>
        /// Clamped to at least 1, so 0 becomes 1. It matters only on minute charts with Use Chart
        /// Time Frame off, where a value of 5 gives 5- and 25-minute series.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "BaseLine Time", GroupName = "BaseLine Time", Order = 5)]
        public int BaseLineTime
        {
            get { return nBaseLineTime; }
            set { nBaseLineTime = Math.Max(1, value); }
        }
        #endregion
        #region BaseLine Cloud
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display BaseLine Cloud", GroupName = "BaseLine Cloud", Order = 1)]
        public bool DisplayBaseLineCloud
        {
            get { return bDisplayBaseLineCloud; }
            set { bDisplayBaseLineCloud = value; }
        }
        /// <summary>
        /// Shown in the grid but skipped by the XML writer. The hidden string property below
        /// carries the value into saved workspaces.
        /// </summary>
        [Display(Name = "BaseLine Cloud Color", Description = "", GroupName = "BaseLine Cloud", Order = 2)]
        [XmlIgnore]
        public Brush BaseLineCloudColor
        {
            get { return eBaseLineCloudColor; }
            set { eBaseLineCloudColor = value; }
        }
        /// <summary>
        /// Serialization companion. It converts the brush to and from text with the platform's
        /// Serialize helpers.
        /// </summary>
        [Browsable(false)]
        public string eBaseLineCloudColorSerialize
        {
            get { return Serialize.BrushToString(BaseLineCloudColor); }
            set { eBaseLineCloudColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Clamped to a minimum of 1 only; 0 becomes 1 and values above 100 pass through. It is
        /// handed to the cloud region as its area opacity.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Cloud Opacity (0-100)", GroupName = "BaseLine Cloud", Order = 3)]
        public int CloudOpacity
        {
            get { return nCloudOpacity; }
            set { nCloudOpacity = Math.Max(1, value); }
        }

        #endregion
        #region Scalp Line Parameters
        /// <summary>
        /// Brush for FastLine when it is flat or falling. Its default is transparent.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Down Trend Color", Description = "", GroupName = "Scalp Line Parameters")]
        public Brush DownTrendBrushColor
        {
            get { return eDownTrendBrushColor; }
            set { eDownTrendBrushColor = value; }
        }

        [Browsable(false)]
        public string eDownTrendBrushColorSerialize
        {
            get { return Serialize.BrushToString(DownTrendBrushColor); }
            set { eDownTrendBrushColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Brush for FastLine when it rises. Its default is also transparent, so the fast line
        /// draws invisibly until colors are chosen.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Up Trend Color", GroupName = "Scalp Line Parameters", Order = 3)]
        [XmlIgnore]
        public Brush UpTrendLightningColor
        {
            get { return pUpTrendLightningColor; }
            set { pUpTrendLightningColor = value; }
        }

        [Browsable(false)]
        public string pUpTrendLightningColorSerialize
        {
            get { return Serialize.BrushToString(UpTrendLightningColor); }
            set { pUpTrendLightningColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Width used for FastLine and the DEV plot in Configure. It is clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Scalp Line Parameters", Order = 5)]
        public int LineWidth
        {
            get { return nLineWidth; }
            set { nLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// Plot style applied to FastLine in Configure. The default is dots.
        /// </summary>
        [Display(Name = "Plot Style", Description = "", GroupName = "Scalp Line Parameters", Order = 6)]
        public PlotStyle EMAPlotStyle
        {
            get { return eEMAPlotStyle; }
            set { eEMAPlotStyle = value; }
        }

        #endregion
        #region BaseLine Parameters
        /// <summary>
        /// Brush for BaseLine when it is flat or falling.
        /// </summary>
        [Display(Name = "Down Trend Color", Description = "", GroupName = "Base Line Parameters")]
        [XmlIgnore]
        public Brush FastDownTrendBrushColor
        {
            get { return eFastDownTrendBrushColor; }
            set { eFastDownTrendBrushColor = value; }
        }
        
        [Browsable(false)]
        public string eFastDownTrendBrushColorSerialize
        {
            get { return Serialize.BrushToString(FastDownTrendBrushColor); }
            set { eFastDownTrendBrushColor = Serialize.StringToBrush(value); }
        }
        
        /// <summary>
        /// Brush for BaseLine when it rises.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Up Trend Color", GroupName = "Base Line Parameters", Order = 3)]
        public Brush FastUpTrendLightningColor
        {
            get { return pFastUpTrendLightningColor; }
            set { pFastUpTrendLightningColor = value; }
        }
        
        [Browsable(false)]
        public string pFastUpTrendLightningColorSerialize
        {
            get { return Serialize.BrushToString(FastUpTrendLightningColor); }
            set { pFastUpTrendLightningColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Width applied to the BaseLine plot in Configure, clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Base Line Parameters", Order = 5)]
        public int FastLineWidth
        {
            get { return nFastLineWidth; }
            set { nFastLineWidth = Math.Max(1, value); }
        }

        #endregion

        #region Trend Background
        /// <summary>
        /// When off, the background is set to transparent on each update instead of the trend
        /// colors.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
        public bool ShowTrendBackground
        {
            get { return bShowTrendBackground; }
            set { bShowTrendBackground = value; }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Uptrend Color", GroupName = "Trend Background", Order = 2)]
        public Brush UptrendBackgroundColor
        {
            get { return pUptrendBackgroundColor; }
            set { pUptrendBackgroundColor = value; }
        }
        
        [Browsable(false)]
        public string pUptrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(UptrendBackgroundColor); }
            set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Downtrend Color", GroupName = "Trend Background", Order = 3)]
        public Brush DowntrendBackgroundColor
        {
            get { return pDowntrendBackgroundColor; }
            set { pDowntrendBackgroundColor = value; }
        }
        
        [Browsable(false)]
        public string pDowntrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(DowntrendBackgroundColor); }
            set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Percentage divided by 100 for the background opacity, so 10 gives 0.1. It is clamped at
        /// 0 below and has no upper clamp.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 4)]
        public int BackGroundOpacity
        {
            get { return nBackGroundOpacity; }
            set { nBackGroundOpacity = Math.Max(0, value); }
        }
        #endregion
        #region Extension Line Paramters

        /// <summary>
        /// Listed in the vertical line group with negative order values, so the three extension
        /// settings appear above the vertical line items, which start at 0.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Line Extension", GroupName = "Vertical Line Parameters", Order = -3)]
        public bool ShowLineExtension
        {
            get { return bShowLineExtension; }
            set { bShowLineExtension = value; }
        }

        /// <summary>
        /// Dash style of the extension rays in both directions.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Style", GroupName = "Vertical Line Parameters", Order = -2)]
        public DashStyleHelper ExtensionLineStyle
        {
            get { return eExtensionLineStyle; }
            set { eExtensionLineStyle = value; }
        }

        /// <summary>
        /// Width of the extension rays, clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Width", GroupName = "Vertical Line Parameters", Order = -1)]
        public int ExtensionLineWIdth
        {
            get { return nExtensionLineWIdth; }
            set { nExtensionLineWIdth = Math.Max(1, value); }
        }

        #endregion
        #region Vertical Line Parameters

        /// <summary>
        /// Controls the per-turn vertical lines drawn at series-2 base-line turns.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Vertical Line", GroupName = "Vertical Line Parameters", Order = 0)]
        public bool ShowVerticalLine
        {
            get { return bShowVerticalLine; }
            set { bShowVerticalLine = value; }
        }

        /// <summary>
        /// Color of the vertical line and the extension ray after an upward turn.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Vertical Line Up Color", GroupName = "Vertical Line Parameters", Order = 1)]
        [XmlIgnore]
        public Brush VerticalLineUpColor
        {
            get { return pVerticalLineUpColor; }
            set { pVerticalLineUpColor = value; }
        }

        [Browsable(false)]
        public string pVerticalLineUpColorSerialize
        {
            get { return Serialize.BrushToString(VerticalLineUpColor); }
            set { pVerticalLineUpColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Color of the vertical line and the extension ray after a downward turn.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Vertical Line Down Color", GroupName = "Vertical Line Parameters", Order = 2)]
        [XmlIgnore]
        public Brush VerticalLineDownColor
        {
            get { return pVerticalLineDownColor; }
            set { pVerticalLineDownColor = value; }
        }

        [Browsable(false)]
        public string pVerticalLineDownColorSerialize
        {
            get { return Serialize.BrushToString(VerticalLineDownColor); }
            set { pVerticalLineDownColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Vertical Line Style", GroupName = "Vertical Line Parameters", Order = 3)]
        public DashStyleHelper VerticalLineStyle
        {
            get { return eVerticalLineStyle; }
            set { eVerticalLineStyle = value; }
        }

        /// <summary>
        /// Width of the turn vertical lines, clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Vertical Line Parameters", Order = 4)]
        public int BaseLineVerticalLineWidth
        {
            get { return nBaseLineVerticalLineWidth; }
            set { nBaseLineVerticalLineWidth = Math.Max(1, value); }
        }

        #endregion

        #region Sounds
        /// <summary>
        /// Gates the buy and sell sounds played once per base-line turn.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Transition Sound", GroupName = "Sounds", Order = 2)]
        public bool PlayReentrySound
        {
            get { return bPlayReentrySound; }
            set { bPlayReentrySound = value; }
        }
        /// <summary>
        /// Path chosen through a wav file picker. It defaults to a file under the platform install
        /// folder.
        /// </summary>
        [Display(Name = "BaseLine Transition Buy Sound", Order = 3, GroupName = "Sounds")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public String BuySoundFile
        { get; set; }
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        [Display(Name = "BaseLine Transition  Sell Sound", Order = 4, GroupName = "Sounds")]
        public String SellSoundFile
        { get; set; }
        /// <summary>
        /// Gates the cloud sounds. They also require Display Ellipse, because they are played
        /// inside the ellipse blocks.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Cloud Sound", GroupName = "Sounds", Order = 5)]
        public bool PlayEllipseSound
        {
            get { return bPlayEllipseSound; }
            set { bPlayEllipseSound = value; }
        }
        [Display(Name = "BaseLine Cloud Buy Sound", Order = 6, GroupName = "Sounds")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public String BuyCloudSoundFile
        { get; set; }
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        [Display(Name = "BaseLine Cloud  Sell Sound", Order = 7, GroupName = "Sounds")]
        public String SellCloudSoundFile
        { get; set; }
        #endregion
        #region Standard Deviation
        /// <summary>
        /// Controls whether the band plots get a visible brush and whether candle coloring runs.
        /// The band values are computed either way.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Standard Deviation", GroupName = "Standard Deviation", Order = 0)]
        public bool DisplayStandardDeviation
        {
            get { return bDisplayStandardDeviation; }
            set { bDisplayStandardDeviation = value; }
        }

        /// <summary>
        /// Brush applied to both band plots when the band is displayed.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Deviation Line Color", GroupName = "Standard Deviation", Order = 1)]
        [XmlIgnore]
        public Brush StandardDevColor
        {
            get { return pStandardDevColor; }
            set { pStandardDevColor = value; }
        }

        [Browsable(false)]
        public string pStandardDevColorSerialize
        {
            get { return Serialize.BrushToString(StandardDevColor); }
            set { pStandardDevColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Dash style applied to both band plots in Configure.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Line Style", GroupName = "Standard Deviation", Order = 3)]
        public DashStyleHelper StandardDevStyle
        {
            get { return eStandardDevStyle; }
            set { eStandardDevStyle = value; }
        }

        /// <summary>
        /// Width applied to the DEV1 plot in Configure, clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Line Width", GroupName = "Standard Deviation", Order = 4)]
        public int StandardDevLineWidth
        {
            get { return nStandardDevLineWidth; }
            set { nStandardDevLineWidth = Math.Max(1, value); }
        }
        #endregion
        #region Ellipse
        /// <summary>
        /// Gates both ellipse blocks and, through them, the crossing ellipses, stop lines, labels
        /// and cloud sounds.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Ellipse", GroupName = "Ellipse", Order = 1)]
        public bool DisplayEllipse
        {
            get { return bDisplayEllipse; }
            set { bDisplayEllipse = value; }
        }
        /// <summary>
        /// Additionally gates the retrace ellipses and triangles. It takes effect only when Display
        /// Ellipse is on.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Retrace Ellipse", GroupName = "Ellipse", Order = 1)]
        public bool DisplayRetraceEllipse
        {
            get { return bDisplayRetraceEllipse; }
            set { bDisplayRetraceEllipse = value; }
        }

         

        /// <summary>
        /// Fill brush for crossing ellipses.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Ellipse Color", GroupName = "Ellipse", Order = 2)]
        [XmlIgnore]
        public Brush EllipseColor
        {
            get { return pEllipseColor; }
            set { pEllipseColor = value; }
        }

        [Browsable(false)]
        public string pEllipseColorSerialize
        {
            get { return Serialize.BrushToString(EllipseColor); }
            set { pEllipseColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Half-height of each ellipse in ticks, clamped to at least 1. A value of 4 with tick 0.25
        /// spans 1.00 above and below the band line.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Ellipse Size in Ticks", GroupName = "Ellipse", Order = 3)]
        public int EllipseTicks
        {
            get { return nEllipseTicks; }
            set { nEllipseTicks = Math.Max(1, value); }
        }

        /// <summary>
        /// Fill brush for retrace ellipses and their triangles.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Ellipse Retrace Color", GroupName = "Ellipse", Order = 2)]
        [XmlIgnore]
        public Brush EllipseRetraceColor
        {
            get { return pEllipseRetraceColor; }
            set { pEllipseRetraceColor = value; }
        }

        [Browsable(false)]
        public string pEllipseRetraceColorSerialize
        {
            get { return Serialize.BrushToString(EllipseRetraceColor); }
            set { pEllipseRetraceColor = Serialize.StringToBrush(value); }
        }

        #endregion
        #region Template
        /// <summary>
        /// Read in Configure: Save Template writes the settings, then Load Template reads them.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        {
            // Acted on once per Configure. It writes the CSV before any load runs.
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        {
            // Acted on once per Configure, after any save. Loaded values replace the grid values
            // for the 26 stored settings.
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }
        #endregion
        #region BaseLine Stop Parameters
        /// <summary>
        /// Gates the stop lines and tick-count labels drawn with crossing and retrace ellipses.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Stop", GroupName = "BaseLine Stop Parameters", Order = 0)]
        public bool DisplayStop
        {
            get { return bDisplayStop; }
            set { bDisplayStop = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Stop Color", GroupName = "BaseLine Stop Parameters", Order = 1)]
        [XmlIgnore]
        public Brush BaseLineStopColor
        {
            get { return pBaseLineStopColor; }
            set { pBaseLineStopColor = value; }
        }

        [Browsable(false)]
        public string pBaseLineStopColorSerialize
        {
            get { return Serialize.BrushToString(BaseLineStopColor); }
            set { pBaseLineStopColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Dash style of the stop lines.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Style", GroupName = "BaseLine Stop Parameters", Order = 2)]
        public DashStyleHelper BaseLineStyle
        {
            get { return eBaseLineStyle; }
            set { eBaseLineStyle = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = " BaseLine Stop Width", GroupName = "BaseLine Stop Parameters", Order = 3)]
        public int BaseLineStopWidth
        {
            get { return nBaseLineStopWidth; }
            set { nBaseLineStopWidth = Math.Max(1, value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = " BaseLine Offset in Ticks", GroupName = "BaseLine Stop Parameters", Order = 4)]
        public int BaseLineTickOffset
        {
            get { return nBaseLineTickOffset; }
            set { nBaseLineTickOffset = Math.Max(1, value); }
        }

        /// <summary>
        /// Text color of the tick-count labels.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "BaseLine Font Color", GroupName = "BaseLine Stop Parameters", Order = 5)]
        [XmlIgnore]
        public Brush BaseLineFontColor
        {
            get { return pBaseLineFontColor; }
            set { pBaseLineFontColor = value; }
        }

        [Browsable(false)]
        public string pBaseLineFontColorSerialize
        {
            get { return Serialize.BrushToString(BaseLineFontColor); }
            set { pBaseLineFontColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Used in Configure to rebuild the label font, clamped to at least 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = " BaseLine Font Size", GroupName = "BaseLine Stop Parameters", Order = 6)]
        public int BaseLineFontSize
        {
            get { return nBaseLineFontSize; }
            set { nBaseLineFontSize = Math.Max(1, value); }
        }
        #endregion
        #region Candle Logic
        /// <summary>
        /// When on, the band case's color goes to the candle outline.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Candle Outlines", GroupName = "Candle Logic", Order = 1)]
        public bool ShowCandleOutlines
        {
            get { return bShowCandleOutlines; }
            set { bShowCandleOutlines = value; }
        }
        /// <summary>
        /// When on, the band case's color fills the candle body.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Fill Candle Bars", GroupName = "Candle Logic", Order = 0)]
        public bool FillCandleBars
        {
            get { return bFillCandleBars; }
            set { bFillCandleBars = value; }
        }
        /// <summary>
        /// Color for bars wholly above DEV.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Above Cloud Color", GroupName = "Candle Logic", Order = 2)]
        [XmlIgnore]
        public Brush AboveColorBar
        {
            get { return pAboveColorBar; }
            set { pAboveColorBar = value; }
        }
        
        [Browsable(false)]
        public string pAboveColorBarSerialize
        {
            get { return Serialize.BrushToString(AboveColorBar); }
            set { pAboveColorBar = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Color for bars wholly below DEV1.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Below Cloud Color", GroupName = "Candle Logic", Order = 3)]
        public Brush BelowColorBar
        {
            get { return pBelowColorBar; }
            set { pBelowColorBar = value; }
        }
        
        [Browsable(false)]
        public string pBelowColorBarSerialize
        {
            get { return Serialize.BrushToString(BelowColorBar); }
            set { pBelowColorBar = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Color for bars wholly inside the band.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "In Cloud Color", GroupName = "Candle Logic", Order = 4)]
        public Brush InCloudColor
        {
            get { return pInCloudColor; }
            set { pInCloudColor = value; }
        }
        
        [Browsable(false)]
        public string pInCloudColorSerialize
        {
            get { return Serialize.BrushToString(InCloudColor); }
            set { pInCloudColor = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Color shared by all four crossing and retrace cases on either band line.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Touch Cloud Bar", GroupName = "Candle Logic", Order = 5)]
        public Brush CrossoverTouchBar
        {
            get { return pCrossoverTouchBar; }
            set { pCrossoverTouchBar = value; }
        }
        
        [Browsable(false)]
        public string pCrossoverTouchBarSerialize
        {
            get { return Serialize.BrushToString(CrossoverTouchBar); }
            set { pCrossoverTouchBar = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Hidden from the grid and stored only in its field here.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Candle Cloud", GroupName = "Candle Logic", Order = 6)]
        [Browsable(false)]
        public bool HideDangerZoneCandles
        {
            get { return bHideDangerZoneCandles; }
            set { bHideDangerZoneCandles = value; }
        }
        #endregion
        #region Market Hours
        /// <summary>
        /// Hidden market-hours settings that are kept only as stored values.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 1)]
        [Browsable(false)]
        public bool UseSelectedTime
        {
            get { return bUseSelectedTime; }
            set { bUseSelectedTime = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
        [Browsable(false)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketOpen 
	    { get; set; }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
        [Browsable(false)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketClose 
	    { get; set; }

        /// <summary>
        /// Clamped to at least 0 and hidden from the grid.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Tick Filter Low", GroupName = "Market Hours", Order = 4)]
        [Browsable(false)]
        public int TickFilterLow
        {
            get { return nTickFilterLow; }
            set { nTickFilterLow = Math.Max(0, value); }
        }

        #endregion
        #region Spider
        /// <summary>
        /// Hidden from the grid and false by default. When true on charts of 5 minutes or less, it
        /// adds the three spider series and their plots.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Spider", GroupName = "Spider", Order = 1)]
        [Browsable(false)]
        public bool ShowSpider
        {
            get { return bShowSpider; }
            set { bShowSpider = value; }
        }
        #endregion
        #endregion

        #region Plots
        /// <summary>
        /// Each series property returns the Values slot fixed by the AddPlot order in SetDefaults.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
		public Series<double> FastLine { get { return Values[0]; } }
        [Browsable(false)]
        [XmlIgnore]
		public Series<double> BaseLine { get { return Values[1]; } }
        [Browsable(false)]
        [XmlIgnore]
		public Series<double> Spider1 { get { return Values[2]; } }
        [Browsable(false)]
        [XmlIgnore]
		public Series<double> Spider2 { get { return Values[3]; } }
        [Browsable(false)]
        [XmlIgnore]
		public Series<double> Spider3 { get { return Values[4]; } }
        /// <summary>
        /// Upper band line: mid line plus one standard deviation.
        /// </summary>
        [Browsable(false)]
		[XmlIgnore]
		public Series<double> DEV { get { return Values[5]; } }
        /// <summary>
        /// Lower band line: mid line minus one standard deviation.
        /// </summary>
        [Browsable(false)]
		[XmlIgnore]
		public Series<double> DEV1 { get { return Values[6]; } }

		#endregion

		#region Declarations

		// Wizard declarations
        private bool    bWriteReport;
        /// <summary>
        /// Default true, so minute charts use their own period unless changed.
        /// </summary>
        private bool    bUseChartTimeFrame = true;
        /// <summary>
        /// Minute period used only when the chart period is not used.
        /// </summary>
        private int     nBaseLineTime = 5;
        private bool    bDisplayBaseLineCloud;
        private Brush	eBaseLineCloudColor = Brushes.Orchid;
        private int		nCloudOpacity = 20;
		/// <summary>
		/// Both FastLine colors default to transparent, so the fast line is hidden until colors are
		/// set.
		/// </summary>
		private Brush	eDownTrendBrushColor = Brushes.Transparent; // Default setting for DownTrendColor
		private Brush	pUpTrendLightningColor = Brushes.Transparent; // Default setting for UpTrendLightningColor
		private int		nLineWidth = 1; // Default setting for LineWidth
		/// <summary>
		/// Fast line draws as dots by default.
		/// </summary>
		private PlotStyle eEMAPlotStyle = PlotStyle.Dot; // Default setting for EMAPlotStyle
        private Brush	eFastDownTrendBrushColor = Brushes.AliceBlue; // Default setting for FastDownTrendBrushColor
        private Brush	pFastUpTrendLightningColor = Brushes.Olive; // Default setting for FastUpTrendLightningColor
        private int		nFastLineWidth = 2; // Default setting for FastLineWidth
		private bool	bShowTrendBackground;
        private Brush	pUptrendBackgroundColor = Brushes.Green;
        private Brush	pDowntrendBackgroundColor = Brushes.Red;
        /// <summary>
        /// Background opacity of 10 percent, which is 0.1 once divided in OnBarUpdate.
        /// </summary>
        private int		nBackGroundOpacity = 10;
        private bool    bUseSelectedTime;
        private int    nTickFilterLow = 100000;
        private bool    bShowSpider;
        /// <summary>
        /// Extension rays are shown by default.
        /// </summary>
        private bool	bShowLineExtension = true;
        private DashStyleHelper eExtensionLineStyle;
        private int		nExtensionLineWIdth = 3;
        private bool    bShowVerticalLine;
        private Brush	pVerticalLineUpColor = Brushes.LimeGreen;
        private Brush	pVerticalLineDownColor = Brushes.Aquamarine;
        private DashStyleHelper eVerticalLineStyle = DashStyleHelper.Dash; // Default setting for DashStyle
        private int		nBaseLineVerticalLineWidth = 2; // Default setting for LineWidth
        private bool    bPlayReentrySound;
        private bool    bDisplayStandardDeviation;
        private Brush	pStandardDevColor = Brushes.Ivory;
        private DashStyleHelper eStandardDevStyle;
        private int		nStandardDevLineWidth = 1; // Default setting for LineWidth
        private bool    bDisplayEllipse;
        private bool    bDisplayRetraceEllipse;
        private bool    bPlayEllipseSound;
        private Brush   pEllipseColor = Brushes.Yellow;
        /// <summary>
        /// Default ellipse half-height of 4 ticks.
        /// </summary>
        private int     nEllipseTicks = 4;
        private Brush	pEllipseRetraceColor = Brushes.Wheat;
        private bool    bSaveTemplate;
        private bool    bLoadTemplate;
        private bool    bDisplayStop;
        private Brush	pBaseLineStopColor = Brushes.Tan;
        private DashStyleHelper eBaseLineStyle = DashStyleHelper.Dash; // Default setting for DashStyle
        private int		nBaseLineStopWidth = 2;
        /// <summary>
        /// Default stop-line gap of 3 ticks beyond the bar extreme.
        /// </summary>
        private int     nBaseLineTickOffset = 3;
        private Brush	pBaseLineFontColor = Brushes.Tan;
        private int     nBaseLineFontSize = 12;
        private bool    bShowCandleOutlines;
        private bool    bFillCandleBars;
        private Brush   pAboveColorBar = Brushes.Orange;
        private Brush	pBelowColorBar = Brushes.Blue;
        private Brush	pInCloudColor = Brushes.Silver;
        private Brush	pCrossoverTouchBar = Brushes.Sienna;
        private bool    bHideDangerZoneCandles = true;
		#endregion
        #endregion       
    }
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Cache of created instances shared by the generated accessors below.
		/// </summary>
		private OBVIVAN_BaseLine[] cacheOBVIVAN_BaseLine;
		/// <summary>
		/// Uses the calling script's current Input as the source series.
		/// </summary>
		public OBVIVAN_BaseLine OBVIVAN_BaseLine()
		{
			return OBVIVAN_BaseLine(Input);
		}

		public OBVIVAN_BaseLine OBVIVAN_BaseLine(ISeries<double> input)
		{
			// Linear search for a cached instance built on the same input. The indicator has no
			// constructor parameters, so the input is the only thing compared.
			if (cacheOBVIVAN_BaseLine != null)
				for (int idx = 0; idx < cacheOBVIVAN_BaseLine.Length; idx++)
					if (cacheOBVIVAN_BaseLine[idx] != null && cacheOBVIVAN_BaseLine[idx].EqualsInput(input))
						return cacheOBVIVAN_BaseLine[idx];
			// No match was found, so a new instance is created and registered in the cache array
			// through the platform helper.
			return CacheIndicator<OBVIVAN_BaseLine>(new OBVIVAN_BaseLine(), input, ref cacheOBVIVAN_BaseLine);
		}
	}
}

#endregion
