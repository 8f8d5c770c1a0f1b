/*
 * Marks trend state on a price chart from a one-tick secondary series: the trend turns up when
 * RSI(14, 3) reaches 70 and down at 30 or, with Aggressive on, when a tick closes through the stop
 * saved at the last flip. Each flip draws entry, stop, retracement and extension levels, as
 * enabled, 12 hours ahead, and appends a DayTrendInfo to TradeList, whose exit the next flip fills
 * in. Primary bars tint the background, back-fill the SwingHigh and SwingLow plots from Swing(),
 * and draw a trend ray whose break sets Signal and can raise an alert.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Core.FloatingPoint;
using System.Collections.Generic;

#endregion

// This namespace holds all indicators and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{    
    /// <summary>
    /// Sets the order of the named property-grid categories, lower numbers first; the numbers match
    /// the GroupName strings used on the properties further down.
    /// </summary>
    [Gui.CategoryOrder("Template", 1)]
    [Gui.CategoryOrder("Swing", 2 )]    
    [Gui.CategoryOrder("Trend Line", 3)]
    [Gui.CategoryOrder("Range Line", 4)]
    [Gui.CategoryOrder("Trend Background", 5)]
    public class OBVIVAN_DayTrend : Indicator
    {
        /// <summary>
        /// One trend segment for the report. Entry is the close at the flip that started it. Exit
        /// stays 0 until the next flip overwrites it with that flip's close. Time is the flip's
        /// timestamp, and TrendName is UpTrend, DownTrend, UpTrendReversal or DownTrendReversal, as
        /// set in OnBarUpdate.
        /// </summary>
        public class DayTrendInfo
        {
            public double DayTrendEntryPrice;
            public double DayTrendExitPrice;
            public DateTime Time;
            public string TrendName;

            /// <summary>
            /// Copies the four values as given; every caller in OnBarUpdate passes 0 as the exit
            /// price, so a new entry starts with an open exit.
            /// </summary>
            public DayTrendInfo(double dDayTrendEntryPrice, double dDayTrendExitPrice,
                                DateTime tPivotTime, string sTrend)
            {
                DayTrendEntryPrice = dDayTrendEntryPrice;
                DayTrendExitPrice = dDayTrendExitPrice;
                Time = tPivotTime;
                TrendName = sTrend;
            }
        }

        /// <summary>
        /// Each trend flip appends one entry here after writing its own close into the previous
        /// last entry's exit, so entries stay in flip order and an entry's exit equals the next
        /// entry's entry price; writeReportCSV turns the list into rows.
        /// </summary>
        List<DayTrendInfo> TradeList = new List<DayTrendInfo>();      

        /// <summary>
        /// Holds only the entry being added; TradeList keeps the reference, so later writes through
        /// TradeList[Count - 1] change the same object.
        /// </summary>
        private DayTrendInfo DataPoint;

        /// <summary>
        /// Swing high value seen at the previous primary check; a swing counts as confirmed when
        /// Swing(nSwingSize).SwingHigh[0] still equals it on the next check.
        /// </summary>
        double dSwingHigh = 0;
        /// <summary>
        /// True once the current swing high value has been registered, so the first-confirmation
        /// work (bHighUp, back-fill, price text) runs once per value; it drops back to false as
        /// soon as the Swing value changes.
        /// </summary>
        bool bSwingHighFound = false;
        /// <summary>
        /// Low-side counterpart of dSwingHigh, compared against Swing(nSwingSize).SwingLow[0] in
        /// the same way.
        /// </summary>
        double dSwingLow = 0;
        /// <summary>
        /// Low-side counterpart of bSwingHighFound.
        /// </summary>
        bool bSwingLowFound = false;

        int n2SwingCurrentBar = 0;

        /// <summary>
        /// Set from n2SwingCurrentBar when a new swing high is registered; later repeats of the
        /// same value repaint the SwingHigh plot from index 0 through the difference between the
        /// two counters.
        /// </summary>
        int n12RangeStartBar = 0;
        /// <summary>
        /// Same role as n12RangeStartBar for the SwingLow plot.
        /// </summary>
        int n12RangeStartBarLow = 0;

        int nLightning2Count = 0;
        DateTime tLightningTime;
        double dLastLightningYCoord = 0;
        DateTime x1;
        DateTime x2;
        DateTime dOriginalTime;
        double y1;
        double y2;
        double dOriginalYCoord = 0;
        int nOriginalLightningCount = 0;
      
        double dHighCount = 0;
        double dLowCount = 0;
        double dLastSwingHigh = 0;
        double dLastSwingLow = 0;
        /// <summary>
        /// dHigh0 is the swing high just registered and dHigh1 the one before it; after the
        /// comparison dHigh1 takes the new value, so bHighUp always compares consecutive registered
        /// highs.
        /// </summary>
        double dHigh0 = 0;
        double dHigh1 = 0;
        /// <summary>
        /// Low-side pair: dLow1 keeps the previously registered swing low for the bLowUp
        /// comparison.
        /// </summary>
        double dLow0 = 0;
        double dLow1 = 0;
        /// <summary>
        /// bLowUp is true when the newest registered swing low is strictly above the previous one,
        /// and bHighUp when the newest high is strictly above its predecessor; equal values set
        /// them false.
        /// </summary>
        bool bLowUp = false;
        bool bHighUp = false;
        int nLineCount = 0;
        int nUpCount = 0;
        int nDownCount = 0;
        
        public bool bDataLoaded = false;
        
        /// <summary>
        /// Bold 10-point font used by every Draw.Text price label in the trend-flip branches.
        /// </summary>
        private NinjaTrader.Gui.Tools.SimpleFont myFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };

        /// <summary>
        /// Trend background settings: when enabled, primary bars are tinted with the up or down
        /// color at nBackGroundOpacity percent.
        /// </summary>
        private bool bShowTrendBackground = true;
        private Brush pUptrendBackgroundColor = Brushes.Green;
        private Brush pDowntrendBackgroundColor = Brushes.Red;
        /// <summary>
        /// Percent opacity for the trend tint; OnBarUpdate divides it by 100, so the default 10
        /// becomes a brush opacity of 0.1. The property setter only keeps it at 0 or above.
        /// </summary>
        private int nBackGroundOpacity = 10;
        
        private int nMaxZigZagLines = 100;
        /// <summary>
        /// Strength passed to every Swing() call. The swing and trend-line code waits until
        /// CurrentBar reaches nSwingSize + 2, and a newly found swing is painted back over
        /// nSwingSize + 2 plot slots (indices 0 to nSwingSize + 1).
        /// </summary>
        private int nSwingSize = 5;
        /// <summary>
        /// Colors and width copied onto Plots[0] (SwingHigh) and Plots[1] (SwingLow) in Configure,
        /// after any template load.
        /// </summary>
        private Brush eLongBrushColor = Brushes.Green;
        private Brush pUpTrendLightningColor = Brushes.Red;
        private int nLineWidth = 1;
        /// <summary>
        /// Vertical offset in ticks of the swing price text, placed above a high and below a low.
        /// </summary>
        private int nTicksBack = 4;

        /// <summary>
        /// Enables the stop-cross reversals in OnBarUpdate; with it false, only the RSI thresholds
        /// change the trend.
        /// </summary>
        private bool bAggressive = true;

        /// <summary>
        /// Trend-line settings: the rising-low ray uses eUpTrendColor, the falling-high ray
        /// eDownTrendColor, and bDisplayTrendLine also gates the break arrows.
        /// </summary>
        private bool bDisplayTrendLine = true;        
        private Brush eDownTrendColor = Brushes.Tomato;
        private Brush eUpTrendColor = Brushes.LimeGreen;
        private int nTrendLineWidth = 1;

        /// <summary>
        /// Range line settings: at each flip "TLine" marks the flip close in eEntryLineColor and
        /// "LastLine" the opposite extreme in eStopLineColor, both at nRangeLineWidth.
        /// </summary>
        private bool bDisplayRangeLine = true;
        private Brush eStopLineColor = Brushes.Tomato;
        private Brush eEntryLineColor = Brushes.LimeGreen;
        private int nRangeLineWidth = 3;

        /// <summary>
        /// Retrace settings: bDisplayRetraceLine gates the 38.2% line, bDisplayRetraceBox the 50 to
        /// 61.8% box, and bDisplayPrices the price labels for both; the 78.6% deep line and its
        /// label are drawn whatever these flags say.
        /// </summary>
        private bool bDisplayRetraceLine = true;
        private bool bDisplayRetraceBox = true;
        private bool bDisplayPrices = true;
        private int nNumberOfRetraceLines = 10;
        private Brush eRetraceLineColor = Brushes.AliceBlue;
        private DashStyleHelper eRetraceLineStyle = DashStyleHelper.DashDotDot;
        private int nRetraceLineWidth = 3;
        /// <summary>
        /// The two box colors are chosen per branch when the box is drawn, so changing them affects
        /// boxes drawn from then on.
        /// </summary>
        private Brush eRetraceUpBoxColor = Brushes.LimeGreen;
        private Brush eRetraceDownBoxColor = Brushes.Tomato;
        private int nRetraceBoxOpacity = 20;
        private Brush eDeepRetraceLineColor = Brushes.Gold;
        private DashStyleHelper eDeepRetraceLineStyle = DashStyleHelper.DashDotDot;
        private int nDeepRetraceLineWidth = 3;

        /// <summary>
        /// Each level series keeps three values: a counter appended to its drawing tags, the start
        /// time of the level opened at the last flip, and that level's price. At the next flip the
        /// tag with the current counter is redrawn to end at the flip time, then the counter moves
        /// on, so older levels remain as finished segments.
        /// </summary>
        private int nRetraceCount = 0;
        private DateTime tStartTime;
        private double dLastPrice = 0;
        /// <summary>
        /// Deep retrace (78.6%) trio, used by every flip branch whatever the display flags.
        /// </summary>
        private double dLastPrice77 = 0;
        private int nRetraceCount77 = 0;
        private DateTime tStartTime77;
        /// <summary>
        /// The 50% and 61.8% prices bound the box; both are saved so the next flip can close the
        /// box with the same top and bottom.
        /// </summary>
        private double dLastPrice50 = 0;
        private double dLastPrice618 = 0;
        private int nRetraceCount5061 = 0;
        /// <summary>
        /// Only this start time has an initial value; the other start times begin at DateTime's
        /// default, and all saved prices begin at 0, which the first flip uses when it closes the
        /// "previous" level.
        /// </summary>
        private DateTime tStartTime5061 = DateTime.Now;

        private DateTime tStartTime127;
        private double dLastPrice127 = 0;
        private int nRetraceCount127 = 0;

        private DateTime tStartTime412;
        private double dLastPrice1412 = 0;
        private int nRetraceCount1412 = 0;

        private DateTime tStartTime1618;
        private double dLastPrice1618 = 0;
        private int nRetraceCount1618 = 0;

        private DateTime tStartTime200;
        private double dLastPrice200 = 0;
        private int nRetraceCount200 = 0;

        private DateTime tStartTime261;
        private double dLastPrice261 = 0;
        private int nRetraceCount261 = 0;

        

        /// <summary>
        /// Retracement fractions of the leg between the flip close and the stored extreme. In an up
        /// flip with close 100 and dLowPrice 90 the leg is 10, so 0.382 gives 100 - 10 × 0.382 =
        /// 96.18, 0.786 gives 92.14, 0.5 gives 95 and 0.618 gives 93.82.
        /// </summary>
        private bool bDisplayExtenstion127 = true;
        private double d382 = 0.382;
        private double d786 = 0.786;
        private double d618 = 0.618;
        private double d50 = 0.5;
        /// <summary>
        /// Extension multipliers apply to the same leg but on the far side of the close. In an up
        /// flip with close 100 and dLowPrice 90, 0.271 gives 102.71; the property setters keep
        /// every multiplier at 0 or above.
        /// </summary>
        private double nExtension127 = 0.271;

        /// <summary>
        /// Second extension: 0.412 of the leg, which is 104.12 in the close-100, low-90 example.
        /// </summary>
        private bool bDisplayExtenstion412 = true;
        private double nExtension412 = 0.412;

        /// <summary>
        /// Third extension: 0.618 of the leg, which is 106.18 in the same example.
        /// </summary>
        private bool bDisplayExtenstion618 = true;
        private double nExtension618 = 0.618;

        /// <summary>
        /// Fourth extension: the full leg, which is 110 in the same example.
        /// </summary>
        private bool bDisplayExtenstion200 = true;
        private double nExtension200 = 1.000;

        /// <summary>
        /// Fifth extension: 1.618 of the leg, which is 116.18 in the same example.
        /// </summary>
        private bool bDisplayExtenstion261 = true;
        private double nExtension261 = 1.618;



        private Brush eExtension1LineColor = Brushes.Green;
        private DashStyleHelper eExtension1LineStyle = DashStyleHelper.Solid;
        private int eExtension1LineWidth = 2;

        private Brush eExtension2LineColor = Brushes.Yellow;
        private DashStyleHelper eExtension2LineStyle = DashStyleHelper.Solid;
        private int nExtension2LineWidth = 2;

        private Brush eExtension3LineColor = Brushes.Red;
        private DashStyleHelper eExtension3LineStyle = DashStyleHelper.Solid;
        private int nExtension3LineWidth = 2;

        private Brush eExtension4LineColor = Brushes.Gray;
        private DashStyleHelper eExtension4LineStyle = DashStyleHelper.DashDot;
        private int nExtension4LineWidth = 2;

        private Brush eExtension5LineColor = Brushes.Purple;
        private DashStyleHelper eExtension5LineStyle = DashStyleHelper.DashDot;
        private int nExtension5LineWidth = 2;


        /// <summary>
        /// Both start false, so only an RSI flip can set the first trend, because the aggressive
        /// branches need one of them already true. After the first flip exactly one of them is
        /// true.
        /// </summary>
        private bool bUpTrend = false;
        private bool bDownTrend = false;
        /// <summary>
        /// Running extremes. During an up trend dHighPrice rises to the highest High seen, and
        /// during a down trend dLowPrice falls to the lowest Low. The next opposite flip measures
        /// its levels from them.
        /// </summary>
        private double dLowPrice = 0;
        private double dHighPrice = 0;
        /// <summary>
        /// Time of the last flip; the "LastLine" stop line drawn at the next flip starts here.
        /// </summary>
        private DateTime tLastTime;
        /// <summary>
        /// Level an aggressive reversal must close through: the low extreme after an up flip and
        /// the high extreme after a down flip.
        /// </summary>
        private double dStopLine = 0;
        private double dTrendLineUp1 = 0;
        private double dTrendLineUp2 = 0;
        private double dTrendLineDown1 = 0;
        private double dTrendLineDown2 = 0;
        private DateTime tTrendLineUp1Time;
        private DateTime tTrendLineUp2Time;
        private DateTime tTrendLineDown1Time;
        private DateTime tTrendLineDown2Time;

        /// <summary>
        /// When true, writeReportCSV runs once as the primary series nears its last loaded bar.
        /// </summary>
        private bool bWriteReport = false;
        

        private int nTickFilterLow = 100000;

        /// <summary>
        /// Set on that first check whether or not a report was written, so the report check happens
        /// once per instance.
        /// </summary>
        private bool bReportWritten = false;

        /// <summary>
        /// Names the report CSV and, with " OBVIVAN_DayTrend" appended, the template file, so
        /// changing it also changes which template file is saved or loaded.
        /// </summary>
        private string sReportName = "DayTrend  Report";

        /// <summary>
        /// Absolute primary bar index of the trend-ray anchor that last raised an alert; 0 means no
        /// alert has fired for the current anchor yet.
        /// </summary>
        private int iTriggerBarIndex = 0;
        /// <summary>
        /// Read through Signal. It is reset to 0 on each primary update, set to 1 when the current
        /// bar closes above the falling-high ray and to 2 when it closes below the rising-low ray.
        /// </summary>
        private int iSignal = 0;
        /// <summary>
        /// Hidden options that are still read at run time: sound on flips, swing price text, report
        /// time window, and the template save/load switches checked in Configure.
        /// </summary>
        private bool bPlaySound = false;
        private bool bShowLightning2 = false;
        private bool bShowPrice = false;
        private bool bUseSelectedTime = false;
        private bool bSaveTemplate = false;
        private bool bLoadTemplate = false;

        /// <summary>
        /// Runs for each platform state change. SetDefaults fixes defaults and plots, Configure
        /// adds the tick series and applies template and plot settings, and Terminated clears
        /// drawings.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"Enter the description for your new custom Indicator here.";
                Name = "OBVIVAN_DayTrend";
                // Each series updates once per closed bar; because the added series is one tick
                // per bar, the trend-flip logic sees every tick.
                Calculate = Calculate.OnBarClose;
                // Draws on the price panel, so the level lines and rays share the price scale.
                IsOverlay = true;
                DisplayInDataBox = false;
                DrawOnPricePanel = false;
                PaintPriceMarkers = false;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;
                IsSuspendedWhileInactive = true;
                // Values[0] becomes SwingHigh and Values[1] becomes SwingLow; the SwingHigh and
                // SwingLow properties read them by these indices, so the AddPlot order must stay.
                AddPlot(new Stroke(Brushes.Blue, 2), PlotStyle.Dot, "SwingHigh");
                AddPlot(new Stroke(Brushes.Lavender, 2), PlotStyle.Dot, "SwingLow");

                // Passes product and vendor identifiers to the platform's vendor license check
                // from the base class.
                string sLicensedPackSignature = "GarsaLio";
                string sProductName = "LanteNia";
                string sLicenseCustomerEmailAddress = "licensing@vendor.example";
                string sWebSite = @"https://vendor.example";
                base.VendorLicense(sProductName, sLicensedPackSignature, sWebSite, sLicenseCustomerEmailAddress);
                // Defaults shown in the property grid: break alerts on and a plot line width of 1.
                AlertOnBreak = true;
                LineWidth = 1;

                // Initial signal value; the first primary update resets it to 0.
                iSignal = 1;
                // Plots cannot be styled from the plot dialog; their color and width come from the
                // Swing properties, applied in Configure.
                ArePlotsConfigurable = false;
                IsAutoScale = false;

            }
            else if (State == State.Configure)
            {
                // Adds a 1-tick series as BarsInProgress 1. All trend-flip logic runs on its
                // updates, where Close[0], High[0], Low[0] and Time[0] refer to that tick.
                AddDataSeries(BarsPeriodType.Tick, 1);
                // Clears the Name that SetDefaults assigned.
                Name = "";

                // Saving runs before loading, so with both flags set the current values are
                // written first and then read back unchanged from the same file.
                if (SaveTemplate)
                {
                    SaveTemplateParameters();
                }
                // readParameters leaves every field unchanged when the template file does not
                // exist.
                if (LoadTemplate)
                {
                    readParameters();
                }

                // Applied after any template load so loaded colors and width reach the plots;
                // Plots[0] is SwingHigh and Plots[1] is SwingLow.
                Plots[0].Brush = eLongBrushColor;
                Plots[1].Brush = pUpTrendLightningColor;
                Plots[0].Width = nLineWidth;
                Plots[1].Width = nLineWidth;
            }
            else if (State == State.Terminated)
            {
                // Removes every drawing object this instance created.
                RemoveDrawObjects();
            }
            
        }

        /// <summary>
        /// Called for both series. Tick updates (BarsInProgress 1) test the four flip conditions as
        /// one else-if chain, so at most one flip happens per tick. Both series then update the
        /// running extremes; primary updates (BarsInProgress 0) also tint the background, track
        /// swings and draw the trend ray. The sections run in this order, so a flip made on a tick
        /// is seen by the extreme tracking in the same call.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // Only primary updates are held back here; tick updates carry on even while fewer than
            // 3 primary bars exist.
            if (BarsInProgress == 0 && CurrentBar < 3)
                return;

            // Fires when the primary series reaches its second-to-last loaded bar, for example bar
            // 498 of 500. The flag is set even with reporting off, so this check succeeds only
            // once.
            if(BarsInProgress == 0 && CurrentBar == (Bars.Count - 2) && !bReportWritten)
            {
                if(bWriteReport)
                {
                    writeReportCSV();
                }
                bReportWritten = true;
            }

           // Up flip: RSI(14, 3) at or above 70 while no up trend is active, acted on only for
           // tick updates.
           if ((RSI(14, 3)[0] >= 70)  && !bUpTrend && BarsInProgress == 1)
            {

                bUpTrend = true; bDownTrend = false;
                // Restarts the running high at this tick; the bUpTrend block after the flip chain
                // raises it while the up trend lasts, and the next down flip measures from it.
                dHighPrice = High[0];

                // "TLine" marks the flip close and "LastLine" runs from the previous flip's time
                // at the low extreme; both end 12 hours ahead. Their fixed tags mean each flip
                // moves the same two lines rather than adding new ones.
                if (bDisplayRangeLine)
                {
                    Draw.Line(this, "TLine", false, Time[0], Close[0], Time[0].AddHours(12), Close[0], eEntryLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                    Draw.Line(this, "LastLine", false, tLastTime, dLowPrice, Time[0].AddHours(12), dLowPrice, eStopLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                }

                if (bDisplayRetraceLine) {                  
                    if (bDisplayPrices)
                    {
                        // Price label one tick below the 38.2% level rounded to tick size; its
                        // fixed tag keeps only the latest flip's label.
                        Draw.Text(this, "RPrice38", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d382).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d382) - (1 * TickSize), 0, eRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    }

                    // Redraws the previous flip's 38.2% line under its existing tag so it now ends
                    // at this tick, then opens a new tag. With the counter at 3, "TLine13" is
                    // shortened and "TLine14" drawn 12 hours ahead.
                    Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, tStartTime, dLastPrice, Time[0], dLastPrice, eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                    nRetraceCount = nRetraceCount + 1;
                    Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d382), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d382), eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                    tStartTime = Time[0];
                    // Saved so the next flip can close this line at its own time.
                    dLastPrice = (Close[0] - (Close[0] - dLowPrice) * d382);
                }


                // The 78.6% deep level and its label are drawn regardless of bDisplayRetraceLine;
                // with close 100 and dLowPrice 90 it sits at 92.14.
                Draw.Text(this, "RPrice77", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d786).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d786) - (1 * TickSize), 0, eDeepRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);

                Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, tStartTime77, dLastPrice77, Time[0], dLastPrice77, eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                nRetraceCount77 = nRetraceCount77 + 1;
                Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d786), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d786), eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                tStartTime77 = Time[0];
                dLastPrice77 = (Close[0] - (Close[0] - dLowPrice) * d786);

                if (bDisplayRetraceBox)
                {
                    // Closes the previous box at this tick with its saved prices, then opens a new
                    // box between the 61.8% and 50% levels; close 100 and low 90 give 93.82 to 95.
                    Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, tStartTime5061, dLastPrice618, Time[0], dLastPrice50, eRetraceDownBoxColor, eRetraceDownBoxColor, nRetraceBoxOpacity);
                    nRetraceCount5061 = nRetraceCount5061 + 1;
                    Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d618), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d50), eRetraceUpBoxColor, eRetraceUpBoxColor, nRetraceBoxOpacity);
                    tStartTime5061 = Time[0];
                    // Box bounds are saved only when the box is displayed, so turning the box off
                    // freezes the prices the next closing draw will use.
                    dLastPrice50 = (Close[0] - (Close[0] - dLowPrice) * d50);
                    dLastPrice618 = (Close[0] - (Close[0] - dLowPrice) * d618);
                    
                    if (bDisplayPrices)
                    {
                        // Fixed-tag labels, so only the latest 50% and 61.8% prices are shown.
                        Draw.Text(this, "RPrice50", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d50).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d50) - (1 * TickSize), 0, eRetraceUpBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Text(this, "RPrice61", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d618) - (1 * TickSize), 0, eRetraceUpBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    }

                }


                // Extension labels take a tag suffixed with the counter before it is incremented,
                // so unlike the fixed-tag retrace labels, one label per flip stays on the chart.
                if (bDisplayExtenstion127)
                {
                    Draw.Text(this, "RPrice127" + nRetraceCount127.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension127).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension127) - (1 * TickSize), 0, eExtension1LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, tStartTime127, dLastPrice127, Time[0], dLastPrice127, eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                    nRetraceCount127 = nRetraceCount127 + 1;
                    // New level extends the leg above the close: 100 + (100 - 90) × 0.271 = 102.71
                    // in the running example.
                    Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension127), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension127), eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                    tStartTime127 = Time[0];
                    dLastPrice127 = (Close[0] + (Close[0] - dLowPrice) * nExtension127);
                }
                    

                if (bDisplayExtenstion412)
                {
                    Draw.Text(this, "RPrice1412" + nRetraceCount1412.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension412).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension412) - (1 * TickSize), 0, eExtension2LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, tStartTime412, dLastPrice1412, Time[0], dLastPrice1412, eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                    nRetraceCount1412 = nRetraceCount1412 + 1;
                    // 0.412 of the leg above the close, 104.12 in the example.
                    Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension412), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension412), eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                    tStartTime412 = Time[0];
                    dLastPrice1412 = (Close[0] + (Close[0] - dLowPrice) * nExtension412);
                }
                
                
                if (bDisplayExtenstion618)
                {
                    Draw.Text(this, "RPrice1618" + nRetraceCount1618.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension618) - (1 * TickSize), 0, eExtension3LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, tStartTime1618, dLastPrice1618, Time[0], dLastPrice1618, eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                    nRetraceCount1618 = nRetraceCount1618 + 1;
                    // 0.618 of the leg above the close, 106.18 in the example.
                    Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension618), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension618), eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                    tStartTime1618 = Time[0];
                    dLastPrice1618 = (Close[0] + (Close[0] - dLowPrice) * nExtension618);
                }
                

                if (bDisplayExtenstion200)
                {
                    Draw.Text(this, "RPrice200" + nRetraceCount200.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension200).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension200) - (1 * TickSize), 0, eExtension4LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, tStartTime200, dLastPrice200, Time[0], dLastPrice200, eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                    nRetraceCount200 = nRetraceCount200 + 1;
                    // One full leg above the close, 110 in the example.
                    Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension200), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension200), eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                    tStartTime200 = Time[0];
                    dLastPrice200 = (Close[0] + (Close[0] - dLowPrice) * nExtension200);
                }
                

                if (bDisplayExtenstion261)
                {
                    Draw.Text(this, "RPrice261" + nRetraceCount261.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension261).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension261) - (1 * TickSize), 0, eExtension5LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, tStartTime261, dLastPrice261, Time[0], dLastPrice261, eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                    nRetraceCount261 = nRetraceCount261 + 1;
                    // 1.618 of the leg above the close, 116.18 in the example.
                    Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension261), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension261), eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                    tStartTime261 = Time[0];
                    dLastPrice261 = (Close[0] + (Close[0] - dLowPrice) * nExtension261);
                }
                

                // Records this flip for the next one: tLastTime anchors the next stop line, and
                // dStopLine is the level an aggressive reversal to down must close below.
                tLastTime = Time[0];
                dStopLine = dLowPrice;

                if (bPlaySound)
                {
                    // Buy sound on up flips, only when sounds are enabled.
                    base.PlaySound(BuySoundFile);
                }
                // Tagged with the tick series' bar index, so each flip leaves its own marker.
                Draw.VerticalLine(this, "Vert" + CurrentBar.ToString(), Time[0], Brushes.Green);

                // The first flip only adds an entry. Later flips first close the previous entry at
                // this close and then add a new open entry.
                if (TradeList.Count == 0)
                {
                    DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "UpTrend");
                    TradeList.Add(DataPoint);
                }
                else
                {
                    TradeList[(TradeList.Count - 1)].DayTrendExitPrice = Close[0];
                    DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "UpTrend");
                    TradeList.Add(DataPoint);
                }

            }
            else if ((RSI(14, 3)[0] <= 30)  && !bDownTrend && BarsInProgress == 1)
            {

                // Down flip mirrors the up flip: RSI at or below 30 while no down trend is active.
                // Retracements here are measured up from the close toward dHighPrice, the highest
                // High tracked during the up trend.
                bUpTrend = false; bDownTrend = true;

                if (bDisplayRangeLine)
                {
                    // "LastLine" now sits at the high extreme, starting from the previous flip's
                    // time.
                    Draw.Line(this, "TLine", false, Time[0], Close[0], Time[0].AddHours(12), Close[0], eEntryLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                    Draw.Line(this, "LastLine", false, tLastTime, dHighPrice, Time[0].AddHours(12), dHighPrice, eStopLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                }


                if (bDisplayRetraceLine) {
                    
                    if (bDisplayPrices)
                    {
                        // With close 100 and dHighPrice 110 the 38.2% level is 100 + 10 × 0.382 =
                        // 103.82, and the label sits one tick above it.
                        Draw.Text(this, "RPrice38", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d382).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d382) + (1 * TickSize), 0, eRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    }

                    // Same close-then-reopen tag scheme as in the up flip, shared through
                    // nRetraceCount so both directions continue one sequence.
                    Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, tStartTime, dLastPrice, Time[0], dLastPrice, eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                    nRetraceCount = nRetraceCount + 1;
                    Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d382), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d382), eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                    tStartTime = Time[0];
                    dLastPrice = (Close[0] + (dHighPrice - Close[0]) * d382);
                }

                // Deep level above the close: 100 + 10 × 0.786 = 107.86 in the same example.
                Draw.Text(this, "RPrice77", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d786).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d786) + (1 * TickSize), 0, eDeepRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);

                Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, tStartTime77, dLastPrice77, Time[0], dLastPrice77, DeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                nRetraceCount77 = nRetraceCount77 + 1;
                Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d786), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d786), eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                tStartTime77 = Time[0];
                dLastPrice77 = (Close[0] + (dHighPrice - Close[0]) * d786);

                if (bDisplayRetraceBox)
                {
                    // New box spans 106.18 to 105 for close 100 and high 110.
                    Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, tStartTime5061, dLastPrice618, Time[0], dLastPrice50, eRetraceUpBoxColor, eRetraceUpBoxColor, nRetraceBoxOpacity);
                    nRetraceCount5061 = nRetraceCount5061 + 1;
                    Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d618), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d50), eRetraceDownBoxColor, eRetraceDownBoxColor, nRetraceBoxOpacity);
                    tStartTime5061 = Time[0];
                    dLastPrice50 = (Close[0] + (dHighPrice - Close[0]) * d50);
                    dLastPrice618 = (Close[0] + (dHighPrice - Close[0]) * d618);
                    if (bDisplayPrices)
                    {
                        Draw.Text(this, "RPrice50", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d50).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d50) + (1 * TickSize), 0, eRetraceDownBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Text(this, "RPrice61", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d618) + (1 * TickSize), 0, eRetraceDownBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    }
                }


                // Extensions in this branch are measured below the close from dLowPrice, which
                // still holds its value from before this flip. Close 100 with dLowPrice 90 puts
                // level 1 at 100 - 10 × 0.271 = 97.29.
                if (bDisplayExtenstion127)
                {
                    Draw.Text(this, "RPrice127" + nRetraceCount127.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension127).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension127) - (1 * TickSize), 0, eExtension1LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, tStartTime127, dLastPrice127, Time[0], dLastPrice127, eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                    nRetraceCount127 = nRetraceCount127 + 1;
                    Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension127), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension127), eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                    tStartTime127 = Time[0];
                    dLastPrice127 = (Close[0] - (Close[0] - dLowPrice) * nExtension127);
                }


                if (bDisplayExtenstion412)
                {
                    Draw.Text(this, "RPrice1412" + nRetraceCount1412.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension412).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension412) - (1 * TickSize), 0, eExtension2LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, tStartTime412, dLastPrice1412, Time[0], dLastPrice1412, eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                    nRetraceCount1412 = nRetraceCount1412 + 1;
                    Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension412), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension412), eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                    tStartTime412 = Time[0];
                    dLastPrice1412 = (Close[0] - (Close[0] - dLowPrice) * nExtension412);
                }


                if (bDisplayExtenstion618)
                {
                    Draw.Text(this, "RPrice1618" + nRetraceCount1618.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension618) - (1 * TickSize), 0, eExtension3LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, tStartTime1618, dLastPrice1618, Time[0], dLastPrice1618, eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                    nRetraceCount1618 = nRetraceCount1618 + 1;
                    Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension618), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension618), eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                    tStartTime1618 = Time[0];
                    dLastPrice1618 = (Close[0] - (Close[0] - dLowPrice) * nExtension618);
                }


                if (bDisplayExtenstion200)
                {
                    Draw.Text(this, "RPrice200" + nRetraceCount200.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension200).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension200) - (1 * TickSize), 0, eExtension4LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, tStartTime200, dLastPrice200, Time[0], dLastPrice200, eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                    nRetraceCount200 = nRetraceCount200 + 1;
                    Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension200), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension200), eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                    tStartTime200 = Time[0];
                    dLastPrice200 = (Close[0] - (Close[0] - dLowPrice) * nExtension200);
                }

                
                if (bDisplayExtenstion261)
                {
                    Draw.Text(this, "RPrice261" + nRetraceCount261.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension261).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension261) - (1 * TickSize), 0, eExtension5LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                    Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, tStartTime261, dLastPrice261, Time[0], dLastPrice261, eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                    nRetraceCount261 = nRetraceCount261 + 1;
                    Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension261), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension261), eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                    tStartTime261 = Time[0];
                    dLastPrice261 = (Close[0] - (Close[0] - dLowPrice) * nExtension261);
                }


                 // dLowPrice restarts at this tick's Low only after the extensions used the old
                 // value. dStopLine becomes the high extreme, which an aggressive reversal to up
                 // must close above.
                 tLastTime = Time[0];
                dLowPrice = Low[0];
                dStopLine = dHighPrice;

                if (bPlaySound)
                {
                    // Sell sound on down flips, only when sounds are enabled.
                    base.PlaySound(SellSoundFile);
                }

                // RSI flips in both directions draw a green marker; the aggressive reversals below
                // draw red ones.
                Draw.VerticalLine(this, "Vert" + CurrentBar.ToString(), Time[0], Brushes.Green);
                // Same list update as the up flip, with the "DownTrend" label.
                if (TradeList.Count == 0)
                {
                    DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "DownTrend");
                    TradeList.Add(DataPoint);
                }
                else
                {
                    TradeList[(TradeList.Count - 1)].DayTrendExitPrice = Close[0];
                    DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "DownTrend");
                    TradeList.Add(DataPoint);
                }
            }
            else if (bUpTrend && bAggressive && BarsInProgress == 1)
            {
                // Aggressive reversal out of an up trend. It is reached only when neither RSI flip
                // fired on this tick, and it triggers when the tick closes below dStopLine, the
                // low saved at the up flip.
                if (Close[0] < dStopLine)
                {
                    bUpTrend = false; bDownTrend = true;
                    if (bDisplayRangeLine)
                    {
                        // Range lines for a move to down: "LastLine" at the high extreme from the
                        // last flip time.
                        Draw.Line(this, "TLine", false, Time[0], Close[0], Time[0].AddHours(12), Close[0], eEntryLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                        Draw.Line(this, "LastLine", false, tLastTime, dHighPrice, Time[0].AddHours(12), dHighPrice, eStopLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                    }
                    tLastTime = Time[0];
                    // dLowPrice is reset before the levels below are computed, so the extension
                    // leg in this branch runs from this tick's close to its own Low.
                    dLowPrice = Low[0];
                    dStopLine = dHighPrice;

                    if (bPlaySound)
                    {
                        base.PlaySound(SellSoundFile);
                    }
                    Draw.VerticalLine(this, "Vert" + CurrentBar.ToString(), Time[0], Brushes.Red);

                    // Retracements measured up toward dHighPrice, as in the RSI down flip.
                    if (bDisplayRetraceLine) {
                        if (bDisplayPrices)
                        {
                            Draw.Text(this, "RPrice38", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d382).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d382) + (1 * TickSize), 0, eRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        }

                        Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, tStartTime, dLastPrice, Time[0], dLastPrice, eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                        nRetraceCount = nRetraceCount + 1;
                        Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d382), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d382), eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                        tStartTime = Time[0];
                        dLastPrice = (Close[0] + (dHighPrice - Close[0]) * d382);
                    }

                    // Deep level for the reversal, above the close toward the high extreme.
                    Draw.Text(this, "RPrice77", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d786).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d786) + (1 * TickSize), 0, eDeepRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);

                    Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, tStartTime77, dLastPrice77, Time[0], dLastPrice77, eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                    nRetraceCount77 = nRetraceCount77 + 1;
                    Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d786), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d786), eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                    tStartTime77 = Time[0];
                    dLastPrice77 = (Close[0] + (dHighPrice - Close[0]) * d786);

                    if (bDisplayRetraceBox)
                    {
                        // Closes the previous box at this tick and opens a new one between the
                        // 61.8% and 50% levels measured toward dHighPrice.
                        Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, tStartTime5061, dLastPrice618, Time[0], dLastPrice50, eRetraceUpBoxColor, eRetraceUpBoxColor, nRetraceBoxOpacity);
                        nRetraceCount5061 = nRetraceCount5061 + 1;
                        Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, Time[0], (Close[0] + (dHighPrice - Close[0]) * d618), Time[0].AddHours(12), (Close[0] + (dHighPrice - Close[0]) * d50), eRetraceUpBoxColor, eRetraceUpBoxColor, nRetraceBoxOpacity);
                        tStartTime5061 = Time[0];

                        dLastPrice50 = (Close[0] + (dHighPrice - Close[0]) * d50);
                        dLastPrice618 = (Close[0] + (dHighPrice - Close[0]) * d618);

                        if (bDisplayPrices)
                        {
                            Draw.Text(this, "RPrice50", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d50).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d50) + (1 * TickSize), 0, eRetraceUpBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            Draw.Text(this, "RPrice61", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (dHighPrice - Close[0]) * d618) + (1 * TickSize), 0, eRetraceUpBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        }

                    }



                    // Extensions below the close, using the dLowPrice just reset above.
                    if (bDisplayExtenstion127)
                    {
                        Draw.Text(this, "RPrice127" + nRetraceCount127.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension127).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension127) - (1 * TickSize), 0, eExtension1LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, tStartTime127, dLastPrice127, Time[0], dLastPrice127, eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                        nRetraceCount127 = nRetraceCount127 + 1;
                        Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension127), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension127), eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                        tStartTime127 = Time[0];
                        dLastPrice127 = (Close[0] - (Close[0] - dLowPrice) * nExtension127);
                    }

                    if (bDisplayExtenstion412)
                    {
                        Draw.Text(this, "RPrice1412" + nRetraceCount1412.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension412).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension412) - (1 * TickSize), 0, eExtension2LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, tStartTime412, dLastPrice1412, Time[0], dLastPrice1412, eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                        nRetraceCount1412 = nRetraceCount1412 + 1;
                        Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension412), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension412), eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                        tStartTime412 = Time[0];
                        dLastPrice1412 = (Close[0] - (Close[0] - dLowPrice) * nExtension412);
                    }

                    if (bDisplayExtenstion618)
                    {
                        Draw.Text(this, "RPrice1618" + nRetraceCount1618.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension618) - (1 * TickSize), 0, eExtension3LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, tStartTime1618, dLastPrice1618, Time[0], dLastPrice1618, eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                        nRetraceCount1618 = nRetraceCount1618 + 1;
                        Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension618), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension618), eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                        tStartTime1618 = Time[0];
                        dLastPrice1618 = (Close[0] - (Close[0] - dLowPrice) * nExtension618);
                    }

                    if (bDisplayExtenstion200)
                    {
                        Draw.Text(this, "RPrice200" + nRetraceCount200.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension200).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension200) - (1 * TickSize), 0, eExtension4LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, tStartTime200, dLastPrice200, Time[0], dLastPrice200, eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                        nRetraceCount200 = nRetraceCount200 + 1;
                        Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension200), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension200), eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                        tStartTime200 = Time[0];
                        dLastPrice200 = (Close[0] - (Close[0] - dLowPrice) * nExtension200);
                    }

                    if (bDisplayExtenstion261)
                    {
                        Draw.Text(this, "RPrice261" + nRetraceCount261.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension261).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * nExtension261) - (1 * TickSize), 0, eExtension5LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, tStartTime261, dLastPrice261, Time[0], dLastPrice261, eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                        nRetraceCount261 = nRetraceCount261 + 1;
                        Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * nExtension261), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * nExtension261), eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                        tStartTime261 = Time[0];
                        dLastPrice261 = (Close[0] - (Close[0] - dLowPrice) * nExtension261);
                    }

                    // Entry labelled "DownTrendReversal" so the report can tell stop reversals
                    // from RSI flips.
                    if (TradeList.Count == 0)
                    {
                        DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "DownTrendReversal");
                        TradeList.Add(DataPoint);
                    }
                    else
                    {
                        TradeList[(TradeList.Count - 1)].DayTrendExitPrice = Close[0];
                        DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "DownTrendReversal");
                        TradeList.Add(DataPoint);
                    }

                }
            }
            else if (bDownTrend && bAggressive && BarsInProgress == 1)
            {
                // Mirror of the reversal above: in a down trend, a tick close above dStopLine (the
                // high saved at the down flip) turns the trend up.
                if (Close[0] > dStopLine)
                {
                    bUpTrend = true; bDownTrend = false;
                    if (bDisplayRangeLine)
                    {
                        // Range lines for a move to up: "LastLine" at the running low from the
                        // last flip time.
                        Draw.Line(this, "TLine", false, Time[0], Close[0], Time[0].AddHours(12), Close[0], eEntryLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                        Draw.Line(this, "LastLine", false, tLastTime, dLowPrice, Time[0].AddHours(12), dLowPrice, eStopLineColor, DashStyleHelper.Solid, nRangeLineWidth);
                    }
                    // dHighPrice restarts at this tick, while dLowPrice keeps the running low that
                    // the levels below measure from.
                    tLastTime = Time[0];
                    dHighPrice = High[0];
                    dStopLine = dLowPrice;

                    if (bPlaySound)
                    {
                        base.PlaySound(BuySoundFile);
                    }
                    // Red marker distinguishes this reversal from the green RSI flips.
                    Draw.VerticalLine(this, "Vert" + CurrentBar.ToString(), Time[0], Brushes.Red);

                    // Retracements measured down toward the running low, as in the RSI up flip.
                    if (bDisplayRetraceLine) {
                        if (bDisplayPrices)
                        {
                            Draw.Text(this, "RPrice38", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d382).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d382) - (1 * TickSize), 0, eRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        }

                        Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, tStartTime, dLastPrice, Time[0], dLastPrice, eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                        nRetraceCount = nRetraceCount + 1;
                        Draw.Line(this, "TLine1" + nRetraceCount.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d382), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d382), eRetraceLineColor, eRetraceLineStyle, nRetraceLineWidth);
                        tStartTime = Time[0];
                        dLastPrice = (Close[0] - (Close[0] - dLowPrice) * d382);
                    }

                    // Deep level below the close toward the running low.
                    Draw.Text(this, "RPrice77", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d786).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d786) - (1 * TickSize), 0, eDeepRetraceLineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);

                    Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, tStartTime77, dLastPrice77, Time[0], dLastPrice77, eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                    nRetraceCount77 = nRetraceCount77 + 1;
                    Draw.Line(this, "TLine77" + nRetraceCount77.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d786), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d786), eDeepRetraceLineColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth);
                    tStartTime77 = Time[0];
                    dLastPrice77 = (Close[0] - (Close[0] - dLowPrice) * d786);

                    if (bDisplayRetraceBox)
                    {
                        // Closes the previous box and opens a new one between the 61.8% and 50%
                        // levels toward the running low.
                        Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, tStartTime5061, dLastPrice618, Time[0], dLastPrice50, eRetraceDownBoxColor, eRetraceDownBoxColor, nRetraceBoxOpacity);
                        nRetraceCount5061 = nRetraceCount5061 + 1;
                        Draw.Rectangle(this, "TRect5061" + nRetraceCount5061.ToString(), false, Time[0], (Close[0] - (Close[0] - dLowPrice) * d618), Time[0].AddHours(12), (Close[0] - (Close[0] - dLowPrice) * d50), eRetraceDownBoxColor, eRetraceDownBoxColor, nRetraceBoxOpacity);
                        tStartTime5061 = Time[0];

                        dLastPrice50 = (Close[0] - (Close[0] - dLowPrice) * d50);
                        dLastPrice618 = (Close[0] - (Close[0] - dLowPrice) * d618);

                        if (bDisplayPrices)
                        {
                            Draw.Text(this, "RPrice50", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d50).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d50) - (1 * TickSize), 0, eRetraceDownBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            Draw.Text(this, "RPrice61", false, Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] - (Close[0] - dLowPrice) * d618) - (1 * TickSize), 0, eRetraceDownBoxColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        }

                    }


                    // Extensions above the close from the running low, as in the RSI up flip.
                    if (bDisplayExtenstion127)
                    {
                        Draw.Text(this, "RPrice127" + nRetraceCount127.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension127).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension127) - (1 * TickSize), 0, eExtension1LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, tStartTime127, dLastPrice127, Time[0], dLastPrice127, eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                        nRetraceCount127 = nRetraceCount127 + 1;
                        Draw.Line(this, "TLine127" + nRetraceCount127.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension127), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension127), eExtension1LineColor, eExtension1LineStyle, eExtension1LineWidth);
                        tStartTime127 = Time[0];
                        dLastPrice127 = (Close[0] + (Close[0] - dLowPrice) * nExtension127);
                    }

                    if (bDisplayExtenstion412)
                    {
                        Draw.Text(this, "RPrice1412" + nRetraceCount1412.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension412).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension412) - (1 * TickSize), 0, eExtension2LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, tStartTime412, dLastPrice1412, Time[0], dLastPrice1412, eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                        nRetraceCount1412 = nRetraceCount1412 + 1;
                        Draw.Line(this, "TLine1412" + nRetraceCount1412.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension412), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension412), eExtension2LineColor, eExtension2LineStyle, nExtension2LineWidth);
                        tStartTime412 = Time[0];
                        dLastPrice1412 = (Close[0] + (Close[0] - dLowPrice) * nExtension412);
                    }

                    if (bDisplayExtenstion618)
                    {
                        Draw.Text(this, "RPrice1618" + nRetraceCount1618.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension618).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension618) - (1 * TickSize), 0, eExtension3LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, tStartTime1618, dLastPrice1618, Time[0], dLastPrice1618, eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                        nRetraceCount1618 = nRetraceCount1618 + 1;
                        Draw.Line(this, "TLine1618" + nRetraceCount1618.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension618), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension618), eExtension3LineColor, eExtension3LineStyle, nExtension3LineWidth);
                        tStartTime1618 = Time[0];
                        dLastPrice1618 = (Close[0] + (Close[0] - dLowPrice) * nExtension618);
                    }

                    if (bDisplayExtenstion200)
                    {
                        Draw.Text(this, "RPrice200" + nRetraceCount200.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension200).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension200) - (1 * TickSize), 0, eExtension4LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, tStartTime200, dLastPrice200, Time[0], dLastPrice200, eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                        nRetraceCount200 = nRetraceCount200 + 1;
                        Draw.Line(this, "TLine200" + nRetraceCount200.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension200), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension200), eExtension4LineColor, eExtension4LineStyle, nExtension4LineWidth);
                        tStartTime200 = Time[0];
                        dLastPrice200 = (Close[0] + (Close[0] - dLowPrice) * nExtension200);
                    }

                    if (bDisplayExtenstion261)
                    {
                        Draw.Text(this, "RPrice261" + nRetraceCount261.ToString(), false, Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension261).ToString(), Time[0], Instrument.MasterInstrument.RoundToTickSize(Close[0] + (Close[0] - dLowPrice) * nExtension261) - (1 * TickSize), 0, eExtension5LineColor, myFont, System.Windows.TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                        Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, tStartTime261, dLastPrice261, Time[0], dLastPrice261, eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                        nRetraceCount261 = nRetraceCount261 + 1;
                        Draw.Line(this, "TLine261" + nRetraceCount261.ToString(), false, Time[0], (Close[0] + (Close[0] - dLowPrice) * nExtension261), Time[0].AddHours(12), (Close[0] + (Close[0] - dLowPrice) * nExtension261), eExtension5LineColor, eExtension5LineStyle, nExtension5LineWidth);
                        tStartTime261 = Time[0];
                        dLastPrice261 = (Close[0] + (Close[0] - dLowPrice) * nExtension261);
                    }

                    // Entry labelled "UpTrendReversal".
                    if (TradeList.Count == 0)
                    {
                        DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "UpTrendReversal");
                        TradeList.Add(DataPoint);
                    }
                    else
                    {
                        TradeList[(TradeList.Count - 1)].DayTrendExitPrice = Close[0];
                        DataPoint = new DayTrendInfo(Close[0], 0, Time[0], "UpTrendReversal");
                        TradeList.Add(DataPoint);
                    }
                }
            }
            // Runs on every update of both series, after any flip on this call. On primary bars it
            // tints the background; on each update it raises dHighPrice when the updating bar's
            // High exceeds it.
            if (bUpTrend)
            {
                // Background tint is applied on primary updates only.
                if (bShowTrendBackground && (BarsInProgress == 0))
                {
                    // Predefined brushes are frozen and cannot take a new opacity. The brush is
                    // cloned, given nBackGroundOpacity / 100 (10 gives 0.1), and frozen again so
                    // the chart's render thread can use it.
                    BackBrush = pUptrendBackgroundColor;
                    Brush brush = BackBrush.Clone();
                    brush.Opacity = (double)nBackGroundOpacity / 100;
                    brush.Freeze();
                    BackBrush = brush;
                }

                // Ratchets the running high upward; the next down flip or aggressive reversal
                // measures from it.
                if (dHighPrice < High[0])
                {
                    dHighPrice = High[0];
                }

            }
            else if (bDownTrend)
            {
                // Same clone, opacity and freeze sequence with the down-trend color.
                if (bShowTrendBackground && (BarsInProgress == 0))
                {
                    BackBrush = pDowntrendBackgroundColor;
                    Brush brush = BackBrush.Clone();
                    brush.Opacity = (double)nBackGroundOpacity / 100;
                    brush.Freeze();
                    BackBrush = brush;
                }

                // Ratchets the running low downward for the next up flip.
                if (dLowPrice > Low[0])
                {
                    dLowPrice = Low[0];
                }

            }
            


            // With OnBarClose this is true on each call. The early return below applies to
            // whichever series is updating and also skips the trend-ray section for it.
            if (IsFirstTickOfBar)
            {

                // Not enough bars to draw.. return
                if (CurrentBar < (nSwingSize + 2))
                    return;
               
                // SwingLow / High Logic
                if (BarsInProgress == 0)
                {
                    // Swing High found
                    if (dSwingHigh == Swing(nSwingSize).SwingHigh[0])
                    {
                        // First confirmation of this swing value. It is compared with the previous
                        // registered high to set bHighUp, then painted back into the SwingHigh
                        // plot.
                        if (!bSwingHighFound)
                        {
                            dHigh0 = dSwingHigh;
                            if ((dHigh0 > dHigh1))
                                bHighUp = true;
                            else
                                bHighUp = false;
                            dHigh1 = dHigh0;
                            
                            n12RangeStartBar = n2SwingCurrentBar;
                            // Fills indices 0 to nSwingSize + 1; for strength 5 that is 7 slots,
                            // covering the bars the swing needed to confirm.
                            for (int i = 0; i <= nSwingSize + 1; i++)
                            {
                                SwingHigh[i] = dSwingHigh;
                            }
                            if(bShowPrice)
                            {
                                // Text is tagged with the bar index and placed nSwingSize + 1 bars
                                // back, nTicksBack ticks above the high.
                                Draw.Text(this, CurrentBar.ToString(), dSwingHigh.ToString(), nSwingSize + 1, dSwingHigh + nTicksBack * TickSize, Plots[0].Brush);
                            }
                        }

                        // Later repeats of the same value repaint from index 0 through the gap
                        // between the two counters, so the plot keeps showing the level on new
                        // bars.
                        if (bSwingHighFound)
                        {
                            int nRangeLength = n2SwingCurrentBar - n12RangeStartBar;

                            for (int i = 0; i <= (nRangeLength); i++)
                            {
                                SwingHigh[i] = dSwingHigh;
                            }
                        }

                        bSwingHighFound = true;
                    }
                    else
                    {
                        // The Swing value changed, so it is stored and waits for the next primary
                        // check to confirm it.
                        dSwingHigh = Swing(nSwingSize).SwingHigh[0];
                        bSwingHighFound = false;
                    }
                    
                    // Low-side mirror of the swing-high logic using Swing(nSwingSize).SwingLow[0].
                    if (dSwingLow == Swing(nSwingSize).SwingLow[0])
                    {
                        if(!bSwingLowFound)
                        {
                            // Sets bLowUp when this swing low is strictly above the previous
                            // registered low.
                            dLow0 = dSwingLow;
                            if (dLow0 > dLow1)
                                bLowUp = true;
                            else
                                bLowUp = false;
                            dLow1 = dLow0;
           
                            n12RangeStartBarLow = n2SwingCurrentBar;
                            // Back-fills nSwingSize + 2 slots of the SwingLow plot, as for highs.
                            for (int i = 0; i <= nSwingSize + 1; i++)
                            {
                                SwingLow[i] = dSwingLow;
                            }    
                            if(bShowPrice)
                            {
                                // Swing low price text is placed nTicksBack ticks below the low.
                                Draw.Text(this, CurrentBar.ToString(), dSwingLow.ToString(), nSwingSize + 1, dSwingLow - nTicksBack * TickSize, Plots[1].Brush);
                            }
                        }

                        // Repaints the low level for later repeats of the same value.
                        if (bSwingLowFound)
                        {
                            int nRangeLength = n2SwingCurrentBar - n12RangeStartBarLow;
 
                            for (int i = 0; i <= (nRangeLength); i++)
                            {
                                SwingLow[i] = dSwingLow;
                            }
                        }

                        bSwingLowFound = true;
                       
                    }
                    else
                    {
                        // New or changed low value is stored and awaits confirmation.
                        dSwingLow = Swing(nSwingSize).SwingLow[0];
                        bSwingLowFound = false;
                    }

                }
            }

            // Bars update
            if (BarsInProgress == 0)
            {
                // Trend-ray section: runs for primary updates only, after the early return above.
                int nRayStart;
                int nRayEnd;

                // Cleared on every primary update, so Signal reports a break only for the bar that
                // produced it.
                iSignal = 0;

                nRayEnd = 0;
                nRayStart = 0;
                int nLowInstance = 1;
                // Walks back through swing lows in pairs, instance n + 1 older and instance n
                // newer, until the newer low is strictly higher. Lows of 95 at 10 bars ago and 97
                // at 20 continue; 97 at 20 and 92 at 30 stop with nRayStart 30 and nRayEnd 20.
                // Starting both at 0 makes the first test Low[0] <= Low[0] true, so the loop
                // always runs at least once.
                while (Low[nRayEnd] <= Low[nRayStart])
                {
                    nRayStart = Swing(nSwingSize).SwingLowBar(0, nLowInstance + 1, CurrentBar);
                    nRayEnd = Swing(nSwingSize).SwingLowBar(0, nLowInstance, CurrentBar);

                    // SwingLowBar returns -1 once there is no such instance in the lookback, which
                    // ends the search.
                    if (nRayStart < 0 || nRayEnd < 0)
                        break;

                    nLowInstance++;
                }

                int nStartHigh;
                int nEndHigh;

                nEndHigh = 0;
                nStartHigh = 0;
                int nHighInstance = 1;
                // Walks swing highs the same way until the newer high is strictly lower than the
                // older one, giving the latest falling-high pair.
                while (High[nEndHigh] >= High[nStartHigh])
                {
                    nStartHigh = Swing(nSwingSize).SwingHighBar(0, nHighInstance + 1, CurrentBar);
                    nEndHigh = Swing(nSwingSize).SwingHighBar(0, nHighInstance, CurrentBar);
                    if (nStartHigh < 0 || nEndHigh < 0)
                        break;

                    nHighInstance++;
                }

                // Break arrows are removed on each primary update, so only a break found on this
                // update is shown.
                RemoveDrawObject("DownTrendBreak");
                RemoveDrawObject("UpTrendBreak");

                // Chooses the rising-low ray when both anchors are valid, its older anchor is more
                // recent (fewer bars ago) than the falling-high pair's, and the trend is down.
                if (nRayStart > 0 && nRayEnd > 0 && nRayStart < nStartHigh && bDownTrend)
                {

                    // Removing the other ray leaves only this one drawn while this branch keeps
                    // being taken.
                    RemoveDrawObject("DownTrendLine");

                    // When the anchor's absolute index differs from the one that last alerted, the
                    // trigger is cleared and the alert rearmed, so a break of the new ray can
                    // alert again.
                    if (iTriggerBarIndex != CurrentBar - nRayEnd)
                    {
                        iTriggerBarIndex = 0;
                        RearmAlert("Alert");
                    }
                    
                    // The zigzag point is a downward slope, calculate it's line and look for a break.
                    double dStart = Low[nRayStart];
                    // Anchor prices for the ray: the lows at the older and newer swing points.
                    double dEnd = Low[nRayEnd];

                    // Price change per bar along the ray. Going from 92 at 30 bars ago to 97 at 20
                    // gives (97 - 92) / 10 = 0.5.
                    double dAmpSlope = (dEnd - dStart) / Math.Abs(nRayEnd - nRayStart);
                    if(bDisplayTrendLine)
                    { 
                       Draw.Ray(this, "UpTrendLine", true, nRayStart, dStart, nRayEnd, dEnd, eUpTrendColor, DashStyleHelper.Solid, nTrendLineWidth);
                    }
                    // Scans from the bar after the newer anchor forward to the current bar and
                    // stops at the first close below the projected line. For i = 0 the line stands
                    // at 97 + 20 × 0.5 = 107.
                    for (int i = nRayEnd - 1; i >= 0; i--)
                    {
                        if (Close[i] < (dEnd + (Math.Abs(nRayEnd - i) * dAmpSlope)))
                        {
                            if (bDisplayTrendLine)
                            { 
                                Draw.ArrowDown(this, "UpTrendBreak", true, i, High[i] + TickSize, Brushes.Blue);
                            }           
                            // Only a break on the current bar sets the signal; older breaks only
                            // draw the arrow.
                            if (i == 0)
                            {
                                iSignal = 2;
                            }

                            // Alerts once per anchor: iTriggerBarIndex stores the anchor's
                            // absolute index until the anchor moves and the reset above clears it.
                            if (AlertOnBreak && iTriggerBarIndex == 0)
                            {
                                iTriggerBarIndex = (CurrentBar - nRayEnd);
                                // Alert with ID "Alert", rearm time 100000 seconds, played with
                                // BuySoundFile.
                                Alert("Alert", Priority.High, "Up trend line broken", BuySoundFile, 100000, Brushes.Black, Brushes.Red);
                            }

                            break;
                        }
                    }
                }
                else if (nStartHigh > 0 && nEndHigh > 0 && nRayStart > nStartHigh && bUpTrend)
                {
                    // Falling-high ray: chosen when its older anchor is more recent than the
                    // rising-low pair's and the trend is up; the rising-low ray is removed.
                    RemoveDrawObject("UpTrendLine");

                    // Same anchor-change rearm as the rising-low branch, keyed on the newer high's
                    // absolute index.
                    if (iTriggerBarIndex != CurrentBar - nEndHigh)
                    {
                        iTriggerBarIndex = 0;
                        RearmAlert("Alert");
                    }

                    // The zigzag point is an upward trend.. calculate the line and look for breaks.
                    double dStart = High[nStartHigh];
                    // Anchor prices: the highs at the older and newer swing points.
                    double dEnd = High[nEndHigh];   
                    
                    // Slope per bar; highs of 110 at 30 bars ago and 104 at 20 give (104 - 110) /
                    // 10 = -0.6.
                    double dAmpSlope = (dEnd - dStart) / Math.Abs(nEndHigh - nStartHigh);

                    if(bDisplayTrendLine)
                    { 
                        // Ray through the two highs, extended past the newer one.
                        Draw.Ray(this, "DownTrendLine", true, nStartHigh, dStart, nEndHigh, dEnd, eDownTrendColor, DashStyleHelper.Solid, nTrendLineWidth);
                    }
                    // Scans forward for the first close above the projected line; for i = 0 in the
                    // example the line stands at 104 + 20 × -0.6 = 92.
                    for (int i = nEndHigh - 1; i >= 0; i--)
                    {
                        if (Close[i] > (dEnd + (Math.Abs(nEndHigh - i) * dAmpSlope)))
                        {
                            if (bDisplayTrendLine)
                            { 
                               Draw.ArrowUp(this, "DownTrendBreak", true, i, Low[i] - TickSize, Brushes.Blue);
                            }
                           
                            // A break on the current bar sets the signal to 1.
                            if (i == 0)
                            {
                                iSignal = 1;
                            }

                            // One alert per anchor, as in the rising-low branch.
                            if (AlertOnBreak && iTriggerBarIndex == 0)
                            {
                                iTriggerBarIndex = (CurrentBar - nEndHigh);
                                Alert("Alert", Priority.High, "Down trend line broken", BuySoundFile, 100000, Brushes.Black, Brushes.Green);
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one CSV row per TradeList entry, replacing any earlier file and without a header:
        /// entry, exit, year-month-day, hour:minute and trend name. Date and time parts are not
        /// zero-padded, so 9:05 is written as 9:5.
        /// </summary>
        public void writeReportCSV()
        {
            // Report folder inside the user's Documents folder, built from the %userprofile%
            // environment variable.
            string path = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS");

            // Determine whether the directory exists.
            if (!Directory.Exists(path))
            {
                // Try to create the directory.
                Directory.CreateDirectory(path);
            }

            string tradeString = "";
            // With an empty TradeList the folder is still created but no file is written.
            if (TradeList.Count > 0)
            {
                StreamWriter mySaveFile = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS\"+sReportName+".csv"));
                string dtString = "";
                for (int i = 0; i < TradeList.Count; i++)
                {
                    // With bUseSelectedTime, only entries whose hour lies strictly between the
                    // open and close hours are kept, and minutes are ignored: open 9:30 and close
                    // 16:00 keep hours 10 to 15. With both times at their default hour 0, no row
                    // passes.
                    if(bUseSelectedTime)
                    {
                        if (TradeList[i].Time.Hour > dMarketOpen.Hour && TradeList[i].Time.Hour < dMarketClose.Hour)
                        {
                            dtString = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day;
                            tradeString = TradeList[i].DayTrendEntryPrice + "," + TradeList[i].DayTrendExitPrice + "," + dtString + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].TrendName ;
                            mySaveFile.WriteLine(tradeString);
                        }
                    }
                    else
                    {
                        dtString = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day;
                        tradeString = TradeList[i].DayTrendEntryPrice + "," + TradeList[i].DayTrendExitPrice + "," + dtString + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].TrendName ;
                        mySaveFile.WriteLine(tradeString);
                    }
                }
                // Closing flushes the rows to disk.
                mySaveFile.Close();
            }

        }

        /// <summary>
        /// Writes 19 settings as one comma-separated line in the fixed order readParameters
        /// expects. Brushes are written as their ToString text, which for a solid color brush is
        /// #AARRGGBB, the form FindColor matches.
        /// </summary>
        public void SaveTemplateParameters()
        {
            // Template folder inside the user's Documents folder, created if missing.
            string path = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");

            // Determine whether the directory exists.
            if (!Directory.Exists(path))
            {
                // Try to create the directory.
                Directory.CreateDirectory(path);
            }

            string pString = "";            
            // File named from sReportName plus " OBVIVAN_DayTrend.csv"; an existing file is
            // overwritten.
            StreamWriter mySaveFile = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\"+sReportName+" OBVIVAN_DayTrend.csv"));
            pString = bShowTrendBackground+ "," + pUptrendBackgroundColor + "," + pDowntrendBackgroundColor + "," + nBackGroundOpacity + "," + bPlaySound + "," + BuySoundFile + "," 
                    + SellSoundFile + "," + nSwingSize + "," + eLongBrushColor + "," + pUpTrendLightningColor + "," + nLineWidth + "," + bDisplayTrendLine + "," + eDownTrendColor + "," + eUpTrendColor + "," + nTrendLineWidth + "," 
                    + AlertOnBreak + "," + bDisplayRangeLine + "," + eStopLineColor + "," + nRangeLineWidth;
            mySaveFile.WriteLine(pString);
                
            mySaveFile.Close();
        }

        /// <summary>
        /// Reads the first line of the template file and assigns fields by position 0 to 18,
        /// matching SaveTemplateParameters, with colors passed through FindColor. Returns true
        /// after loading and false if the file is absent. Values go to backing fields directly, so
        /// the property setters' Math.Max limits do not apply.
        /// </summary>
        public bool readParameters()
        { 
            string[] sParameters;
            char[] delimiterChars = { ',' };

            string fileName = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\"+sReportName+" OBVIVAN_DayTrend.csv");
            if (File.Exists(fileName))
            {
                StreamReader myOpenFile = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\"+ sReportName + " OBVIVAN_DayTrend.csv"));
                string s1 = myOpenFile.ReadLine();
                // Fields are positional; StringSplitOptions.None keeps empty fields, so an empty
                // sound path still takes its slot.
                sParameters = s1.Split(delimiterChars, StringSplitOptions.None);
                
                // Boolean.Parse accepts the "True" or "False" text that bool values produce when
                // saved.
                bShowTrendBackground = Boolean.Parse(sParameters[0]);
                pUptrendBackgroundColor = FindColor(sParameters[1]);
                pDowntrendBackgroundColor = FindColor(sParameters[2]);
                nBackGroundOpacity = Int32.Parse(sParameters[3]);
                bPlaySound = Boolean.Parse(sParameters[4]);
                // Sound paths are stored as raw text in slots 5 and 6.
                BuySoundFile = sParameters[5];
                SellSoundFile = sParameters[6];
                // A loaded swing strength changes every Swing() call, since Configure runs before
                // any bar is processed.
                nSwingSize = Int32.Parse(sParameters[7]); 
                eLongBrushColor = FindColor(sParameters[8]);
                pUpTrendLightningColor = FindColor(sParameters[9]);
                nLineWidth = Int32.Parse(sParameters[10]);
                bDisplayTrendLine = Boolean.Parse(sParameters[11]);
                eDownTrendColor = FindColor(sParameters[12]);
                eUpTrendColor = FindColor(sParameters[13]);
                nTrendLineWidth = Int32.Parse(sParameters[14]);
                AlertOnBreak = Boolean.Parse(sParameters[15]);
                bDisplayRangeLine = Boolean.Parse(sParameters[16]);
                eStopLineColor = FindColor(sParameters[17]);
                nRangeLineWidth = Int32.Parse(sParameters[18]);
                myOpenFile.Close();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Maps an exact, case-sensitive style name to its DashStyleHelper value; any other text,
        /// including null, gives Solid. Every test runs, but the names are distinct, so at most one
        /// matches.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper value = DashStyleHelper.Solid;
            if (sEnumType == "Solid")
            {
                value = DashStyleHelper.Solid;
            }
            if (sEnumType == "Dash")
            {
                value = DashStyleHelper.Dash;
            }
            if (sEnumType == "DashDotDot")
            {
                value = DashStyleHelper.DashDotDot;
            }
            if (sEnumType == "Dot")
            {
                value = DashStyleHelper.Dot;
            }
            if (sEnumType == "DashDot")
            {
                value = DashStyleHelper.DashDot;
            }

            return value;

        }

        /// <summary>
        /// Maps an exact, case-sensitive plot style name to its PlotStyle value; unmatched text
        /// gives Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle value = PlotStyle.Line;
            if (sEnumType == "Line")
            {
                value = PlotStyle.Line;
            }
            if (sEnumType == "Bar")
            {
                value = PlotStyle.Bar;
            }
            if (sEnumType == "Block")
            {
                value = PlotStyle.Block;
            }
            if (sEnumType == "Cross")
            {
                value = PlotStyle.Cross;
            }
            if (sEnumType == "Dot")
            {
                value = PlotStyle.Dot;
            }
            if (sEnumType == "Hash")
            {
                value = PlotStyle.Hash;
            }
            if (sEnumType == "HLine")
            {
                value = PlotStyle.HLine;
            }
            if (sEnumType == "Square")
            {
                value = PlotStyle.Square;
            }
            if (sEnumType == "TriangleDown")
            {
                value = PlotStyle.TriangleDown;
            }
            if (sEnumType == "TriangleLeft")
            {
                value = PlotStyle.TriangleLeft;
            }
            if (sEnumType == "TriangleRight")
            {
                value = PlotStyle.TriangleRight;
            }
            if (sEnumType == "TriangleUp")
            {
                value = PlotStyle.TriangleUp;
            }

            return value;
        }

        /// <summary>
        /// Maps #AARRGGBB text to a predefined brush by exact, case-sensitive comparison, and
        /// unmatched text gives Green. Every test runs, so when two names share the same text the
        /// later one is returned.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush value = Brushes.Green;
            if (sColor == "#FFF0F8FF")
            {
                value = Brushes.AliceBlue;
            }
            if (sColor == "#FFFAEBD7")
            {
                value = Brushes.AntiqueWhite;
            }
            if (sColor == "#FF00FFFF")
            {
                value = Brushes.Aqua;
            }
            if (sColor == "#FF7FFFD4")
            {
                value = Brushes.Aquamarine;
            }
            if (sColor == "#FFF0FFFF")
            {
                value = Brushes.Azure;
            }
            if (sColor == "#FFF5F5DC")
            {
                value = Brushes.Beige;
            }
            if (sColor == "#FFFFE4C4")
            {
                value = Brushes.Bisque;
            }
            if (sColor == "#FF000000")
            {
                value = Brushes.Black;
            }
            if (sColor == "#FFFFEBCD")
            {
                value = Brushes.BlanchedAlmond;
            }
            if (sColor == "#FF0000FF")
            {
                value = Brushes.Blue;
            }
            if (sColor == "#FF8A2BE2")
            {
                value = Brushes.BlueViolet;
            }
            if (sColor == "#FFA52A2A")
            {
                value = Brushes.Brown;
            }
            if (sColor == "#FFDEB887")
            {
                value = Brushes.BurlyWood;
            }
            if (sColor == "#FF5F9EA0")
            {
                value = Brushes.CadetBlue;
            }
            if (sColor == "#FF7FFF00")
            {
                value = Brushes.Chartreuse;
            }
            if (sColor == "#FFD2691E")
            {
                value = Brushes.Chocolate;
            }
            if (sColor == "#FFFF7F50")
            {
                value = Brushes.Coral;
            }
            if (sColor == "#FF6495ED")
            {
                value = Brushes.CornflowerBlue;
            }
            if (sColor == "#FFFFF8DC")
            {
                value = Brushes.Cornsilk;
            }
            if (sColor == "#FFDC143C")
            {
                value = Brushes.Crimson;
            }
            // Same text as Aqua above; as the later test, Cyan is what is returned for it.
            if (sColor == "#FF00FFFF")
            {
                value = Brushes.Cyan;
            }
            if (sColor == "#FF00008B")
            {
                value = Brushes.DarkBlue;
            }
            if (sColor == "#FF008B8B")
            {
                value = Brushes.DarkCyan;
            }
            if (sColor == "#FFB8860B")
            {
                value = Brushes.DarkGoldenrod;
            }
            if (sColor == "#FFA9A9A9")
            {
                value = Brushes.DarkGray;
            }
            if (sColor == "#FF006400")
            {
                value = Brushes.DarkGreen;
            }
            if (sColor == "#FFBDB76B")
            {
                value = Brushes.DarkKhaki;
            }
            if (sColor == "#FF8B008B")
            {
                value = Brushes.DarkMagenta;
            }
            if (sColor == "#FF556B2F")
            {
                value = Brushes.DarkOliveGreen;
            }
            if (sColor == "#FFFF8C00")
            {
                value = Brushes.DarkOrange;
            }
            if (sColor == "#FF9932CC")
            {
                value = Brushes.DarkOrchid;
            }
            if (sColor == "#FF8B0000")
            {
                value = Brushes.DarkRed;
            }
            if (sColor == "#FFE9967A")
            {
                value = Brushes.DarkSalmon;
            }
            if (sColor == "#FF8FBC8F")
            {
                value = Brushes.DarkSeaGreen;
            }
            if (sColor == "#FF483D8B")
            {
                value = Brushes.DarkSlateBlue;
            }
            if (sColor == "#FF2F4F4F")
            {
                value = Brushes.DarkSlateGray;
            }
            if (sColor == "#FF00CED1")
            {
                value = Brushes.DarkTurquoise;
            }
            if (sColor == "#FF9400D3")
            {
                value = Brushes.DarkViolet;
            }
            if (sColor == "#FFFF1493")
            {
                value = Brushes.DeepPink;
            }
            if (sColor == "#FF00BFFF")
            {
                value = Brushes.DeepSkyBlue;
            }
            if (sColor == "#FF696969")
            {
                value = Brushes.DimGray;
            }
            if (sColor == "#FF1E90FF")
            {
                value = Brushes.DodgerBlue;
            }
            if (sColor == "#FFB22222")
            {
                value = Brushes.Firebrick;
            }
            if (sColor == "#FFFFFAF0")
            {
                value = Brushes.FloralWhite;
            }
            if (sColor == "#FF228B22")
            {
                value = Brushes.ForestGreen;
            }
            if (sColor == "#FFFF00FF")
            {
                value = Brushes.Fuchsia;
            }
            if (sColor == "#FFDCDCDC")
            {
                value = Brushes.Gainsboro;
            }
            if (sColor == "#FFF8F8FF")
            {
                value = Brushes.GhostWhite;
            }
            if (sColor == "#FFFFD700")
            {
                value = Brushes.Gold;
            }
            if (sColor == "#FFDAA520")
            {
                value = Brushes.Goldenrod;
            }
            if (sColor == "#FF808080")
            {
                value = Brushes.Gray;
            }
            if (sColor == "#FF008000")
            {
                value = Brushes.Green;
            }
            if (sColor == "#FFADFF2F")
            {
                value = Brushes.GreenYellow;
            }
            if (sColor == "#FFF0FFF0")
            {
                value = Brushes.Honeydew;
            }
            if (sColor == "#FFFF69B4")
            {
                value = Brushes.HotPink;
            }
            if (sColor == "#FFCD5C5C")
            {
                value = Brushes.IndianRed;
            }
            if (sColor == "#FF4B0082")
            {
                value = Brushes.Indigo;
            }
            if (sColor == "#FFFFFFF0")
            {
                value = Brushes.Ivory;
            }
            if (sColor == "#FFF0E68C")
            {
                value = Brushes.Khaki;
            }
            if (sColor == "#FFE6E6FA")
            {
                value = Brushes.Lavender;
            }
            if (sColor == "#FFFFF0F5")
            {
                value = Brushes.LavenderBlush;
            }
            if (sColor == "#FF7CFC00")
            {
                value = Brushes.LawnGreen;
            }
            if (sColor == "#FFFFFACD")
            {
                value = Brushes.LemonChiffon;
            }
            if (sColor == "#FFADD8E6")
            {
                value = Brushes.LightBlue;
            }
            if (sColor == "#FFF08080")
            {
                value = Brushes.LightCoral;
            }
            if (sColor == "#FFE0FFFF")
            {
                value = Brushes.LightCyan;
            }
            if (sColor == "#FFFAFAD2")
            {
                value = Brushes.LightGoldenrodYellow;
            }
            if (sColor == "#FFD3D3D3")
            {
                value = Brushes.LightGray;
            }
            if (sColor == "#FF90EE90")
            {
                value = Brushes.LightGreen;
            }
            if (sColor == "#FFFFB6C1")
            {
                value = Brushes.LightPink;
            }
            if (sColor == "#FFFFA07A")
            {
                value = Brushes.LightSalmon;
            }
            if (sColor == "#FF20B2AA")
            {
                value = Brushes.LightSeaGreen;
            }
            if (sColor == "#FF87CEFA")
            {
                value = Brushes.LightSkyBlue;
            }
            if (sColor == "#FF778899")
            {
                value = Brushes.LightSlateGray;
            }
            if (sColor == "#FFB0C4DE")
            {
                value = Brushes.LightSteelBlue;
            }
            if (sColor == "#FFFFFFE0")
            {
                value = Brushes.LightYellow;
            }
            if (sColor == "#FF00FF00")
            {
                value = Brushes.Lime;
            }
            if (sColor == "#FF32CD32")
            {
                value = Brushes.LimeGreen;
            }
            if (sColor == "#FFFAF0E6")
            {
                value = Brushes.Linen;
            }
            // Same text as Fuchsia above; Magenta is returned for it.
            if (sColor == "#FFFF00FF")
            {
                value = Brushes.Magenta;
            }
            if (sColor == "#FF800000")
            {
                value = Brushes.Maroon;
            }
            if (sColor == "#FF66CDAA")
            {
                value = Brushes.MediumAquamarine;
            }
            if (sColor == "#FF0000CD")
            {
                value = Brushes.MediumBlue;
            }
            if (sColor == "#FFBA55D3")
            {
                value = Brushes.MediumOrchid;
            }
            if (sColor == "#FF9370DB")
            {
                value = Brushes.MediumPurple;
            }
            if (sColor == "#FF3CB371")
            {
                value = Brushes.MediumSeaGreen;
            }
            if (sColor == "#FF7B68EE")
            {
                value = Brushes.MediumSlateBlue;
            }
            if (sColor == "#FF00FA9A")
            {
                value = Brushes.MediumSpringGreen;
            }
            if (sColor == "#FF48D1CC")
            {
                value = Brushes.MediumTurquoise;
            }
            if (sColor == "#FFC71585")
            {
                value = Brushes.MediumVioletRed;
            }
            if (sColor == "#FF191970")
            {
                value = Brushes.MidnightBlue;
            }
            if (sColor == "#FFF5FFFA")
            {
                value = Brushes.MintCream;
            }
            if (sColor == "#FFFFE4E1")
            {
                value = Brushes.MistyRose;
            }
            if (sColor == "#FFFFE4B5")
            {
                value = Brushes.Moccasin;
            }
            if (sColor == "#FFFFDEAD")
            {
                value = Brushes.NavajoWhite;
            }
            if (sColor == "#FF000080")
            {
                value = Brushes.Navy;
            }
            if (sColor == "#FFFDF5E6")
            {
                value = Brushes.OldLace;
            }
            if (sColor == "#FF808000")
            {
                value = Brushes.Olive;
            }
            if (sColor == "#FF6B8E23")
            {
                value = Brushes.OliveDrab;
            }
            if (sColor == "#FFFFA500")
            {
                value = Brushes.Orange;
            }
            if (sColor == "#FFFF4500")
            {
                value = Brushes.OrangeRed;
            }
            if (sColor == "#FFDA70D6")
            {
                value = Brushes.Orchid;
            }
            if (sColor == "#FFEEE8AA")
            {
                value = Brushes.PaleGoldenrod;
            }
            if (sColor == "#FF98FB98")
            {
                value = Brushes.PaleGreen;
            }
            if (sColor == "#FFAFEEEE")
            {
                value = Brushes.PaleTurquoise;
            }
            if (sColor == "#FFDB7093")
            {
                value = Brushes.PaleVioletRed;
            }
            if (sColor == "#FFFFEFD5")
            {
                value = Brushes.PapayaWhip;
            }
            if (sColor == "#FFFFDAB9")
            {
                value = Brushes.PeachPuff;
            }
            if (sColor == "#FFCD853F")
            {
                value = Brushes.Peru;
            }
            if (sColor == "#FFFFC0CB")
            {
                value = Brushes.Pink;
            }
            if (sColor == "#FFDDA0DD")
            {
                value = Brushes.Plum;
            }
            if (sColor == "#FFB0E0E6")
            {
                value = Brushes.PowderBlue;
            }
            if (sColor == "#FF800080")
            {
                value = Brushes.Purple;
            }
            if (sColor == "#FFFF0000")
            {
                value = Brushes.Red;
            }
            if (sColor == "#FFBC8F8F")
            {
                value = Brushes.RosyBrown;
            }
            if (sColor == "#FF4169E1")
            {
                value = Brushes.RoyalBlue;
            }
            if (sColor == "#FF8B4513")
            {
                value = Brushes.SaddleBrown;
            }
            if (sColor == "#FFFA8072")
            {
                value = Brushes.Salmon;
            }
            if (sColor == "#FFF4A460")
            {
                value = Brushes.SandyBrown;
            }
            if (sColor == "#FF2E8B57")
            {
                value = Brushes.SeaGreen;
            }
            if (sColor == "#FFFFF5EE")
            {
                value = Brushes.SeaShell;
            }
            if (sColor == "#FFA0522D")
            {
                value = Brushes.Sienna;
            }
            if (sColor == "#FFC0C0C0")
            {
                value = Brushes.Silver;
            }
            if (sColor == "#FF87CEEB")
            {
                value = Brushes.SkyBlue;
            }
            if (sColor == "#FF6A5ACD")
            {
                value = Brushes.SlateBlue;
            }
            if (sColor == "#FF708090")
            {
                value = Brushes.SlateGray;
            }
            if (sColor == "#FFFFFAFA")
            {
                value = Brushes.Snow;
            }
            if (sColor == "#FF00FF7F")
            {
                value = Brushes.SpringGreen;
            }
            if (sColor == "#FF4682B4")
            {
                value = Brushes.SteelBlue;
            }
            if (sColor == "#FFD2B48C")
            {
                value = Brushes.Tan;
            }
            if (sColor == "#FF008080")
            {
                value = Brushes.Teal;
            }
            if (sColor == "#FFD8BFD8")
            {
                value = Brushes.Thistle;
            }
            if (sColor == "#FFFF6347")
            {
                value = Brushes.Tomato;
            }
            // Transparent is the only entry here with a zero alpha byte.
            if (sColor == "#00FFFFFF")
            {
                value = Brushes.Transparent;
            }
            if (sColor == "#FF40E0D0")
            {
                value = Brushes.Turquoise;
            }
            if (sColor == "#FFEE82EE")
            {
                value = Brushes.Violet;
            }
            if (sColor == "#FFF5DEB3")
            {
                value = Brushes.Wheat;
            }
            if (sColor == "#FFFFFFFF")
            {
                value = Brushes.White;
            }
            if (sColor == "#FFF5F5F5")
            {
                value = Brushes.WhiteSmoke;
            }
            if (sColor == "#FFFFFF00")
            {
                value = Brushes.Yellow;
            }
            if (sColor == "#FF9ACD32")
            {
                value = Brushes.YellowGreen;
            }


            // Default Green is returned when no test matched.
            return value;
        }

        #region Properties
        
        /// <summary>
        /// Turns the up/down background tint on primary bars on or off.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]        
        public bool ShowTrendBackground
        { get { return bShowTrendBackground; } set { bShowTrendBackground = value; } }
        
        /// <summary>
        /// Brush properties are excluded from XML and paired with a hidden string property that
        /// converts them through Gui.Serialize, which is what serialization stores and restores.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Background Uptrend Color", GroupName = "Trend Background", Order = 2)]        
        public Brush UptrendBackgroundColor
        { get { return pUptrendBackgroundColor; } set { pUptrendBackgroundColor = value; } }
        [Browsable(false)]
        public string pUptrendBackgroundColorSerialize
        { get { return Gui.Serialize.BrushToString(pUptrendBackgroundColor); } set { pUptrendBackgroundColor = Gui.Serialize.StringToBrush(value); } }
        
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Background Downtrend Color", GroupName = "Trend Background", Order = 3)]        
        public Brush DowntrendBackgroundColor
        { get { return pDowntrendBackgroundColor; } set { pDowntrendBackgroundColor = value; } }
        [Browsable(false)]
        public string pDowntrendBackgroundColorSerialize
        { get { return Gui.Serialize.BrushToString(pDowntrendBackgroundColor); } set { pDowntrendBackgroundColor = Gui.Serialize.StringToBrush(value); } }

        /// <summary>
        /// Negative values become 0; no upper limit is applied here.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Background Opacity (0-100)", GroupName = "Trend Background", Order = 4)]        
        public int BackGroundOpacity
        { get { return nBackGroundOpacity; } set { nBackGroundOpacity = Math.Max(0, value); } }

        
        /// <summary>
        /// Gates the buy and sell sounds played on trend flips; the trend-ray alerts have their own
        /// AlertOnBreak switch.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Play Trend Change Sound", GroupName = "Sounds", Order = 0)]        
        public bool PlaySound
        { get { return bPlaySound; } set { bPlaySound = value; } }
        
        /// <summary>
        /// Played on up flips and by both trend-ray break alerts.
        /// </summary>
        [Display(Name = "Buy Alert sound", Order = 1, GroupName = "Sounds")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string BuySoundFile
        { get; set; }

        /// <summary>
        /// Played on down flips and aggressive reversals to down.
        /// </summary>
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        [Display(Name = "Sell Alert sound", Order = 2, GroupName = "Sounds")]
        public string SellSoundFile
        { get; set; }
        
        /// <summary>
        /// Hidden options with stored fields; values below 1 become 1 for MaxZigZagLines.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Swing Line", GroupName = "TrendLine", Order = 1)]
        public bool ShowLightning2
        { get { return bShowLightning2; } set { bShowLightning2 = value; } }

        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Max Lines Drawn", GroupName = "TrendLine", Order = 2)]     
        public int MaxZigZagLines
        { get { return nMaxZigZagLines; } set { nMaxZigZagLines = Math.Max(1, value); } }
        
        /// <summary>
        /// NinjaScriptProperty makes this a parameter of the generated OBVIVAN_DayTrend(...)
        /// factory and part of its cache key; values below 1 become 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Swing Strength", GroupName = "Swing", Order = 0)]
        [NinjaScriptProperty]
        public int SwingSize
        { get { return nSwingSize; } set { nSwingSize = Math.Max(1, value); } }

        /// <summary>
        /// Applied to Plots[0] (SwingHigh) in Configure.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Swing Line High Color", Description = "", GroupName = "Swing", Order = 1)]
        public Brush LongColor
        { get { return eLongBrushColor; } set { eLongBrushColor = value; } }
        [Browsable(false)]
        public string LongColorSerialize
        { get { return Gui.Serialize.BrushToString(eLongBrushColor); } set { eLongBrushColor = Gui.Serialize.StringToBrush(value); } }

        /// <summary>
        /// Applied to Plots[1] (SwingLow) in Configure.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Swing Low Line Color", GroupName = "Swing", Order = 2)]
        public Brush UpTrendLightningColor
        { get { return pUpTrendLightningColor; } set { pUpTrendLightningColor = value; } }
        [Browsable(false)]
        public string pUpTrendLightningColorSerialize
        { get { return Gui.Serialize.BrushToString(pUpTrendLightningColor); } set { pUpTrendLightningColor = Gui.Serialize.StringToBrush(value); } }

        /// <summary>
        /// Width for both swing plots, set in Configure; values below 1 become 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Swing", Order = 4)]        
        public int LineWidth
        { get { return nLineWidth; } set { nLineWidth = Math.Max(1, value); } }

        /// <summary>
        /// Hidden switch for the swing price text.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Price", GroupName = "Price", Order = 1)]
        [Browsable(false)]
        public bool ShowPrice
        { get { return bShowPrice; } set { bShowPrice = value; } }
        
        /// <summary>
        /// Hidden but still a NinjaScriptProperty, so it is the second factory parameter and cache
        /// key alongside SwingSize.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Price Tick ", GroupName = "Price", Order = 5)]
        [NinjaScriptProperty]
        public int TicksBack
        { get { return nTicksBack; } set { nTicksBack = Math.Max(1, value); } }

        /// <summary>
        /// Hidden switch for the aggressive stop-cross reversals.
        /// </summary>
        [Browsable(false)]      
        [Display(ResourceType = typeof(Custom.Resource), Name = "Trade Aggressive", GroupName = "Aggressive", Order = 1)]   
        public bool Aggressive
        { get { return bAggressive; } set { bAggressive = value; }}

        /// <summary>
        /// Plot series 0, filled by the swing-high back-fill in OnBarUpdate.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Series<double> SwingHigh
        {
            get { return Values[0]; }
        }

        /// <summary>
        /// Plot series 1, filled by the swing-low back-fill.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Series<double> SwingLow
        {
            get { return Values[1]; }
        }
        
        /// <summary>
        /// Gates both trend rays and their break arrows; the break checks and alerts still run when
        /// it is off.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Trend Line", GroupName = "Trend Line", Order = 0)]
        public bool DisplayTrendLine
        { get { return bDisplayTrendLine; } set { bDisplayTrendLine = value; }}

        /// <summary>
        /// Update() brings the indicator up to the current bar before iSignal is read, so a hosting
        /// script gets 0 for no break, 1 for a close above the falling-high ray or 2 for a close
        /// below the rising-low ray.
        /// </summary>
        [Browsable(false), Range(1, int.MaxValue), Display(Name = "Signal", Order = 20, GroupName = "Trend Line"), XmlIgnore]
        public int Signal
        {
            get
            {
                Update();
                return iSignal;
            }
        }

        /// <summary>
        /// Color of the falling-high ray ("DownTrendLine").
        /// </summary>
        [Display(Name = "Down Trend Line Color", Description = "Color of the down trend line.", Order = 2, GroupName = "Trend Line")]
        [XmlIgnore]
        public Brush DownTrendColor
        { get { return eDownTrendColor; } set { eDownTrendColor = value; } }
        [Browsable(false)]
        public string eDownTrendColorSerializable
        { get { return Gui.Serialize.BrushToString(eDownTrendColor); } set { eDownTrendColor = Gui.Serialize.StringToBrush(value); } }

        /// <summary>
        /// Color of the rising-low ray ("UpTrendLine").
        /// </summary>
        [Display(Name = "Up Trend Line Color", Description = "Color of the up trend line.", Order = 1, GroupName = "Trend Line")]
        [XmlIgnore]
        public Brush UpTrendColor
        { get { return eUpTrendColor; } set { eUpTrendColor = value; } }
        [Browsable(false)]
        public string UpTrendColorSerializable
        { get { return Gui.Serialize.BrushToString(eUpTrendColor); } set { eUpTrendColor = Gui.Serialize.StringToBrush(value); } }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Width", GroupName = "Trend Line", Order = 4)]       
        public int TrendLineWidth
        { get { return nTrendLineWidth; } set { nTrendLineWidth = Math.Max(1, value); } }

        /// <summary>
        /// When true, a trend-ray break raises one alert per anchor.
        /// </summary>
        [Display(Name = "AlertOnBreak", Description = "Generates a visual and audible alert on a trend line break", Order = 5, GroupName = "Trend Line")]
        public bool AlertOnBreak
        { get; set; }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Range Line", GroupName = "Range Line", Order = 0)]
        public bool DisplayRangeLine
        { get { return bDisplayRangeLine; } set { bDisplayRangeLine = value; } }

        /// <summary>
        /// Color of "LastLine", the stop extreme drawn at each flip.
        /// </summary>
        [Display(Name = "Stop Line Color", Description = "Color of the down Range Line.", Order = 2, GroupName = "Range Line")]
        [XmlIgnore]
        public Brush StopLineColor
        { get { return eStopLineColor; } set { eStopLineColor = value; } }
        [Browsable(false)]
        public string eStopLineColorSerializable
        {get { return Gui.Serialize.BrushToString(eStopLineColor); }
            set { eStopLineColor = Gui.Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Color of "TLine", the flip close.
        /// </summary>
        [Display(Name = "Entry Line Color", Description = "Color of the up Range Line.", Order = 1, GroupName = "Range Line")]
        [XmlIgnore]
        public Brush EntryLineColor
        { get { return eEntryLineColor; } set { eEntryLineColor = value; } }
        [Browsable(false)]
        public string EntryLineColorSerializable
        { get { return Gui.Serialize.BrushToString(eEntryLineColor); }
            set { eEntryLineColor = Gui.Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Width of both range lines; values below 1 become 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Range Line Width", GroupName = "Range Line", Order = 4)]       
        public int RangeLineWidth
        { get { return nRangeLineWidth; } set { nRangeLineWidth = Math.Max(1, value); } }

        /// <summary>
        /// Gates the 38.2% line and its label; the 78.6% deep line is not affected.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Retrace Line", GroupName = "Retrace Parameters", Order = 0)]
        public bool DisplayRetraceLine
        { get { return bDisplayRetraceLine; } set { bDisplayRetraceLine = value; } }
        /// <summary>
        /// Gates the 50 to 61.8% box and its two labels.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Retrace Box", GroupName = "Retrace Parameters", Order = 1)]
        public bool DisplayRetraceBox
        { get { return bDisplayRetraceBox; } set { bDisplayRetraceBox = value; } }
        /// <summary>
        /// Gates the 38.2%, 50% and 61.8% labels; the deep and extension labels are drawn
        /// regardless.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Prices", GroupName = "Retrace Parameters", Order = 2)]
        public bool DisplayPrices
        { get { return bDisplayPrices; } set { bDisplayPrices = value; } }       
        [Display(ResourceType = typeof(Custom.Resource), Name = "Range Line Width", GroupName = "Retrace Parameters", Order = 4)]
        public int NumberOfRetraceLines
        { get { return nNumberOfRetraceLines; } set { nNumberOfRetraceLines = Math.Max(1, value); } }

        [Display(Name = "Retrace Line Color", Description = "Color of the down Range Line.", Order = 3, GroupName = "Retrace Parameters")]
        [XmlIgnore]
        public Brush RetraceLineColor
        { get { return eRetraceLineColor; } set { eRetraceLineColor = value; } }
        [Browsable(false)]
        public string eRetraceLineColorSerializable
        { get { return Gui.Serialize.BrushToString(eRetraceLineColor); }
            set { eRetraceLineColor = Gui.Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Dash style of the 38.2% lines.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Line Style", GroupName = "Retrace Parameters", Order = 4)]
        public DashStyleHelper RetraceLineStyle
        { get { return eRetraceLineStyle; } set { eRetraceLineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Line Width", GroupName = "Retrace Parameters", Order = 5)]
        public int RetraceLineWidth
        { get { return nRetraceLineWidth; } set { nRetraceLineWidth = Math.Max(1, value); } }

        [Display(Name = "Retrace  Up Box Color", Description = "Color of the down Range Line.", Order = 6, GroupName = "Retrace Parameters")]
        [XmlIgnore]
        public Brush RetraceUpBoxColor
        { get { return eRetraceUpBoxColor; } set { eRetraceUpBoxColor = value; } }
        [Browsable(false)]
        public string eRetraceUpBoxColorSerializable
        { get { return Gui.Serialize.BrushToString(eRetraceUpBoxColor); }
            set { eRetraceUpBoxColor = Gui.Serialize.StringToBrush(value); }
        }

        [Display(Name = "Retrace  Down Box Color", Description = "Color of the down Range Line.", Order = 7, GroupName = "Retrace Parameters")]
        [XmlIgnore]
        public Brush RetraceDownBoxColor
        { get { return eRetraceDownBoxColor; } set { eRetraceDownBoxColor = value; } }
        [Browsable(false)]
        public string eRetraceDownBoxColorSerializable
        { get { return Gui.Serialize.BrushToString(eRetraceDownBoxColor); }
            set { eRetraceDownBoxColor = Gui.Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Opacity passed to each box's Draw.Rectangle; values below 1 become 1.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Box Opacity", GroupName = "Retrace Parameters", Order = 7)]
        public int RetraceBoxOpacity
        { get { return nRetraceBoxOpacity; } set { nRetraceBoxOpacity = Math.Max(1, value); } }

        /// <summary>
        /// Color shared by the 78.6% lines and their label.
        /// </summary>
        [Display(Name = "Deep Retrace Line Color", Description = "Color of the down Range Line.", Order = 8, GroupName = "Retrace Parameters")]
        [XmlIgnore]
        public Brush DeepRetraceLineColor
        { get { return eDeepRetraceLineColor; } set { eDeepRetraceLineColor = value; } }
        [Browsable(false)]
        public string eDeepRetraceLineColorSerializable
        { get { return Gui.Serialize.BrushToString(eDeepRetraceLineColor); }
            set { eDeepRetraceLineColor = Gui.Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Deep Retrace Line Style", GroupName = "Retrace Parameters", Order = 9)]
        public DashStyleHelper DeepRetraceLineStyle
        { get { return eDeepRetraceLineStyle; } set { eDeepRetraceLineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Deep Retrace Line Width", GroupName = "Retrace Parameters", Order = 10)]
        public int DeepRetraceLineWidth
        { get { return nDeepRetraceLineWidth; } set { nDeepRetraceLineWidth = Math.Max(1, value); } }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Extension Line", GroupName = "Extension Line 1", Order = 0)]
        public bool DisplayExtenstion127
        { get { return bDisplayExtenstion127; } set { bDisplayExtenstion127 = value; } }
        /// <summary>
        /// Multiplier of the leg beyond the close for extension 1; negative values become 0.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Percent", GroupName = "Extension Line 1", Order = 1)]
        public double Extension127
        { get { return nExtension127; } set { nExtension127 = Math.Max(0, value); } }
        [Display(Name = "Line Color", Description = "Line Color", Order = 2, GroupName = "Extension Line 1")]
        [XmlIgnore]
        public Brush Extension1LineColor
        { get { return eExtension1LineColor; } set { eExtension1LineColor = value; } }
        [Browsable(false)]
        public string eExtension1LineColorSerializable
        { get { return Gui.Serialize.BrushToString(eExtension1LineColor); }
            set { eExtension1LineColor = Gui.Serialize.StringToBrush(value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Extension Line 1", Order = 3)]
        public DashStyleHelper Extension1LineStyle
        { get { return eExtension1LineStyle; } set { eExtension1LineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Extension Line 1", Order = 4)]
        public int Extension1LineWidth
        { get { return eExtension1LineWidth; } set { eExtension1LineWidth = Math.Max(1, value); } }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Extension Line", GroupName = "Extension Line 2", Order = 0)]
        public bool DisplayExtenstion412
        { get { return bDisplayExtenstion412; } set { bDisplayExtenstion412 = value; } }
        /// <summary>
        /// Multiplier for extension 2; negative values become 0.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Percent", GroupName = "Extension Line 2", Order = 1)]
        public double Extension412
        { get { return nExtension412; } set { nExtension412 = Math.Max(0, value); } }
        [Display(Name = "Line Color", Description = "Line Color", Order = 2, GroupName = "Extension Line 2")]
        [XmlIgnore]
        public Brush Extension2LineColor
        { get { return eExtension2LineColor; } set { eExtension2LineColor = value; } }
        [Browsable(false)]
        public string eExtension2LineColorSerializable
        { get { return Gui.Serialize.BrushToString(eExtension2LineColor); }
            set { eExtension2LineColor = Gui.Serialize.StringToBrush(value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Extension Line 2", Order = 3)]
        public DashStyleHelper Extension2LineStyle
        { get { return eExtension2LineStyle; } set { eExtension2LineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Extension Line 2", Order = 4)]
        public int Extension2LineWidth
        { get { return nExtension2LineWidth; } set { nExtension2LineWidth = Math.Max(1, value); } }





        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Extension Line", GroupName = "Extension Line 3", Order = 0)]
        public bool DisplayExtenstion618
        { get { return bDisplayExtenstion618; } set { bDisplayExtenstion618 = value; } }
        /// <summary>
        /// Multiplier for extension 3; negative values become 0.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Percent", GroupName = "Extension Line 3", Order = 1)]
        public double Extension618
        { get { return nExtension618; } set { nExtension618 = Math.Max(0, value); } }
        [Display(Name = "Line Color", Description = "Line Color", Order = 2, GroupName = "Extension Line 3")]
        [XmlIgnore]
        public Brush Extension3LineColor
        { get { return eExtension3LineColor; } set { eExtension3LineColor = value; } }
        [Browsable(false)]
        public string eExtension3LineColorSerializable
        { get { return Gui.Serialize.BrushToString(eExtension3LineColor); }
            set { eExtension3LineColor = Gui.Serialize.StringToBrush(value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Extension Line 3", Order = 3)]
        public DashStyleHelper Extension3LineStyle
        { get { return eExtension3LineStyle; } set { eExtension3LineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Extension Line 3", Order = 4)]
        public int Extension3LineWidth
        { get { return nExtension3LineWidth; } set { nExtension3LineWidth = Math.Max(1, value); } }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Extension Line", GroupName = "Extension Line 4", Order = 0)]
        public bool DisplayExtenstion200
        { get { return bDisplayExtenstion200; } set { bDisplayExtenstion200 = value; } }
        /// <summary>
        /// Multiplier for extension 4, 1.0 by default, meaning one full leg beyond the close.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Percent", GroupName = "Extension Line 4", Order = 1)]
        public double Extension200
        { get { return nExtension200; } set { nExtension200 = Math.Max(0, value); } }
        [Display(Name = "Line Color", Description = "Line Color", Order = 2, GroupName = "Extension Line 4")]
        [XmlIgnore]
        public Brush Extension4LineColor
        { get { return eExtension4LineColor; } set { eExtension4LineColor = value; } }
        [Browsable(false)]
        public string eExtension4LineColorSerializable
        { get { return Gui.Serialize.BrushToString(eExtension4LineColor); }
            set { eExtension4LineColor = Gui.Serialize.StringToBrush(value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Extension Line 4", Order = 3)]
        public DashStyleHelper Extension4LineStyle
        { get { return eExtension4LineStyle; } set { eExtension4LineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Extension Line 4", Order = 4)]
        public int Extension4LineWidth
        { get { return nExtension4LineWidth; } set { nExtension4LineWidth = Math.Max(1, value); } }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Extension Line", GroupName = "Extension Line 5", Order = 0)]
        public bool DisplayExtenstion261
        { get { return bDisplayExtenstion261; } set { bDisplayExtenstion261 = value; } }
        /// <summary>
        /// Multiplier for extension 5; negative values become 0.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Extension Line Percent", GroupName = "Extension Line 5", Order = 1)]
        public double Extension261
        { get { return nExtension261; } set { nExtension261 = Math.Max(0, value); } }
        [Display(Name = "Line Color", Description = "Line Color", Order = 2, GroupName = "Extension Line 5")]
        [XmlIgnore]
        public Brush Extension5LineColor
        { get { return eExtension5LineColor; } set { eExtension5LineColor = value; } }
        [Browsable(false)]
        public string eExtension5LineColorSerializable
        { get { return Gui.Serialize.BrushToString(eExtension5LineColor); }
            set { eExtension5LineColor = Gui.Serialize.StringToBrush(value); }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Extension Line 5", Order = 3)]
        public DashStyleHelper Extension5LineStyle
        { get { return eExtension5LineStyle; } set { eExtension5LineStyle = value; } }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Extension Line 5", Order = 4)]
        public int Extension5LineWidth
        { get { return nExtension5LineWidth; } set { nExtension5LineWidth = Math.Max(1, value); } }

        /// <summary>
        /// Hidden switch read by the one-time report check in OnBarUpdate.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Write Report", GroupName = "Report", Order = 1)]
        [Browsable(false)]
        public bool WriteReport
        { get { return bWriteReport; } set { bWriteReport = value; } }
        /// <summary>
        /// Sets the report and template file names.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
        public string ReportName
        { get { return sReportName; } set { sReportName = value; } }



        /// <summary>
        /// Enables the hour window filter in writeReportCSV.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 1)]
        public bool UseSelectedTime
        { get { return bUseSelectedTime; } set { bUseSelectedTime = value; } }

        /// <summary>
        /// Only the Hour of this value is used, as the exclusive lower bound of the report window.
        /// </summary>
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
        [Browsable(false)]
        public DateTime dMarketOpen
        { get; set; }

        /// <summary>
        /// Only the Hour is used, as the exclusive upper bound of the report window.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
        [Browsable(false)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketClose
        { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Tick Filter Low", GroupName = "Market Hours", Order = 4)]        
        public int TickFilterLow
        { get { return nTickFilterLow; } set { nTickFilterLow = Math.Max(0, value); } }

        /// <summary>
        /// Read in Configure; when true the current settings are written to the template file each
        /// time the indicator is configured.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        { get { return bSaveTemplate; } set { bSaveTemplate = value; } }
        
        /// <summary>
        /// Read in Configure; when true the template file's values replace the current settings
        /// before the plots are styled.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        { get { return bLoadTemplate; } set { bLoadTemplate = value; } }

       
        #endregion


    }
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances created through the factory methods below, reused when parameters and input
		/// match.
		/// </summary>
		private OBVIVAN_DayTrend[] cacheOBVIVAN_DayTrend;
		/// <summary>
		/// Convenience overload that uses the hosting script's Input series.
		/// </summary>
		public OBVIVAN_DayTrend OBVIVAN_DayTrend(int swingSize, int ticksBack)
		{
			return OBVIVAN_DayTrend(Input, swingSize, ticksBack);
		}

		/// <summary>
		/// Returns an existing instance when SwingSize, TicksBack and input all match. Otherwise
		/// CacheIndicator creates one with those two values and adds it to the cache array.
		/// </summary>
		public OBVIVAN_DayTrend OBVIVAN_DayTrend(ISeries<double> input, int swingSize, int ticksBack)
		{
			if (cacheOBVIVAN_DayTrend != null)
				for (int idx = 0; idx < cacheOBVIVAN_DayTrend.Length; idx++)
					if (cacheOBVIVAN_DayTrend[idx] != null && cacheOBVIVAN_DayTrend[idx].SwingSize == swingSize && cacheOBVIVAN_DayTrend[idx].TicksBack == ticksBack && cacheOBVIVAN_DayTrend[idx].EqualsInput(input))
						return cacheOBVIVAN_DayTrend[idx];
			return CacheIndicator<OBVIVAN_DayTrend>(new OBVIVAN_DayTrend(){ SwingSize = swingSize, TicksBack = ticksBack }, input, ref cacheOBVIVAN_DayTrend);
		}
	}
}

#endregion
