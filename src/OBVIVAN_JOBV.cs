/*
 * Computes a chart-overlay indicator that builds three sets of levels on each closed bar, each set
 * being one warning line and three stop lines derived from the recent high/low range, a TRD series
 * and the standard deviation of that series' EMA, and plots a 120-bar EMA of on-balance volume as
 * a major-trend line. OnBarUpdate fills the three sets in turn, checks whether their warning lines
 * all moved the same way, and colors the major-trend line by its slope angle from GetAngle. It
 * draws an up or down arrow and vertical lines when MACD, two StochRSI readings, the warning lines
 * and that slope all agree. Flags such as bDevUpTrend, bArrowUpDrawn and bStrongUp carry decisions
 * from one bar to the next. In the Configure state the indicator can write and then read a
 * one-line CSV template of its trend-line settings, and it applies the fast, average and slow line
 * options to the three warning plots.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.DrawingTools;
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui.Chart;
using System.IO;
#endregion
// This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{

    /// <summary>
    /// Puts the Template property group first in the property grid. All state that spans bars lives
    /// in private fields. OnBarUpdate runs once per closed bar, and choices such as whether an
    /// arrow may be drawn depend on what happened on earlier bars.
    /// </summary>
    [CategoryOrder("Template", 0)]
    public class OBVIVAN_JOBV : Indicator
    {
        // Default Inputs

        private double dMacd;
        /// <summary>
        /// bAboveMacd and bBelowMacd are always set as opposites from the sign of dMacd, on each
        /// bar that reaches the MACD step.
        /// </summary>
        private bool bBelowMacd;
        /// <summary>
        /// bArrowUpDrawn and bArrowDownDrawn alternate. Firing one signal sets its own flag and
        /// clears the other, so after an up signal no further up signal is drawn until a down
        /// signal has fired, and the reverse. Both start false, so the first signal of either
        /// direction is allowed.
        /// </summary>
        private bool bArrowUpDrawn;
        private bool bArrowDownDrawn;
        /// <summary>
        /// StochRSI readings for periods 50 and 200, compared against 0.5 and against each other in
        /// the signal tests.
        /// </summary>
        private double dStoch50;
        private double dStoch200;
        /// <summary>
        /// bUpColor and bDownColor record whether the major-trend line rose on this bar. A flat bar
        /// counts as down.
        /// </summary>
        private bool bDownColor;
        private bool bUpColor;
        /// <summary>
        /// Holds the direction of the last strong slope. It is set true when the angle exceeds
        /// nTrendStrength, set false when the angle falls below its negative, and left unchanged
        /// between those bounds.
        /// </summary>
        private bool bStrongUp;
        private bool bAboveMacd = true;
        /// <summary>
        /// Slope angle of the major-trend line in degrees. It is kept in a field, so on bars that
        /// skip the angle step the signal tests read the last computed value.
        /// </summary>
        private double dAngle;
        private double nMajorTrend;
        /// <summary>
        /// Set only when all three warning lines move in the same direction on a bar, and kept as
        /// they are otherwise, so a mixed bar leaves the previous verdict in place. Both start
        /// false, which blocks both signals until the first unanimous move.
        /// </summary>
        private bool bDevUpTrend;
        private bool bDevDownTrend;
        private bool bDisplayVerticalLine = true;
        private bool bDrawOnChart = true;
        private bool bDisplayArrow = true;
        /// <summary>
        /// Colors for the signal arrows and vertical lines. Up signals use pUpTrendLine and down
        /// signals use pDownTrendLine.
        /// </summary>
        private Brush pUpTrendLine = Brushes.Green; 
        private Brush pDownTrendLine = Brushes.Red; 
        private DashStyleHelper eVerticalLineStyle = DashStyleHelper.Dash;
        private int nVerticalLineWidth = 2;
        /// <summary>
        /// Angle threshold in degrees for a strong slope. The property setter keeps it at 20 or
        /// more.
        /// </summary>
        private int nTrendStrength = 50;
        private int nLineWidth = 2;
        /// <summary>
        /// The six slope colors for the major-trend plot all default to Transparent. Unless they
        /// are changed, the line is computed and readable through MajorTrend but is not visible.
        /// </summary>
        private Brush pFallingTrendColor = Brushes.Transparent;
        private Brush pRisingTrendlColor = Brushes.Transparent;
        private Brush pMidTrendColor = Brushes.Transparent;
        private Brush pFallingDownTrendColor = Brushes.Transparent;
        private Brush pRisingDownTrendlColor = Brushes.Transparent;
        private Brush pMidDownTrendColor = Brushes.Transparent;
        /// <summary>
        /// Three period sets, one per level set. The PeriodDev value sizes the high/low window, the
        /// TRD series, its EMA and the standard deviation, and it also sets the warm-up guard. The
        /// fast and slow periods feed the EMA comparison that picks the set's side.
        /// </summary>
        private int nPeriodDev1=20;
        private int nPeriodFastMA1=5;
        private int nPeriodSlowMA1=15;
        private int nPeriodDev2=20;
        private int nPeriodFastMA2=20;
        private int nPeriodSlowMA2=60;
        private int nPeriodDev3 = 45;
        private int nPeriodFastMA3 = 42;
        private int nPeriodSlowMA3 = 85;
        /// <summary>
        /// Display, color, style and width options for the three warning plots. Configure applies
        /// the fast options to plot 1, the average options to plot 5 and the slow options to plot
        /// 9.
        /// </summary>
        private bool bDisplayFastLine = true; 
        private Brush pFastLine = Brushes.Red; 
        private DashStyleHelper eFastLineStyle = DashStyleHelper.Dash;
        private int nFastLineWidth = 2;
        private bool bDisplayAverageLine = true;
        private Brush pAverageLine = Brushes.Yellow; 
        private DashStyleHelper eAverageLineStyle = DashStyleHelper.Dash;
        private int nAverageLineWidth = 2;
        private bool bDisplaySlowLine = true;
        private Brush pSlowLine = Brushes.Green; 
        private DashStyleHelper eSlowLineStyle = DashStyleHelper.Dash;
        private int nSlowLineWidth = 2;
        /// <summary>
        /// When set, Configure writes the current trend-line settings to the template file, and
        /// bLoadTemplate then reads them back. sReportName forms part of the file name.
        /// </summary>
        private bool bSaveTemplate;
        private bool bLoadTemplate = false;
        private string sReportName= "OBVIVAN_JOBV Report";

        /// <summary>
        /// SetDefaults registers the defaults and plots. Configure runs the template save and load,
        /// then adjusts plots that already exist by that point.
        /// </summary>
        protected override void OnStateChange()
		{
            if (State == State.SetDefaults)
            {
                Description									= @"Enter the description for your new custom Indicator here.";
                Name										= "OBVIVAN_JOBV";
                // With OnBarClose, OnBarUpdate sees only completed bars, so index [0] is the bar
                // that just closed and [1] is the bar before it.
                Calculate									= Calculate.OnBarClose;
                // As an overlay, every plot draws on the price panel.
                IsOverlay									= true;
                DisplayInDataBox							= false;
                PaintPriceMarkers							= true;
                ScaleJustification							= ScaleJustification.Right;
                IsSuspendedWhileInactive					= true;
                // Plot appearance is set in code during Configure rather than through the plots
                // section of the dialog.
                ArePlotsConfigurable						= false;
                var indicatorName = "GarsaLio";
                var myLicenseKeeper = "ABC123Trader";
                var myContactEmail = "register@vendor.example";
                var myWebsite = "https://vendor.example";
                VendorLicense(myLicenseKeeper, indicatorName, myWebsite, myContactEmail, null);
 
                // The order of the AddPlot calls fixes the Values indexes used by the series
                // properties: 0 is MajorTrend, 1 to 4 are Warning and Stop1 to Stop3, 5 to 8 are
                // Warning1 and Stop11 to Stop31, and 9 to 12 are Warning11 and Stop111 to Stop311.
                // Inserting or reordering a plot shifts every later index, which breaks those
                // properties and the Plots[1], [5] and [9] settings in Configure.
                AddPlot(new Stroke(Brushes.Transparent,nLineWidth), PlotStyle.Line, "MajorTrend");

                // The warning plots start as red, yellow and green. Configure then overrides them
                // with the fast, average and slow line settings.
                AddPlot(Brushes.Red, "Warning"); 
                // Stop plots are added with transparent brushes, so by default only the warning
                // lines show, while the stop values stay readable through their series properties.
                AddPlot(Brushes.Transparent, "Stop1"); 
                AddPlot(Brushes.Transparent, "Stop2"); 
                AddPlot(Brushes.Transparent, "Stop3"); 
   
                AddPlot(Brushes.Yellow, "Warning1");
                AddPlot(Brushes.Transparent, "Stop11"); 
                AddPlot(Brushes.Transparent, "Stop21"); 
                AddPlot(Brushes.Transparent, "Stop31"); 

                AddPlot(Brushes.Green, "Warning11"); 
                AddPlot(Brushes.Transparent, "Stop111"); 
                AddPlot(Brushes.Transparent, "Stop211"); 
                AddPlot(Brushes.Transparent, "Stop311"); 
           }
            else if (State == State.Configure)
            {
                // Save runs before load, so with both options on, the file just written from the
                // current fields is the one that gets read back.
                if (bSaveTemplate)
                    SaveTemplateParameters();
                // Loading overwrites the trend-line fields in place. A missing file leaves them
                // unchanged, because readParameters then returns false without assigning anything.
                if (bLoadTemplate)
                    readParameters();
                Name = "";
                // Plots[1] is the Warning plot of the first set (Values[1]).
                Plots[1].Width = nFastLineWidth;
                Plots[1].DashStyleHelper = eFastLineStyle;
                // Hiding sets the brush to Transparent rather than removing the plot, so the
                // values are still computed and exposed.
                if (!bDisplayFastLine)
                    Plots[1].Brush = Brushes.Transparent;
                else
                    Plots[1].Brush = pFastLine;
                // Plots[5] is Warning1 of the second set.
                Plots[5].Width = nAverageLineWidth;
                if (!bDisplayAverageLine)
                    Plots[5].Brush = Brushes.Transparent;
                else
                    Plots[5].Brush = pAverageLine;
                Plots[5].DashStyleHelper = eAverageLineStyle;
                // Plots[9] is Warning11 of the third set.
                Plots[9].Width = nSlowLineWidth;
                if (!bDisplaySlowLine)
                    Plots[9].Brush = Brushes.Transparent;
                else
                    Plots[9].Brush = pSlowLine;
                Plots[9].DashStyleHelper = eSlowLineStyle;
            }
		}
        /// <summary>
        /// CurrentBar variable holds the current count in the series.
        /// The CurrentBar returns an int value that represents the number of index in the data series.
        /// Ndex counter starts at zero.
        /// </summary>
		protected override void OnBarUpdate()
        {
            if (CurrentBar < 1) return;

			// With the default nPeriodDev1 of 20, the first set starts on CurrentBar 22. Every
			// later guard also returns from the method, so code below a guard waits for that guard
			// and all earlier ones. With the default nPeriodDev3 of 45, for example, the MACD and
			// major-trend steps wait for CurrentBar 47.
			if (CurrentBar <= nPeriodDev1+1) return;
            // Ties between the fast and slow EMA count as an up trend (see IsUpTrend).
            bool bIsUpTrend1 = IsUpTrend(nPeriodFastMA1, nPeriodSlowMA1);
            // Standard deviation over nPeriodDev1 bars of the nPeriodDev1-bar EMA of the TRD
            // series. It scales the gap between the warning line and each stop.
            double dStdEmaTrd1 = StdDev(EMA(TRD(nPeriodDev1), nPeriodDev1), nPeriodDev1)[0];

            // Highest high and lowest low of the last nPeriodDev1 bars, current bar included. On
            // the up side the levels hang below the high; on the down side they sit above the low.
            double dMax1 = MAX(High, nPeriodDev1)[0];
            double dMin1 = MIN(Low, nPeriodDev1)[0];
            double dTrd1 = TRD(nPeriodDev1)[0];
            // Up-side example with dMax1 110, dTrd1 4 and dStdEmaTrd1 1: warning 106, Stop1 105,
            // Stop2 103.8, Stop3 102.4. Down side with dMin1 100 and the same other values:
            // warning 104, Stop1 105, Stop2 106.2, Stop3 107.6. On either side each stop lies
            // beyond the warning line by 1, 2.2 and 3.6 deviations.
            double nWarning = (bIsUpTrend1) ? dMax1 - dTrd1 : dMin1 + dTrd1;
            double nStopLoss1 = (bIsUpTrend1) ? dMax1 - dTrd1 - (dStdEmaTrd1) : dMin1 + dTrd1 + (dStdEmaTrd1);
            double nStopLoss2 = (bIsUpTrend1) ? dMax1 - dTrd1 - (dStdEmaTrd1 * 2.2) : dMin1 + dTrd1 + (dStdEmaTrd1 * 2.2);
            double nStopLoss3 = (bIsUpTrend1) ? dMax1 - dTrd1 - (dStdEmaTrd1 * 3.6) : dMin1 + dTrd1 + (dStdEmaTrd1 * 3.6);
            // On the bar where the EMA comparison flips, the lookback is 1, so the levels jump to
            // the new side at once. On other bars it is 3, and the window includes the previous
            // bar. While the side holds, an up-side level therefore never falls below its previous
            // value and a down-side level never rises above it.
            var trendchange = isTrendChange(nPeriodFastMA1, nPeriodSlowMA1);
            var nMinMax = trendchange ? 1 : 3;

            // The raw values must be written to [0] before the MAX and MIN calls below. Those
            // windows read these same series, so they need the current raw value alongside the
            // earlier, already-held values.
            Warning[0] = nWarning;
            Stop1[0] = nStopLoss1;
            Stop2[0] = nStopLoss2;
            Stop3[0] = nStopLoss3;
            if (bIsUpTrend1)
            {
                // Example with lookback 3: Warning held 102 two bars ago and 104 one bar ago, and
                // the raw value now is 103. MAX gives 104, so the line stays flat instead of
                // dipping.
                Warning[0] = MAX(Warning, nMinMax)[0];
                Stop1[0] = MAX(Stop1, nMinMax)[0];
                Stop2[0] = MAX(Stop2, nMinMax)[0];
                Stop3[0] = MAX(Stop3, nMinMax)[0];
            }
            else
            {
                // Mirror of the up case, where MIN stops a down-side level from rising. For
                // example, previous values 98 and 97 with a raw 99 give 97.
                Warning[0] = MIN(Warning, nMinMax)[0];
                Stop1[0] = MIN(Stop1, nMinMax)[0];
                Stop2[0] = MIN(Stop2, nMinMax)[0];
                Stop3[0] = MIN(Stop3, nMinMax)[0];
            }
            
            // The second set repeats the first with the nPeriodDev2, nPeriodFastMA2 and
            // nPeriodSlowMA2 periods and writes plots 5 to 8. Its guard adds nothing with the
            // defaults, because nPeriodDev2 equals nPeriodDev1.
            if (CurrentBar <= nPeriodDev2+1) return;
            // Each set takes its side from its own EMA pair, so the three sets can sit on
            // different sides on the same bar.
            bool bIsUpTrend2 = IsUpTrend(nPeriodFastMA2, nPeriodSlowMA2);
            double dStdEmaTrd2 = StdDev(EMA(TRD(nPeriodDev2), nPeriodDev2), nPeriodDev2)[0];

            double dMax2 = MAX(High, nPeriodDev2)[0];
            double dMin2 = MIN(Low, nPeriodDev2)[0];
            double dTrd2 = TRD(nPeriodDev2)[0];
            double nWarning1 = (bIsUpTrend2) ? dMax2 - dTrd2 : dMin2 + dTrd2;
            double nStopLoss11 = (bIsUpTrend2) ? dMax2 - dTrd2 - (dStdEmaTrd2) : dMin2 + dTrd2 + (dStdEmaTrd2);
            double nStopLoss21 = (bIsUpTrend2) ? dMax2 - dTrd2 - (dStdEmaTrd2 * 2.2) : dMin2 + dTrd2 + (dStdEmaTrd2 * 2.2);
            double nStopLoss31 = (bIsUpTrend2) ? dMax2 - dTrd2 - (dStdEmaTrd2 * 3.6) : dMin2 + dTrd2 + (dStdEmaTrd2 * 3.6);
            // trendchange is overwritten here, so each set's lookback depends only on its own EMA
            // pair.
            trendchange = isTrendChange(nPeriodFastMA2, nPeriodSlowMA2);
            var nMinMax1 = trendchange ? 1 : 3;

            Warning1[0] = nWarning1;
            Stop11[0] = nStopLoss11;
            Stop21[0] = nStopLoss21;
            Stop31[0] = nStopLoss31;
            if (bIsUpTrend2)
            {
                Warning1[0] = MAX(Warning1, nMinMax1)[0];
                Stop11[0] = MAX(Stop11, nMinMax1)[0];
                Stop21[0] = MAX(Stop21, nMinMax1)[0];
                Stop31[0] = MAX(Stop31, nMinMax1)[0];
            }
            else
            {
                Warning1[0] = MIN(Warning1, nMinMax1)[0];
                Stop11[0] = MIN(Stop11, nMinMax1)[0];
                Stop21[0] = MIN(Stop21, nMinMax1)[0];
                Stop31[0] = MIN(Stop31, nMinMax1)[0];
            }
            
            // The third set uses the longest defaults (45, 42 and 85) and writes plots 9 to 12. It
            // holds the last guard, so everything below runs only from CurrentBar 47 with the
            // defaults.
            if (CurrentBar <= nPeriodDev3 + 1) return;
            bool bIsUpTrend3 = IsUpTrend(nPeriodFastMA3, nPeriodSlowMA3);
            double dStdEmaTrd3 = StdDev(EMA(TRD(nPeriodDev3), nPeriodDev3), nPeriodDev3)[0];

            double dMax3 = MAX(High, nPeriodDev3)[0];
            double dMin3 = MIN(Low, nPeriodDev3)[0];
            double dTrd3 = TRD(nPeriodDev3)[0];
            double nWarning11 = (bIsUpTrend3) ? dMax3 - dTrd3 : dMin3 + dTrd3;
            double nStopLoss111 = (bIsUpTrend3) ? dMax3 - dTrd3 - (dStdEmaTrd3) : dMin3 + dTrd3 + (dStdEmaTrd3);
            double nStopLoss211 = (bIsUpTrend3) ? dMax3 - dTrd3 - (dStdEmaTrd3 * 2.2) : dMin3 + dTrd3 + (dStdEmaTrd3 * 2.2);
            double nStopLoss311 = (bIsUpTrend3) ? dMax3 - dTrd3 - (dStdEmaTrd3 * 3.6) : dMin3 + dTrd3 + (dStdEmaTrd3 * 3.6);
            trendchange = isTrendChange(nPeriodFastMA3, nPeriodSlowMA3);
            var nMinMax2 = trendchange ? 1 : 3;

            Warning11[0] = nWarning11;
            Stop111[0] = nStopLoss111;
            Stop211[0] = nStopLoss211;
            Stop311[0] = nStopLoss311;
            if (bIsUpTrend3)
            {
                Warning11[0] = MAX(Warning11, nMinMax2)[0];
                Stop111[0] = MAX(Stop111, nMinMax2)[0];
                Stop211[0] = MAX(Stop211, nMinMax2)[0];
                Stop311[0] = MAX(Stop311, nMinMax2)[0];
            }
            else
            {
                Warning11[0] = MIN(Warning11, nMinMax2)[0];
                Stop111[0] = MIN(Stop111, nMinMax2)[0];
                Stop211[0] = MIN(Stop211, nMinMax2)[0];
                Stop311[0] = MIN(Stop311, nMinMax2)[0];
            }

            // Both flags change only when all three warning lines move the same way. A bar where
            // any one of them is flat or disagrees matches neither test and leaves both flags as
            // they were.
            if (Warning[0] > Warning[1] && Warning1[0] > Warning1[1] && Warning11[0] > Warning11[1])
            {
                bDevUpTrend = true;
                bDevDownTrend = false;
            }
            if (Warning[0] < Warning[1] && Warning1[0] < Warning1[1] && Warning11[0] < Warning11[1])
            {
                bDevUpTrend = false;
                bDevDownTrend = true;
            }
            // MACD with fast 30, slow 58 and smoothing 9. Only its sign is used, through
            // bAboveMacd and bBelowMacd.
            dMacd = MACD(30, 58, 9)[0];
            // StochRSI values run from 0 to 1, so the 0.5 in the signal tests is the midpoint.
            dStoch50 = StochRSI(50)[0];
            dStoch200 = StochRSI(200)[0];

            // The major-trend line is a 120-bar EMA of on-balance volume, so the one-bar change
            // passed to GetAngle is a volume difference, which GetAngle divides by TickSize.
            nMajorTrend = EMA(OBV(), 120)[0];
            MajorTrend[0] = nMajorTrend;

            // This guard adds to the period guards and matters only when the periods are low
            // enough to let bars 11 and below through. On bars that skip this block, dAngle keeps
            // its last value.
            if (CurrentBar>11)
            {
                // Example: a change of 10 TickSize units gives atan2(10, 10) = 45 degrees. With
                // the default nTrendStrength of 50, the change must exceed about 11.9 units (10 ×
                // tan 50°) to count as strong.
                dAngle = GetAngle(nMajorTrend, MajorTrend[1], TickSize);
                // The color tests run in sequence and the last true one wins. An angle of 30
                // passes both > 0 and > 10 and ends on pMidTrendColor, while 60 ends on
                // pRisingTrendlColor. An angle of exactly 0 matches no test, so that bar keeps the
                // plot's own brush.
                if (dAngle > 0) PlotBrushes[0][0] = pFallingTrendColor;
                if (dAngle > 10) PlotBrushes[0][0] = pMidTrendColor;
                if (dAngle > nTrendStrength)
                {
                    PlotBrushes[0][0] = pRisingTrendlColor;
                    // bStrongUp changes only on the first strong up bar after a strong down phase
                    // or at the start, so further strong up bars leave it alone.
                    if (!bStrongUp)
                    {
                        DrawOnPricePanel = true;
                        bStrongUp = true;
                        DrawOnPricePanel = false;
                    }
                }
                // Negative mirror of the tests above: -30 ends on pMidDownTrendColor and -60 ends
                // on pRisingDownTrendlColor.
                if (dAngle < 0) PlotBrushes[0][0] = pFallingDownTrendColor;
                if (dAngle < -10) PlotBrushes[0][0] = pMidDownTrendColor;
                if (dAngle < -nTrendStrength)
                {
                    PlotBrushes[0][0] = pRisingDownTrendlColor;
                    // Mirror of the up case: bStrongUp is cleared only on the first strong down
                    // bar after a strong up phase.
                    if (bStrongUp)
                    {
                        DrawOnPricePanel = true;
                        bStrongUp = false;
                        DrawOnPricePanel = false;
                    }
                }
            }

            // Value is Values[0], the MajorTrend series just written, so this compares the
            // major-trend line with its previous bar.
            if (Value[0] > Value[1])
            {
                bDownColor = false;
                bUpColor = true;
            }
            else
            {
                bDownColor = true;
                bUpColor = false;
            }
            // A MACD of exactly 0 takes the else branch and counts as below.
            if (dMacd > 0)
            {
                bAboveMacd = true;
                bBelowMacd = false;
            }
            else
            {
                bAboveMacd = false;
                bBelowMacd = true;
            }
            // Up signal requires all of the following: a positive MACD, both StochRSI readings
            // above 0.5 with the 50-period one higher, a rising major-trend line, a unanimous
            // warning-line rise still latched in bDevUpTrend, a slope steeper than nTrendStrength,
            // and no up signal since the last down signal.
            if (bAboveMacd && !bArrowUpDrawn && dStoch50 > 0.5 && dStoch200 > 0.5 && dStoch50 > dStoch200 && bUpColor && bDevUpTrend && dAngle > nTrendStrength)
            {
                if (bDisplayVerticalLine)
                {
                    // Tags include CurrentBar, so each signal bar gets its own drawings instead of
                    // replacing earlier ones. This first line is drawn under whatever
                    // DrawOnPricePanel value is current. The second line, drawn when bDrawOnChart
                    // is set, is drawn with it switched on.
                    Draw.VerticalLine(this, "UpLineP" + CurrentBar.ToString(), Time[0], pUpTrendLine, eVerticalLineStyle, nVerticalLineWidth);
                    DrawOnPricePanel = true;
                    if (bDrawOnChart)
                        Draw.VerticalLine(this, "UpLine" + CurrentBar.ToString(), Time[0], pUpTrendLine, eVerticalLineStyle, nVerticalLineWidth);
                    DrawOnPricePanel = false;
                }
                if (bDisplayArrow)
                {
                    DrawOnPricePanel = true;
                    // The arrow sits one tick below the bar's low in the up color. The false
                    // argument is isAutoScale, so the arrow does not stretch the chart's price
                    // scale.
                    Draw.ArrowUp(this, "arrowUp" + CurrentBar.ToString(), false, 0, Low[0] - 1 * TickSize, pUpTrendLine);
                    DrawOnPricePanel = false;
                }
                bArrowUpDrawn = true;
                bArrowDownDrawn = false;
            }
            // The down signal mirrors the up test with every comparison reversed. A MACD of
            // exactly 0 can fire it, because zero sets bBelowMacd.
            if (bBelowMacd && !bArrowDownDrawn && dStoch50 < 0.5 && dStoch200 < 0.5 && dStoch50 < dStoch200 && bDownColor && bDevDownTrend && dAngle < -nTrendStrength)
            {
                if (bDisplayVerticalLine)
                {
                    // Same pair of vertical lines as the up signal, tagged DownLineP and DownLine
                    // plus the bar number.
                    Draw.VerticalLine(this, "DownLineP" + CurrentBar.ToString(), Time[0], pDownTrendLine, eVerticalLineStyle, nVerticalLineWidth);
                    DrawOnPricePanel = true;
                    if (bDrawOnChart)
                        Draw.VerticalLine(this, "DownLine" + CurrentBar.ToString(), Time[0], pDownTrendLine, eVerticalLineStyle, nVerticalLineWidth);
                }
                // This reset sits outside the vertical-line block, so it runs even when vertical
                // lines are turned off.
                DrawOnPricePanel = false;
                if (bDisplayArrow)
                {
                    DrawOnPricePanel = true;
                    // The down arrow's y value is one tick below the bar's high, in the down color
                    // and without autoscaling.
                    Draw.ArrowDown(this, "arrowDown" + CurrentBar.ToString(), false, 0, High[0] - 1 * TickSize, pDownTrendLine);
                    DrawOnPricePanel = false;
                }
                bArrowUpDrawn = false;
                bArrowDownDrawn = true;
            }
        }

        /// <summary>
        /// Called once per set with that set's fast and slow periods. The result picks the side the
        /// set's levels are built on: below the highest high or above the lowest low.
        /// </summary>
        protected bool IsUpTrend(int nPeriodFastMA, int nPeriodSlowMA)
        {
            return EMA(Close, nPeriodFastMA)[0] >= EMA(Close, nPeriodSlowMA)[0];
        }

        /// <summary>
        /// Returns true only on the bar where the fast/slow EMA ordering differs from the previous
        /// bar, meaning the same test as IsUpTrend has flipped. It reads [1], so it needs at least
        /// one earlier bar.
        /// </summary>
        protected bool isTrendChange(int nPeriodFastMA, int nPeriodSlowMA)
        {
            // Compares the current and previous bar under the same >= rule as IsUpTrend, so moving
            // from a tie to fast-below-slow counts as a change.
            bool result = EMA(Close, nPeriodFastMA)[0] >= EMA(Close, nPeriodSlowMA)[0];
            bool prev_result = EMA(Close, nPeriodFastMA)[1] >= EMA(Close, nPeriodSlowMA)[1];
            return !(result == prev_result);
        }

        /// <summary>
        /// Turns a one-bar change into an angle in degrees. The change in TickSize units is the
        /// rise and a fixed 10 is the run, and 57.2957… is 180/π, which converts radians to
        /// degrees. Because the run is positive, results lie between -90 and 90, and a zero change
        /// gives 0.
        /// </summary>
        private static double GetAngle(double dY0, double dY1, double dTickSize)
        {
            int nX2minusX1 = 10;
            double dRiseTicks = (dY0 - dY1) / dTickSize;
            // Example: a change of -25 units gives atan2(-25, 10) ≈ -68.2 degrees, which is below
            // -50 and so counts as a strong down slope with the default threshold.
            return Math.Atan2(dRiseTicks, nX2minusX1) * 57.29577951308232;
        }
        #region Properties
		/// <summary>
		/// Shows or hides both vertical lines on a signal bar. Arrows are controlled separately by
		/// DisplayArrow.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Vertical Line", GroupName = "Trend Line", Order = -2)]
		public bool DisplayVerticalLine
		{
			get { return bDisplayVerticalLine; }
			set { bDisplayVerticalLine = value; }
		}
        /// <summary>
        /// Hidden from the property grid, so it keeps its default of true unless code or a loaded
        /// template changes it.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Line On Chart", GroupName = "Trend Line", Order = -1)]
        [Browsable(false)]
        public bool DrawOnChart
        {
            get { return bDrawOnChart; }
            set { bDrawOnChart = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Arrow On Chart", GroupName = "Trend Line", Order = 0)]
        public bool DisplayArrow
        {
            get { return bDisplayArrow; }
            set { bDisplayArrow = value; }
        }

        /// <summary>
        /// Brush properties are marked XmlIgnore and paired with a hidden string property that the
        /// workspace saves through Serialize.BrushToString and StringToBrush. Every brush in this
        /// class uses the same pair pattern.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Up Trend Color", GroupName = "Trend Line", Order = 1)]
        public Brush UpTrendLine
        {
            get {return pUpTrendLine;}
            set { pUpTrendLine = value;}
        }
        [Browsable(false)]
        public string pUpTrendLineSerialize
        {
            get { return Serialize.BrushToString(pUpTrendLine); }
            set { pUpTrendLine = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Down Trend Color", GroupName = "Trend Line", Order = 2)]
        public Brush DownTrendLine
        {
            get {return pDownTrendLine;}
            set { pDownTrendLine = value;}
        }
        [Browsable(false)]
        public string pDownTrendLineSerialize
        {
            get { return Serialize.BrushToString(pDownTrendLine); }
            set { pDownTrendLine = Serialize.StringToBrush(value); }
        }
		[Display(ResourceType = typeof(Custom.Resource), Name = "Vertical Line Style", GroupName = "Trend Line", Order = 3)]
		public DashStyleHelper VerticalLineStyle
		{
			get { return eVerticalLineStyle; }
			set { eVerticalLineStyle = value; }
		}

		/// <summary>
		/// Values below 1 are raised to 1, so 0 or -3 both become 1. The other width and period
		/// setters below use the same floor.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Vertical Line Width", GroupName = "Trend Line", Order = 4)]
		public int VerticalLineWidth
		{
			get { return nVerticalLineWidth; }
			set { nVerticalLineWidth = Math.Max(1, value); }
		}
        /// <summary>
        /// Values below 20 are raised to 20, so 10 becomes 20. The angle test therefore needs at
        /// least 20 degrees to count a slope as strong.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Trend Strength", GroupName = "Trend", Order = -1)]
        public int TrendStrength
        {
            get { return nTrendStrength; }
            set { nTrendStrength = Math.Max(20, value); }
        }
        /// <summary>
        /// Width used for the MajorTrend stroke when SetDefaults adds the plot. It is also one of
        /// the fields written to the template.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Width", GroupName = "Trend", Order = 0)]
        public int LineWidth
        {
            get { return nLineWidth; }
            set { nLineWidth = Math.Max(1, value); }
        }
        /// <summary>
        /// Values[0], the EMA of on-balance volume. It is public so code holding an instance can
        /// read it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> MajorTrend
        {
            get { return Values[0]; }
        }
        /// <summary>
        /// The slope colors are hidden from the grid. With Transparent defaults, they only show if
        /// code or a loaded template sets them.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Weak Up Trend Color", GroupName = "Trend", Order = 1)]
        public Brush FallingTrendColor
        {
            get { return pFallingTrendColor; }
            set { pFallingTrendColor = value; }
        }
        [Browsable(false)]
        public string FallingTrendColorSerialize
        {
            get { return Serialize.BrushToString(pFallingTrendColor); }
            set { pFallingTrendColor = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Strong  up Trend Color", GroupName = "Trend", Order = 3)]
        public Brush RisingTrendlColor
        {
            get { return pRisingTrendlColor; }
            set { pRisingTrendlColor = value; }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Intermediate up Trend Color", GroupName = "Trend", Order = 2)]
        [Browsable(false)]
        public Brush MidTrendColor
        {
            get { return pMidTrendColor; }
            set { pMidTrendColor = value; }
        }
        [Browsable(false)]
        public string pMidTrendColorSerialize
        {
            get { return Serialize.BrushToString(pMidTrendColor); }
            set { pMidTrendColor = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Weak Down Trend Color", GroupName = "Trend", Order = 4)]
        [Browsable(false)]
        public Brush FallingDownTrendColor
        {
            get { return pFallingDownTrendColor; }
            set { pFallingDownTrendColor = value; }
        }
        [Browsable(false)]
        public string pFallingDownTrendColorSerialize
        {
            get { return Serialize.BrushToString(pFallingDownTrendColor); }
            set { pFallingDownTrendColor = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Strong  Down Trend Color", GroupName = "Trend", Order = 6)]
        public Brush RisingDownTrendlColor
        {
            get { return pRisingDownTrendlColor; }
            set { pRisingDownTrendlColor = value; }
        }
        [Browsable(false)]
        public string pRisingDownTrendlColorSerialize
        {
            get { return Serialize.BrushToString(pRisingDownTrendlColor); }
            set { pRisingDownTrendlColor = Serialize.StringToBrush(value); }
        }
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Intermediate Down Trend Color", GroupName = "Trend", Order = 5)]
        [Browsable(false)]
        public Brush MidDownTrendColor
        {
            get { return pMidDownTrendColor; }
            set { pMidDownTrendColor = value; }
        }
        [Browsable(false)]
        public string pMidDownTrendColorSerialize
        {
            get { return Serialize.BrushToString(pMidDownTrendColor); }
            set { pMidDownTrendColor = Serialize.StringToBrush(value); }
        }
        [Browsable(false)]
        public string RisingTrendlColorSerialize
        {
            get { return Serialize.BrushToString(pRisingTrendlColor); }
            set { pRisingTrendlColor = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Period properties are hidden from the grid and not saved in the template, so the
        /// defaults apply unless code sets them. Each is floored at 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 1", GroupName = "Dev1", Order = 0)]
        [Browsable(false)]
        public int PeriodDev1
        {
            get { return nPeriodDev1; }
            set { nPeriodDev1 = Math.Max(1, value); }
        }
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 1 FastMA", GroupName = "Dev1", Order = 1)]
        public int PeriodFastMA1
        {
            get { return nPeriodFastMA1; }
            set { nPeriodFastMA1 = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 1 SlowMA", GroupName = "Dev1", Order = 1)]
        [Browsable(false)]
        public int PeriodSlowMA1
        {
            get { return nPeriodSlowMA1; }
            set { nPeriodSlowMA1 = Math.Max(1, value); }
        }
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 2", GroupName = "Dev2", Order = 0)]
        public int PeriodDev2
        {
            get { return nPeriodDev2; }
            set { nPeriodDev2 = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 2 FastMA", GroupName = "Dev2", Order = 1)]
        [Browsable(false)]
        public int PeriodFastMA2
        {
            get { return nPeriodFastMA2; }
            set { nPeriodFastMA2 = Math.Max(1, value); }
        }
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 2 SlowMA", GroupName = "Dev2", Order = 1)]
        public int PeriodSlowMA2
        {
            get { return nPeriodSlowMA2; }
            set { nPeriodSlowMA2 = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 3", GroupName = "Dev3", Order = 0)]
        [Browsable(false)]
        public int PeriodDev3
        {
            get { return nPeriodDev3; }
            set { nPeriodDev3 = Math.Max(1, value); }
        }
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 3 FastMA", GroupName = "Dev3", Order = 1)]
        public int PeriodFastMA3
        {
            get { return nPeriodFastMA3; }
            set { nPeriodFastMA3 = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period 3 SlowMA", GroupName = "Dev3", Order = 1)]
        [Browsable(false)]
        public int PeriodSlowMA3
        {
            get { return nPeriodSlowMA3; }
            set { nPeriodSlowMA3 = Math.Max(1, value); }
        }
        /// <summary>
        /// Affects only the brush of plot 1 in Configure, not the computation of the values.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Fast Line", GroupName = "Fast Line", Order = 0)]
        public bool DisplayFastLine
        {
            get { return bDisplayFastLine; }
            set { bDisplayFastLine = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Fast Line Color", GroupName = "Fast Line", Order = 1)]
        [XmlIgnore]
        public Brush FastLine
        {
            get { return pFastLine; }
            set { pFastLine = value; }
        }
        [Browsable(false)]
        public string pFastLineSerialize
        {
            get { return Serialize.BrushToString(pFastLine); }
            set { pFastLine = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Fast Line Style", GroupName = "Fast Line", Order = 3)]
        public DashStyleHelper FastLineStyle
        {
            get { return eFastLineStyle; }
            set { eFastLineStyle = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Fast Line Width", GroupName = "Fast Line", Order = 4)]
        public int FastLineWidth
        {
            get { return nFastLineWidth; }
            set { nFastLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Average Line", GroupName = "Average Line", Order = 0)]
        public bool DisplayAverageLine
        {
            get { return bDisplayAverageLine; }
            set { bDisplayAverageLine = value; }
        }

        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Average Line Color", GroupName = "Average Line", Order = 1)]
        public Brush AverageLine
        {
            get { return pAverageLine; }
            set { pAverageLine = value; }
        }
        [Browsable(false)]
        public string pAverageLineSerialize
        {
            get { return Serialize.BrushToString(pAverageLine); }
            set { pAverageLine = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Average Line Style", GroupName = "Average Line", Order = 3)]
        public DashStyleHelper AverageLineStyle
        {
            get { return eAverageLineStyle; }
            set { eAverageLineStyle = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Average Line Width", GroupName = "Average Line", Order = 4)]
        public int AverageLineWidth
        {
            get { return nAverageLineWidth; }
            set { nAverageLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Slow Line", GroupName = "Slow Line", Order = 0)]
        public bool DisplaySlowLine
        {
            get { return bDisplaySlowLine; }
            set { bDisplaySlowLine = value; }
        }

        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Slow Line Color", GroupName = "Slow Line", Order = 1)]
        public Brush SlowLine
        {
            get { return pSlowLine; }
            set { pSlowLine = value; }
        }
        [Browsable(false)]
        public string pSlowLineSerialize
        {
            get { return Serialize.BrushToString(pSlowLine); }
            set { pSlowLine = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Slow Line Style", GroupName = "Slow Line", Order = 3)]
        public DashStyleHelper SlowLineStyle
        {
            get { return eSlowLineStyle; }
            set { eSlowLineStyle = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Slow Line Width", GroupName = "Slow Line", Order = 4)]
        public int SlowLineWidth
        {
            get { return nSlowLineWidth; }
            set { nSlowLineWidth = Math.Max(1, value); }
        }
        /// <summary>
        /// Series properties expose the level sets by Values index. These indexes must match the
        /// AddPlot order in SetDefaults.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Warning
        {
            get { return Values[1]; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop1
        {
            get { return Values[2]; }
        }
   
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Stop2
        {
            get { return Values[3]; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop3
        {
            get { return Values[4]; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Warning1
        {
            get { return Values[5]; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop11
        {
            get { return Values[6]; }
        }
  
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Stop21
        {
            get { return Values[7]; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop31
        {
            get { return Values[8]; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Warning11
        {
            get { return Values[9]; }
        }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop111
        {
            get { return Values[10]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Stop211
        {
            get { return Values[11]; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Stop311
        {
            get { return Values[12]; }
        }
        /// <summary>
        /// Read in Configure, so a change takes effect the next time the indicator is configured.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        {
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        {
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }
        /// <summary>
        /// Hidden from the grid. Together with a fixed suffix it forms the template file name, so
        /// different names keep separate templates.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
        [Browsable(false)]
        public string ReportName
        {
            get { return sReportName; }
            set { sReportName = value; }
        }
        #endregion

        #region Template Save/Load
        /// <summary>
        /// Writes one line to a file named after ReportName with an " OBVIVAN_JOBV.csv" suffix, in
        /// a fixed folder under the user's Documents. The folder is created if it is missing, and
        /// any earlier file of the same name is overwritten.
        /// </summary>
        public void SaveTemplateParameters()
        {
            string path = Environment.ExpandEnvironmentVariables(@"%userprofile%") + @"\Documents\ABC123IndicatorTemplates";
            bool exists = System.IO.Directory.Exists(path);

            if (!exists)
                System.IO.Directory.CreateDirectory(path);
            string sw1=""; 
            StreamWriter writetext = new StreamWriter(Environment.ExpandEnvironmentVariables(@"%userprofile%") + @"\Documents\ABC123IndicatorTemplates\"+sReportName + @" OBVIVAN_JOBV.csv");
            // The field order here is the contract with readParameters, which reads indexes 0 to
            // 14 in exactly this order. Brushes are written with ToString, giving the hex text
            // that FindColor matches, and the dash style is written by enum name, which
            // FindDashStyleValue matches. The periods and the fast, average and slow line settings
            // are not saved.
            sw1 =  bDisplayVerticalLine+","+ bDrawOnChart+","+ bDisplayArrow+","+  pUpTrendLine+","+ pDownTrendLine+","+ eVerticalLineStyle+","+ nVerticalLineWidth+","+ nTrendStrength+","+ nLineWidth+","+ pFallingTrendColor+","+ pRisingTrendlColor+","+ pMidTrendColor+"," +pFallingDownTrendColor+"," +pRisingDownTrendlColor+"," +pMidDownTrendColor;
            writetext.WriteLine(sw1);
            // Close flushes the buffered line to the file. Without it the line could fail to be
            // written.
            writetext.Close();
        }
        /// <summary>
        /// Returns true after loading, and false with no field changed when the file does not
        /// exist.
        /// </summary>
        public bool readParameters()
        {
            string[] words;
            char[] delimiterChars = { ',' };
            string path1 = Path.Combine(Environment.ExpandEnvironmentVariables(@"%userprofile%") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + @" OBVIVAN_JOBV.csv");
            if (File.Exists(path1))
            {
                // Only the first line of the file is read.
                StreamReader myfile=new StreamReader(Environment.ExpandEnvironmentVariables(@"%userprofile%") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + @" OBVIVAN_JOBV.csv");
                // An empty file makes ReadLine return null, and the Split on the next line then
                // throws.
                string myLine = myfile.ReadLine();
                // RemoveEmptyEntries drops empty fields, which shifts every later index. A line
                // with fewer than 15 fields throws on the missing index, and bool.Parse or
                // int.Parse throw on text they cannot parse.
                words = myLine.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                bDisplayVerticalLine = bool.Parse(words[0]);
                bDrawOnChart = bool.Parse(words[1]);
                bDisplayArrow = bool.Parse(words[2]);
                pUpTrendLine = FindColor(words[3]);
                pDownTrendLine = FindColor(words[4]);
                eVerticalLineStyle = FindDashStyleValue(words[5]);
                // Values go straight into the fields rather than through the property setters, so
                // the floors of 1 and 20 do not apply to widths and TrendStrength read here.
                nVerticalLineWidth = int.Parse(words[6]);
                nTrendStrength = int.Parse(words[7]);
                nLineWidth = int.Parse(words[8]);
                pFallingTrendColor = FindColor(words[9]);
                pRisingTrendlColor = FindColor(words[10]);
                pMidTrendColor = FindColor(words[11]);
                pFallingDownTrendColor = FindColor(words[12]);
                pRisingDownTrendlColor = FindColor(words[13]);
                pMidDownTrendColor = FindColor(words[14]);
                myfile.Close();
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Maps a DashStyleHelper name back to its value, and any text it does not list yields
        /// Solid. Equals here is case-sensitive, so "dash" does not match "Dash".
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper dashStyleHelper= DashStyleHelper.Solid;

            if(sEnumType.Equals("Solid"))
                    dashStyleHelper= DashStyleHelper.Solid;
            if(sEnumType.Equals("Dash"))
                    dashStyleHelper= DashStyleHelper.Dash;
            if(sEnumType.Equals("DashDotDot"))
                    dashStyleHelper= DashStyleHelper.DashDotDot;
            if(sEnumType.Equals("Dot"))
                    dashStyleHelper= DashStyleHelper.Dot;
            if(sEnumType.Equals("DashDot"))
                    dashStyleHelper= DashStyleHelper.DashDot;
            return dashStyleHelper;
        }

        /// <summary>
        /// Same pattern for PlotStyle names, where unmatched text yields Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle plotStyle= PlotStyle.Line;

            if(sEnumType.Equals("Line"))
                    plotStyle= PlotStyle.Line;
            if(sEnumType.Equals("Bar"))
                    plotStyle= PlotStyle.Bar;
            if(sEnumType.Equals("Block"))
                    plotStyle= PlotStyle.Block;
            if(sEnumType.Equals("Cross"))
                    plotStyle= PlotStyle.Cross;
            if(sEnumType.Equals("Dot"))
                    plotStyle= PlotStyle.Dot;
            if(sEnumType.Equals("Hash"))
                    plotStyle= PlotStyle.Hash;
            if(sEnumType.Equals("HLine"))
                    plotStyle= PlotStyle.HLine;
            if(sEnumType.Equals("Square"))
                    plotStyle= PlotStyle.Square;
            if(sEnumType.Equals("TriangleDown"))
                    plotStyle= PlotStyle.TriangleDown;
            if(sEnumType.Equals("TriangleLeft"))
                    plotStyle= PlotStyle.TriangleLeft;
            if(sEnumType.Equals("TriangleRight"))
                    plotStyle= PlotStyle.TriangleRight;
            if(sEnumType.Equals("TriangleUp"))
                    plotStyle= PlotStyle.TriangleUp;
            return plotStyle;
        }

        /// <summary>
        /// Compares the text with a fixed list of hex strings for named brushes and returns the
        /// last match. Unmatched text, such as a custom color, gives Green. The Aqua and Cyan
        /// entries use the same string, as do Fuchsia and Magenta, so the later entry wins and
        /// those read back as Cyan and Magenta.
        /// </summary>
        public Brush FindColor(string sColor)
        {
             Brush brush = Brushes.Green;
       
            if(sColor.Equals("#FFF0F8FF"))
                brush = Brushes.AliceBlue;
            if(sColor.Equals("#FFFAEBD7"))
                brush = Brushes.AntiqueWhite;
            if(sColor.Equals("#FF00FFFF"))
                brush = Brushes.Aqua;
            if(sColor.Equals("#FF7FFFD4"))
                brush = Brushes.Aquamarine;
            if(sColor.Equals("#FFF0FFFF"))
                brush = Brushes.Azure;
            if(sColor.Equals("#FFF5F5DC"))
                brush = Brushes.Beige;
            if(sColor.Equals("#FFFFE4C4"))
                brush = Brushes.Bisque;
            if(sColor.Equals("#FF000000"))
                brush = Brushes.Black;
            if(sColor.Equals("#FFFFEBCD"))
                brush = Brushes.BlanchedAlmond;
            if(sColor.Equals("#FF0000FF"))
                brush = Brushes.Blue;
            if(sColor.Equals("#FF8A2BE2"))
                brush = Brushes.BlueViolet;
            if(sColor.Equals("#FFA52A2A"))
                brush = Brushes.Brown;
            if(sColor.Equals("#FFDEB887"))
                brush = Brushes.BurlyWood;
            if(sColor.Equals("#FF5F9EA0"))
                brush = Brushes.CadetBlue;
            if(sColor.Equals("#FF7FFF00"))
                brush = Brushes.Chartreuse;
            if(sColor.Equals("#FFD2691E"))
                brush = Brushes.Chocolate;
            if(sColor.Equals("#FFFF7F50"))
                brush = Brushes.Coral;
            if(sColor.Equals("#FF6495ED"))
                brush = Brushes.CornflowerBlue;
            if(sColor.Equals("#FFFFF8DC"))
                brush = Brushes.Cornsilk;
            if(sColor.Equals("#FFDC143C"))
                brush = Brushes.Crimson;
            if(sColor.Equals("#FF00FFFF"))
                brush = Brushes.Cyan;
    
            if(sColor.Equals("#FF00008B"))
                brush = Brushes.DarkBlue;
            if(sColor.Equals("#FF008B8B"))
                brush = Brushes.DarkCyan;
            if(sColor.Equals("#FFB8860B"))
                brush = Brushes.DarkGoldenrod;
            if(sColor.Equals("#FFA9A9A9"))
                brush = Brushes.DarkGray;
            if(sColor.Equals("#FF006400"))
                brush = Brushes.DarkGreen;
            if(sColor.Equals("#FFBDB76B"))
                brush = Brushes.DarkKhaki;
            if(sColor.Equals("#FF8B008B"))
                brush = Brushes.DarkMagenta;
            if(sColor.Equals("#FF556B2F"))
                brush = Brushes.DarkOliveGreen;
            if(sColor.Equals("#FFFF8C00"))
                brush = Brushes.DarkOrange;
            if(sColor.Equals("#FF9932CC"))
                brush = Brushes.DarkOrchid;
            if(sColor.Equals("#FF8B0000"))
                brush = Brushes.DarkRed;
            if(sColor.Equals("#FFE9967A"))
                brush = Brushes.DarkSalmon;
            if(sColor.Equals("#FF8FBC8F"))
                brush = Brushes.DarkSeaGreen;
            if(sColor.Equals("#FF483D8B"))
                brush = Brushes.DarkSlateBlue;
            if(sColor.Equals("#FF2F4F4F"))
                brush = Brushes.DarkSlateGray;
            if(sColor.Equals("#FF00CED1"))
                brush = Brushes.DarkTurquoise;
            if(sColor.Equals("#FF9400D3"))
                brush = Brushes.DarkViolet;
            if(sColor.Equals("#FFFF1493"))
                brush = Brushes.DeepPink;
            if(sColor.Equals("#FF00BFFF"))
                brush = Brushes.DeepSkyBlue;
            if(sColor.Equals("#FF696969"))
                brush = Brushes.DimGray;
            if(sColor.Equals("#FF1E90FF"))
                brush = Brushes.DodgerBlue;
            if(sColor.Equals("#FFB22222"))
                brush = Brushes.Firebrick;
            if(sColor.Equals("#FFFFFAF0"))
                brush = Brushes.FloralWhite;
            if(sColor.Equals("#FF228B22"))
                brush = Brushes.ForestGreen;
            if(sColor.Equals("#FFFF00FF"))
                brush = Brushes.Fuchsia;
            if(sColor.Equals("#FFDCDCDC"))
                brush = Brushes.Gainsboro;
            if(sColor.Equals("#FFF8F8FF"))
                brush = Brushes.GhostWhite;
            if(sColor.Equals("#FFFFD700"))
                brush = Brushes.Gold;
            if(sColor.Equals("#FFDAA520"))
                brush = Brushes.Goldenrod;
            if(sColor.Equals("#FF808080"))
                brush = Brushes.Gray;
            if(sColor.Equals("#FF008000"))
                brush = Brushes.Green;
            if(sColor.Equals("#FFADFF2F"))
                brush = Brushes.GreenYellow;
            if(sColor.Equals("#FFF0FFF0"))
                brush = Brushes.Honeydew;
            if(sColor.Equals("#FFFF69B4"))
                brush = Brushes.HotPink;
            if(sColor.Equals("#FFCD5C5C"))
                brush = Brushes.IndianRed;
            if(sColor.Equals("#FF4B0082"))
                brush = Brushes.Indigo;
            if(sColor.Equals("#FFFFFFF0"))
                brush = Brushes.Ivory;
            if(sColor.Equals("#FFF0E68C"))
                brush = Brushes.Khaki;
            if(sColor.Equals("#FFE6E6FA"))
                brush = Brushes.Lavender;
            if(sColor.Equals("#FFFFF0F5"))
                brush = Brushes.LavenderBlush;
            if(sColor.Equals("#FF7CFC00"))
                brush = Brushes.LawnGreen;
            if(sColor.Equals("#FFFFFACD"))
                brush = Brushes.LemonChiffon;
            if(sColor.Equals("#FFADD8E6"))
                brush = Brushes.LightBlue;
            if(sColor.Equals("#FFF08080"))
                brush = Brushes.LightCoral;
            if(sColor.Equals("#FFE0FFFF"))
                brush = Brushes.LightCyan;
            if(sColor.Equals("#FFFAFAD2"))
                brush = Brushes.LightGoldenrodYellow;
            if(sColor.Equals("#FFD3D3D3"))
                brush = Brushes.LightGray;
            if(sColor.Equals("#FF90EE90"))
                brush = Brushes.LightGreen;
            if(sColor.Equals("#FFFFB6C1"))
                brush = Brushes.LightPink;
            if(sColor.Equals("#FFFFA07A"))
                brush = Brushes.LightSalmon;
            if(sColor.Equals("#FF20B2AA"))
                brush = Brushes.LightSeaGreen;
            if(sColor.Equals("#FF87CEFA"))
                brush = Brushes.LightSkyBlue;
            if(sColor.Equals("#FF778899"))
                brush = Brushes.LightSlateGray;
            if(sColor.Equals("#FFB0C4DE"))
                brush = Brushes.LightSteelBlue;
            if(sColor.Equals("#FFFFFFE0"))
                brush = Brushes.LightYellow;
            if(sColor.Equals("#FF00FF00"))
                brush = Brushes.Lime;
            if(sColor.Equals("#FF32CD32"))
                brush = Brushes.LimeGreen;
            if(sColor.Equals("#FFFAF0E6"))
                brush = Brushes.Linen;
            if(sColor.Equals("#FFFF00FF"))
                brush = Brushes.Magenta;
            if(sColor.Equals("#FF800000"))
                brush = Brushes.Maroon;
            if(sColor.Equals("#FF66CDAA"))
                brush = Brushes.MediumAquamarine;
            if(sColor.Equals("#FF0000CD"))
                brush = Brushes.MediumBlue;
            if(sColor.Equals("#FFBA55D3"))
                brush = Brushes.MediumOrchid;
            if(sColor.Equals("#FF9370DB"))
                brush = Brushes.MediumPurple;
            if(sColor.Equals("#FF3CB371"))
                brush = Brushes.MediumSeaGreen;
            if(sColor.Equals("#FF7B68EE"))
                brush = Brushes.MediumSlateBlue;
            if(sColor.Equals("#FF00FA9A"))
                brush = Brushes.MediumSpringGreen;
            if(sColor.Equals("#FF48D1CC"))
                brush = Brushes.MediumTurquoise;
            if(sColor.Equals("#FFC71585"))
                brush = Brushes.MediumVioletRed;
            if(sColor.Equals("#FF191970"))
                brush = Brushes.MidnightBlue;
            if(sColor.Equals("#FFF5FFFA"))
                brush = Brushes.MintCream;
            if(sColor.Equals("#FFFFE4E1"))
                brush = Brushes.MistyRose;
            if(sColor.Equals("#FFFFE4B5"))
                brush = Brushes.Moccasin;
            if(sColor.Equals("#FFFFDEAD"))
                brush = Brushes.NavajoWhite;
            if(sColor.Equals("#FF000080"))
                brush = Brushes.Navy;
            if(sColor.Equals("#FFFDF5E6"))
                brush = Brushes.OldLace;
            if(sColor.Equals("#FF808000"))
                brush = Brushes.Olive;
            if(sColor.Equals("#FF6B8E23"))
                brush = Brushes.OliveDrab;
            if(sColor.Equals("#FFFFA500"))
                brush = Brushes.Orange;
            if(sColor.Equals("#FFFF4500"))
                brush = Brushes.OrangeRed;
            if(sColor.Equals("#FFDA70D6"))
                brush = Brushes.Orchid;
            if(sColor.Equals("#FFEEE8AA"))
                brush = Brushes.PaleGoldenrod;
            if(sColor.Equals("#FF98FB98"))
                brush = Brushes.PaleGreen;
            if(sColor.Equals("#FFAFEEEE"))
                brush = Brushes.PaleTurquoise;
            if(sColor.Equals("#FFDB7093"))
                brush = Brushes.PaleVioletRed;
            if(sColor.Equals("#FFFFEFD5"))
                brush = Brushes.PapayaWhip;
            if(sColor.Equals("#FFFFDAB9"))
                brush = Brushes.PeachPuff;
            if(sColor.Equals("#FFCD853F"))
                brush = Brushes.Peru;
            if(sColor.Equals("#FFFFC0CB"))
                brush = Brushes.Pink;
            if(sColor.Equals("#FFDDA0DD"))
                brush = Brushes.Plum;
            if(sColor.Equals("#FFB0E0E6"))
                brush = Brushes.PowderBlue;
            if(sColor.Equals("#FF800080"))
                brush = Brushes.Purple;
            if(sColor.Equals("#FFFF0000"))
                brush = Brushes.Red;
            if(sColor.Equals("#FFBC8F8F"))
                brush = Brushes.RosyBrown;
            if(sColor.Equals("#FF4169E1"))
                brush = Brushes.RoyalBlue;
            if(sColor.Equals("#FF8B4513"))
                brush = Brushes.SaddleBrown;
            if(sColor.Equals("#FFFA8072"))
                brush = Brushes.Salmon;
            if(sColor.Equals("#FFF4A460"))
                brush = Brushes.SandyBrown;
            if(sColor.Equals("#FF2E8B57"))
                brush = Brushes.SeaGreen;
            if(sColor.Equals("#FFFFF5EE"))
                brush = Brushes.SeaShell;
            if(sColor.Equals("#FFA0522D"))
                brush = Brushes.Sienna;
            if(sColor.Equals("#FFC0C0C0"))
                brush = Brushes.Silver;
            if(sColor.Equals("#FF87CEEB"))
                brush = Brushes.SkyBlue;
            if(sColor.Equals("#FF6A5ACD"))
                brush = Brushes.SlateBlue;
            if(sColor.Equals("#FF708090"))
                brush = Brushes.SlateGray;
            if(sColor.Equals("#FFFFFAFA"))
                brush = Brushes.Snow;
            if(sColor.Equals("#FF00FF7F"))
                brush = Brushes.SpringGreen;
            if(sColor.Equals("#FF4682B4"))
                brush = Brushes.SteelBlue;
            if(sColor.Equals("#FFD2B48C"))
                brush = Brushes.Tan;
            if(sColor.Equals("#FF008080"))
                brush = Brushes.Teal;
            if(sColor.Equals("#FFD8BFD8"))
                brush = Brushes.Thistle;
            if(sColor.Equals("#FFFF6347"))
                brush = Brushes.Tomato;
            // This entry lets the Transparent defaults of the slope colors survive a save and
            // load. Without it they would come back as Green.
            if(sColor.Equals("#00FFFFFF"))
                brush = Brushes.Transparent;
            if(sColor.Equals("#FF40E0D0"))
                brush = Brushes.Turquoise;
            if(sColor.Equals("#FFEE82EE"))
                brush = Brushes.Violet;
            if(sColor.Equals("#FFF5DEB3"))
                brush = Brushes.Wheat;
            if(sColor.Equals("#FFFFFFFF"))
                brush = Brushes.White;
            if(sColor.Equals("#FFF5F5F5"))
                brush = Brushes.WhiteSmoke;
            if(sColor.Equals("#FFFFFF00"))
                brush = Brushes.Yellow;
            if(sColor.Equals("#FF9ACD32"))
                brush = Brushes.YellowGreen;
                    return brush;
        }
        #endregion
    }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Holds one cached instance per distinct input series, filled by CacheIndicator.
		/// </summary>
		private OBVIVAN_JOBV[] cacheOBVIVAN_JOBV;
		public OBVIVAN_JOBV OBVIVAN_JOBV()
		{
			// Uses the hosting script's primary Input.
			return OBVIVAN_JOBV(Input);
		}

		public OBVIVAN_JOBV OBVIVAN_JOBV(ISeries<double> input)
		{
			// Returns an existing instance whose input matches. Only when none matches is a new
			// instance built and added to the cache.
			if (cacheOBVIVAN_JOBV != null)
				for (int idx = 0; idx < cacheOBVIVAN_JOBV.Length; idx++)
					if (cacheOBVIVAN_JOBV[idx] != null && cacheOBVIVAN_JOBV[idx].EqualsInput(input))
						return cacheOBVIVAN_JOBV[idx];
			return CacheIndicator<OBVIVAN_JOBV>(new OBVIVAN_JOBV(), input, ref cacheOBVIVAN_JOBV);
		}
	}
}

#endregion
