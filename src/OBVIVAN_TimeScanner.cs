/*
 * Projects swing highs and lows forward in time and marks the projected times on the chart as buy
 * and sell signals. Configure adds eight minute series, and during historical processing
 * LoadFullList records each new swing on them into that series' slot of MASTERLIST, once per
 * nonzero day offset added to the swing's time. From the primary series' second-to-last loaded bar
 * on, OnBarUpdate picks one series, LoadFullDrawList averages runs of same-direction points and
 * rounds each to the series' minute step into drawList, and DrawPivotDotsANDTime draws arrows,
 * time labels and lines from it. The slope of an EMA on the primary series separately colors a
 * plot and the chart background and can play a sound when it turns. A Windows Forms timer can
 * repeat the drawing, settings can be saved to and loaded from a one-line CSV template, and
 * getStats and getPullBackStats measure the signals against price for two CSV writers under the
 * user's Documents folder.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Shapes;
using DrawingBrush = System.Windows.Media.Brush;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Fonts = System.Windows.Media.FontFamily;
using Typeface = System.Windows.Media.Typeface; //added for transparent
using System.Windows.Controls;
using System.Linq;
using System.Windows.Threading;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Globalization;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Sets the order of these two property groups in the settings grid, with Template placed
    /// before Time to Search in Minutes.
    /// </summary>
    [CategoryOrder("Time to Search in Minutes", 2)]
	[CategoryOrder("Template",1)]

    public class OBVIVAN_TimeScanner : Indicator
    {
		//window startup
		protected override void OnStateChange()
		{
			// SetDefaults fills the defaults and the eight empty slots of MASTERLIST; Configure,
			// which runs after the properties are set, applies templates, adds the data series and
			// picks the series to read; Terminated releases the timer.
			if (State == State.SetDefaults)
			{
				Description									= @"";
				Name										= "OBVIVAN_TimeScanner";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				// Number of bar gaps GetAverageTime averages; the Range attribute on the property
				// keeps it at 1 or more, so that average never divides by zero.
				BarsBack									= 5;					
				IsAutoScale									= false;

                // FIVE maps to the 5-minute series, BarsInProgress 4, when Configure reads the
                // enum.
                eCalvilioTimeToCheck                           = eCalvilioTimeSearch.FIVE;

				// One list per added minute series, in the order Configure adds them: slot k holds
				// the points of BarsInProgress k+1, so slot 0 is the 1-minute series and slot 7
				// the 60-minute series. Every later index into MASTERLIST relies on these eight
				// slots existing.
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
                MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());



                   // Default alert sounds sit under the platform install directory; the
                   // BuySoundFile and SellSoundFile properties, or a loaded template, replace
                   // them.
                   BuySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\Time Scanner Buy Opportunity.wav";
                   SellSoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\Time Scanner Sell Opportunity.wav";

                //default plots
                AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "CrossoverLine");

                // used in startup of indicator
                string Vendor = "ABC123Trader";
                string Product = "GarsaLio";
                string email = "licensing@vendor.example";
                string websiteURL = "https://vendor.example";
                // Asks the platform's vendor licensing to check this product at startup, using the
                // values built just above.
                VendorLicense(Vendor, Product, websiteURL, email);
	

			}
			else if (State == State.Configure)
			{

                    Name = "";
                    // Saving runs before loading, so when both flags are set the current settings
                    // are written first and the load then reads back that same file, leaving the
                    // settings as they were.
                    if (bSaveTemplate)
                    {
                        SaveTemplateParameters();
                    }

                    if (bLoadTemplate)
                    {
                        // Returns false and changes nothing when the template file does not exist;
                        // a file with too few columns or a value that does not parse throws from
                        // here.
                        readParameters();
                    }
                    // Plot width and dash style are copied after the template load so that loaded
                    // values reach the plot.
                    Plots[0].Width = nCrossoverLineWidth;
                    Plots[0].DashStyleHelper = eCrossoverLineStyle;

                // Only with this flag do the third and fourth day offsets become nonzero.
                // Otherwise they stay 0 and LoadFullList skips a 0 offset, so each swing is
                // projected 7 and 14 days ahead; with it, 7, 14, 6 and 3 days ahead.
                if (bNoDaysShowed) { daysBackSearch3 = 6; daysBackSearch4 = 3; }

                // LoadFullList only appends, so the slots are emptied here each time Configure
                // runs, before historical bars refill them.
                MASTERLIST[0].Clear();
                MASTERLIST[1].Clear();
                MASTERLIST[2].Clear();
                MASTERLIST[3].Clear();
                MASTERLIST[4].Clear();
                MASTERLIST[5].Clear();
                MASTERLIST[6].Clear();
                MASTERLIST[7].Clear();


                // The order of these calls fixes BarsInProgress 1 to 8 as 1, 2, 3, 5, 10, 15, 30
                // and 60 minutes; the mappings in Configure, GetAverageTime and LoadFullList all
                // assume this order, and index 0 stays the chart's own series.
                AddDataSeries(BarsPeriodType.Minute, 1);
                AddDataSeries(BarsPeriodType.Minute, 2);
                AddDataSeries(BarsPeriodType.Minute, 3);
                AddDataSeries(BarsPeriodType.Minute, 5);
                AddDataSeries(BarsPeriodType.Minute, 10);
                AddDataSeries(BarsPeriodType.Minute, 15);
                AddDataSeries(BarsPeriodType.Minute, 30);
                AddDataSeries(BarsPeriodType.Minute, 60);

                    // The chart's period value is taken as minutes. A value that is none of the
                    // eight leaves nBarsInProgress at its current value, 1 unless set earlier,
                    // while tChartTimeFrameInMinutes still takes the chart value, so a 4-minute
                    // chart reads the 1-minute slot and rounds signal times down to multiples of 4
                    // minutes.
                    if (bUseChartTimeFrame)
                    {
                        tChartTimeFrameInMinutes = BarsPeriod.Value;

                        if (tChartTimeFrameInMinutes == 1)
                            nBarsInProgress = 1;

                        if (tChartTimeFrameInMinutes == 2)
                            nBarsInProgress = 2;

                        if (tChartTimeFrameInMinutes == 3)
                            nBarsInProgress = 3;

                        if (tChartTimeFrameInMinutes == 5)
                            nBarsInProgress = 4;

                        if (tChartTimeFrameInMinutes == 10)
                            nBarsInProgress = 5;

                        if (tChartTimeFrameInMinutes == 15)
                            nBarsInProgress = 6;

                        if (tChartTimeFrameInMinutes == 30)
                            nBarsInProgress = 7;

                        if (tChartTimeFrameInMinutes == 60)
                            nBarsInProgress = 8;
                    }
                    else
                    {

                        // The enum sets both the series index and the rounding step. OnBarUpdate
                        // replaces this choice through GetAverageTime unless UseFixedTime is set,
                        // so the enum decides the series only while UseFixedTime is true.
                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.ONE)
                        {
                            nBarsInProgress = 1;
                            tChartTimeFrameInMinutes = 1;
                        }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.TWO)
                        { nBarsInProgress = 2; tChartTimeFrameInMinutes = 2; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.THREE)
                        { nBarsInProgress = 3; tChartTimeFrameInMinutes = 3; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.FIVE)
                        { nBarsInProgress = 4; tChartTimeFrameInMinutes = 5; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.TEN)
                        { nBarsInProgress = 5; tChartTimeFrameInMinutes = 10; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.FIFTEEN)
                        { nBarsInProgress = 6; tChartTimeFrameInMinutes = 15; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.THIRTY)
                        { nBarsInProgress = 7; tChartTimeFrameInMinutes = 30; }

                        if (eCalvilioTimeToCheck == eCalvilioTimeSearch.SIXTY)
                        { nBarsInProgress = 8; tChartTimeFrameInMinutes = 60; }


                    }

                   // The font is rebuilt here, after the template load, so the signal-time labels
                   // use the configured size; the field initializer's 10-point font applies only
                   // until Configure runs.
                   fPatternFont = new SimpleFont("Arial", nPatternTextSize)
                    { Size = nPatternTextSize, Bold = true };
           
                // With the refresh on, OnBarUpdate draws once and then leaves redrawing to the
                // timer; clearing bFirstTimeRedraw is what lets that first draw happen.
                if (bUseTimeRefresh)
                {
                    try
                    {
                        bFirstTimeRedraw = false;

                        // The handler is attached and the interval set in milliseconds, so 60
                        // seconds gives 60000. A zero or negative setting makes the Interval
                        // setter throw, the empty catch swallows it before Start, and the timer
                        // never runs, leaving only the first draw.
                        myTimer.Tick += new EventHandler(TimerEventProcessor);

                        // Sets the timer interval in miliseconds
                        myTimer.Interval = nTimeRefreshInSeconds * 1000;
                        myTimer.Start();
                        
                    }
                    catch { }
                }
            }


            // used in Cleanup of indicator when it is removed
            if (State == State.Terminated)
            {
                // Releases the timer when the indicator is removed, so it stops raising Tick into
                // a terminated instance.
                myTimer.Dispose();

            }

        }

        // timer tick redraws the signals on the chart thread
        private void TimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            // Any exception from scheduling the redraw is swallowed so a failed tick does not
            // escape into the timer's message loop; the next tick tries again.
            try
            {
                // TriggerCustomEvent runs the handler with the bar series synchronized to
                // BarsInProgress 0, so Time[0], CurrentBar and the draw calls in
                // DrawPivotDotsANDTime refer to the primary series although the call comes from a
                // timer. The interval is passed as the state object, which the handler ignores.
                TriggerCustomEvent(new Action<object>(MyCustomHandler), 0, myTimer.Interval);
            }
            catch { }
        }

        /// <summary>
        /// Redraws from the current drawList without rebuilding it, so new points appear only after
        /// OnBarUpdate has run LoadFullDrawList again.
        /// </summary>
        private void MyCustomHandler(object state)
        {
            DrawPivotDotsANDTime();
        }

        /// <summary>
        /// Placeholder font until Configure replaces it with one sized by PatternTextSize.
        /// </summary>
        private SimpleFont fPatternFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10)
        { Size = 10, Bold = true };

        private double dATR;
        private int nDataSeriesIndex;
        private bool bInitialized;
        /// <summary>
        /// Index of the last drawList entry drawn; once it exceeds 1, the next draw first removes
        /// all of this indicator's drawing objects.
        /// </summary>
        private int nDrawObjectCount;
        /// <summary>
        /// Average gap in minutes between recent bars, as last measured by GetAverageTime.
        /// </summary>
        private double dAverageTime;
        /// <summary>
        /// Bars-ago offset of the signal being drawn, measured on the primary series, used to read
        /// the EMA and close at that bar.
        /// </summary>
        private int nBarLocation;
        /// <summary>
        /// Time of the first signal at or after the current bar, set during each draw.
        /// </summary>
        private DateTime tNextPivotTime;
        private int nFibCount;
        /// <summary>
        /// False from Configure until the first draw when timer refresh is on; OnBarUpdate sets it
        /// true after drawing once.
        /// </summary>
        private bool bFirstTimeRedraw;
        /// <summary>
        /// Starts at 0, so the first turn in either direction plays its sound.
        /// </summary>
        private int nSoundNumber;
        private bool bReportWritten;
        /// <summary>
        /// Start and end times of the tan line from a signal to the next one, drawn at dClosePrice.
        /// </summary>
        private DateTime tATRTimeStart;
        private DateTime tATRTimeEnd;
        private double dClosePrice;
        private int nCurrentBar;

        private List<CalvilioPivotPoint> list = new List<CalvilioPivotPoint>();
        /// <summary>
        /// Averaged, rounded signals for the selected series: rebuilt from scratch by
        /// LoadFullDrawList, sorted again by DrawPivotDotsANDTime, and read in pairs by the
        /// statistics and time-line methods.
        /// </summary>
        private List<CalvilioPivotPoint> drawList = new List<CalvilioPivotPoint>();
        /// <summary>
        /// Projected swing points per added minute series, indexed by BarsInProgress minus 1;
        /// filled only while bars are historical.
        /// </summary>
        private List<List<CalvilioPivotPoint>> MASTERLIST = new List<List<CalvilioPivotPoint>>();

        /// <summary>
        /// Series index counted as BarsInProgress counts it, from 1; LoadFullDrawList reads
        /// MASTERLIST at this value minus 1.
        /// </summary>
        private int nBarsInProgress = 1;
        private int nTimeRedrawInSeconds = 60;
        /// <summary>
        /// Rounded time of the last group seen by LoadFullDrawList, which skips a group rounding to
        /// the same minute. Because this field is not reset when drawList is cleared, the
        /// comparison carries over from one rebuild to the next.
        /// </summary>
        private DateTime tLastTimeStamp = DateTime.Now;
        /// <summary>
        /// Windows Forms timer that drives the optional redraw; it is wired up in Configure and
        /// disposed at Terminated.
        /// </summary>
        private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

        private bool bUseFixedTime;
        /// <summary>
        /// Day offsets added to each swing time in LoadFullList; 0 turns an offset off. The third
        /// and fourth start at 0 and are set only by NoDaysShowed.
        /// </summary>
        private int daysBackSearch1 = 7;
        private int daysBackSearch2 = 14;
        private int daysBackSearch3;
        private int daysBackSearch4;
        private int nPatternTextSize = 12;
        private bool bWriteTradeRange;
        /// <summary>
        /// Added to 5 to give the Swing strength, so the default 3 gives a strength of 8.
        /// </summary>
        private int nTrendStrength = 3;
        private bool bDisplaySignalTime = true;
        private bool bShiftSignalTime;
        /// <summary>
        /// Whole time frames to move a signal when ShiftSignalTime is on.
        /// </summary>
        private int nShiftDotBackForward = -1;
        /// <summary>
        /// Ticks between a bar's low or high and its signal arrow.
        /// </summary>
        private int nAvgDotOffset = 5;
        private Brush eShortBrushColor = Brushes.Red;
        private Brush eLongBrushColor = Brushes.Green;
        private Brush eTransparentBrushColor = Brushes.Yellow;
        private bool bDisplayNonTradeColor;
        private bool bNoDaysShowed;
        /// <summary>
        /// Ticks between a bar's low or high and its time label.
        /// </summary>
        private int nTimeOffset = 3;
        private Brush eTimeBrushColor = Brushes.White;
        private bool bShowResults;
        /// <summary>
        /// Signals older than this many hours before the current bar are skipped when drawing.
        /// </summary>
        private int nHoursLookBack = 200;
        /// <summary>
        /// How many signals after the current bar are drawn before the loop jumps to the end of
        /// drawList.
        /// </summary>
        private int nNumberOfTimesAhead = 20;
        /// <summary>
        /// EMA period for the slope that drives the plot color, the background, the sounds and the
        /// non-trade test.
        /// </summary>
        private int nColorSwitchStrength = 120;
        private bool bUseSelectedTime;
        /// <summary>
        /// writeReportCSV fills a row with selected hours only for trades whose tick result is
        /// below this value.
        /// </summary>
        private int nTickFilterLow = 100000;
        private bool bWriteReport;
        private bool bUseEMA = true;
        /// <summary>
        /// EMA period for the trend test in getStats.
        /// </summary>
        private int nEMASwing = 120;
        private bool bUseStopLoss;
        private int nStopLossSize = 2;
        private Brush eSellStopLossColor = Brushes.Red;
        private Brush eBuyStopLossColor = Brushes.Green;
        private int nStopLossOpacity = 10;
        private bool bUseTimeRefresh;
        private int nTimeRefreshInSeconds = 60;
        private bool bDisplayTimeLines;
        private bool bDisplayEndLine = true;
        private Brush eEndLine = Brushes.Gray;
        private DashStyleHelper eEndLineStyle;
        private int nEndLineWidth = 1;
        private bool bDisplayFirstLine = true;
        private Brush eFirstLine = Brushes.Aqua;
        private DashStyleHelper eFirstLineStyle;
        private int nFirstLineWidth = 1;
        /// <summary>
        /// Percent of the gap between two signals at which the first vertical line is drawn; the
        /// mid and third lines work the same way.
        /// </summary>
        private double dFirstLinePercentage = 25;
        private bool bDisplayMidLine = true;
        private Brush eMidLine = Brushes.YellowGreen;
        private DashStyleHelper eMidLineStyle;
        private int nMidLineWidth = 1;
        private double dMidLinePercentage = 50;
        private bool bDisplayThirdLine = true;
        private Brush eThirdLine = Brushes.Aqua;
        private DashStyleHelper eThirdLineStyle;
        private int nThirdLineWidth = 1;
        private double dThirdLinePercentage = 75;
        private bool bShowTrendBackground;
        private Brush pUptrendBackgroundColor = Brushes.Green;
        private Brush pDowntrendBackgroundColor = Brushes.Red;
        /// <summary>
        /// Background opacity in percent; divided by 100 before it is applied.
        /// </summary>
        private int nBackGroundOpacity = 10;
        private bool bPlaySound;
        private bool bDisplayCrossoverLine = true;
        private Brush eCrossoverLineLong = Brushes.LimeGreen;
        private Brush eCrossoverLineShort = Brushes.Aqua;
        private DashStyleHelper eCrossoverLineStyle;
        private int nCrossoverLineWidth = 2;
        private int nStopLossATR = 2;
        private bool bSaveTemplate;
        private bool bLoadTemplate;
        /// <summary>
        /// Base of every file name this indicator writes or reads, including the template, so
        /// instances with different report names keep separate templates.
        /// </summary>
        private string sReportName = "OBVIVAN_TimeScanner Report";

        /// <summary>
        /// Runs for every bar of all nine series. Each added series feeds LoadFullList during
        /// history, while only primary-series updates recolor, plot and, after initialization,
        /// rebuild and draw the signals for the chosen series.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // Waits until each of the eight added series has at least six bars, so the Swing
            // lookbacks have data; until then nothing runs, the primary-series work included.
            if (CurrentBars[1] < 5 ||  CurrentBars[2] < 5 ||  CurrentBars[3] < 5 ||  CurrentBars[4] < 5 ||
            CurrentBars[5] < 5 ||  CurrentBars[6] < 5 ||  CurrentBars[7] < 5 ||  CurrentBars[8] < 5)
                            return;


            // On the primary series with at least three bars, a rising EMA turns the trend up.
            // When the EMA equals its value on the bar before, neither this nor the falling branch
            // runs, so the background and sound state stay as they were.
            if (BarsInProgress==0 && CurrentBars[0] >1 && EMA(nColorSwitchStrength)[0] > EMA(nColorSwitchStrength)[1])
            {
                // nSoundNumber is 1 after the buy sound and 2 after the sell sound, so each sound
                // plays once, when the trend turns.
                if (nSoundNumber != 1 && bPlaySound)
                {
                    base.PlaySound(BuySoundFile);
                    nSoundNumber = 1;
                }

                if (bShowTrendBackground)
                {
                    BackBrush = pUptrendBackgroundColor;
                    // The chosen brush is cloned so the opacity is not written onto the brush held
                    // by the property, then frozen so WPF can use it across threads; an opacity
                    // setting of 10 becomes 0.1.
                    Brush newBackBrush = BackBrush.Clone();
                    newBackBrush.Opacity = (double)nBackGroundOpacity / 100.0; ;
                    newBackBrush.Freeze();

                    BackBrush = newBackBrush;
                }
            }   
                
            if (BarsInProgress==0 && CurrentBars[0] >1 && EMA(nColorSwitchStrength)[0] < EMA(nColorSwitchStrength)[1])
            {
                if (nSoundNumber != 2 && bPlaySound)
                {
                    base.PlaySound(SellSoundFile);
                    nSoundNumber = 2;
                }

                if (bShowTrendBackground)
                {

                    BackBrush = pDowntrendBackgroundColor;
                    Brush newBackBrush = BackBrush.Clone();
                    newBackBrush.Opacity = (double)nBackGroundOpacity / 100.0; ;
                    newBackBrush.Freeze();

                    BackBrush = newBackBrush;
                }
            }

            // Swings are collected only from historical bars, so once the indicator runs in real
            // time MASTERLIST stops growing. The call is made for every series, and LoadFullList
            // does nothing for the primary one.
            if (State == State.Historical)
                LoadFullList();
				
			// The plot takes the EMA value on each primary bar, with the long color while the EMA
			// rises; a flat or falling EMA gets the short color.
			if (DisplayCrossoverLine && CurrentBar > 1 && BarsInProgress == 0)
            {  

                if (EMA(nColorSwitchStrength)[0] > EMA(nColorSwitchStrength)[1])
                {
                    PlotBrushes[0][0] = eCrossoverLineLong;
                }
                else
                {
                    PlotBrushes[0][0] = eCrossoverLineShort;
                }

                CrossoverLine[0] = EMA(nColorSwitchStrength)[0];
            }

            // bInitialized turns true when the primary series reaches the bar before its last
            // loaded bar and is never cleared, so from then on every primary update rebuilds
            // drawList.
            if (CurrentBar == Bars.Count - 2 && BarsInProgress == 0)  //*************prev
            {
                bInitialized = true;
            }

            if (bInitialized && BarsInProgress == 0)
            {
                // With neither UseFixedTime nor UseChartTimeFrame, the series chosen in Configure
                // is replaced by the one GetAverageTime derives from the chart's recent bar gaps.
                if (!bUseFixedTime && !bUseChartTimeFrame)
                {
                    GetAverageTime(0);
                }

                // Passes the current field values; the method's parameters share these names and
                // shadow the fields inside it.
                LoadFullDrawList(nBarsInProgress, tChartTimeFrameInMinutes);
                
                // Drawing happens only on that same bar. Without timer refresh it draws whenever
                // that bar is processed; with refresh it draws once here and the timer handles
                // later redraws.
                if (CurrentBar == Bars.Count - 2 && BarsInProgress == 0)
                {
                    if (!bUseTimeRefresh)
                    {
                        DrawPivotDotsANDTime();
                        return;
                    }
                    else
                    {
                        if (!bFirstTimeRedraw)
                        {
                            DrawPivotDotsANDTime();
                            bFirstTimeRedraw = true;
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Suffix added to the arrow and time-label tags.
        /// </summary>
        private string sTagName = "";
        private int tChartTimeFrameInMinutes = 1;
        private int nChartSearchTime = 5;
        /// <summary>
        /// Set per signal in DrawPivotDotsANDTime: true when the signal is at or before the current
        /// bar, so the dashed line to the next signal is drawn only for such signals.
        /// </summary>
        private bool bDrawLine;

        /// <summary>
        /// Records swings of the series that raised the update into its MASTERLIST slot. A swing
        /// high adds sell points (-1) and a swing low buy points (1), one for each nonzero day
        /// offset, at the swing bar's time plus that many days. Points are only appended, never
        /// removed or merged, so the slots grow for as long as historical bars arrive.
        /// </summary>
        public void LoadFullList() //fill masterlist
        {
			
            double nSwingLow = 0;
            double nSwingHigh = 0;
            double nSwingLow1 = 0;
            double nSwingHigh1 = 0;
            int nTimeBack1 = 0;
            int nTimeBack2 = 0;
            int nTimeBack3 = 0;
            int nTimeBack4 = 0;

            // Swing strength is the setting plus 5, so the default 3 gives 8.
            int nStrength = nTrendStrength + 5;
            
            // The slot index is BarsInProgress minus 1, but only once the series has more than
            // nStrength+2 bars; with fewer it stays 0.
            int tIndex=0;

            if (BarsInProgress == 1 & CurrentBar > (nStrength + 2))
                tIndex = 0;
            if (BarsInProgress == 2 & CurrentBar > (nStrength + 2))
                tIndex = 1;
            if (BarsInProgress == 3 & CurrentBar > (nStrength + 2))
                tIndex = 2;
            if (BarsInProgress == 4 & CurrentBar > (nStrength + 2))
                tIndex = 3;
            if (BarsInProgress == 5 & CurrentBar > (nStrength + 2))
                tIndex = 4;
            if (BarsInProgress == 6 & CurrentBar > (nStrength + 2))
                tIndex = 5;
            if (BarsInProgress == 7 & CurrentBar > (nStrength + 2))
                tIndex = 6;
            if (BarsInProgress == 8 & CurrentBar > (nStrength + 2))
                tIndex = 7;

            // find swings
            //main chartFrame        
            if (BarsInProgress != 0 && CurrentBar > nStrength)
            {

                // A change in the SwingLow or SwingHigh value between nStrength and nStrength+1
                // bars ago is read as a new swing low or high at the bar nStrength ago.
                nSwingLow = Swing(nStrength).SwingLow[nStrength];
                nSwingHigh = Swing(nStrength).SwingHigh[nStrength];
                nSwingLow1 = Swing(nStrength).SwingLow[nStrength + 1];
                nSwingHigh1 = Swing(nStrength).SwingHigh[nStrength + 1];
                // Copies of the four day offsets; a 0 copy means that projection is skipped below.
                nTimeBack1 = daysBackSearch1;
                nTimeBack2 = daysBackSearch2;
                nTimeBack3 = daysBackSearch3;
                nTimeBack4 = daysBackSearch4;


                if (CurrentBar > nStrength)
                {
				
                    //sell line
                    if (nSwingHigh != nSwingHigh1)
                    {
						
                        // Example: a swing high on a 5-minute bar stamped 10:35 with offsets 7 and
                        // 14 adds two sell points at 10:35 seven and fourteen days later. A bar
                        // where both swing values change adds both sell and buy points.
                        if (nTimeBack1 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(-1, Time[nStrength].AddDays(nTimeBack1)));
                        if (nTimeBack2 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(-1, Time[nStrength].AddDays(nTimeBack2)));
                        if (nTimeBack3 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(-1, Time[nStrength].AddDays(nTimeBack3)));
                        if (nTimeBack4 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(-1, Time[nStrength].AddDays(nTimeBack4)));
								
								
                    }
                    // buy line
                    if (nSwingLow != nSwingLow1)
                    {
                        if (nTimeBack1 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(1, Time[nStrength].AddDays(nTimeBack1)));
                        if (nTimeBack2 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(1, Time[nStrength].AddDays(nTimeBack2)));
                        if (nTimeBack3 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(1, Time[nStrength].AddDays(nTimeBack3)));
                        if (nTimeBack4 != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(1, Time[nStrength].AddDays(nTimeBack4)));

                        

                    }
							
							
							
							
                }
            }
        }

        /// <summary>
        /// Turns the chosen slot's projected points into drawList. The slot is sorted by time and
        /// stored back, then consecutive points of the same direction form a group whose times are
        /// averaged as OLE Automation dates; when the direction changes, the group's mean is
        /// rounded down to the series' time frame and added as one signal of the group's direction.
        /// </summary>
        public void LoadFullDrawList(int nBarsInProgress, int tChartTimeFrameInMinutes) // fill drawlist
        {
			
            
            // The sorted list replaces the slot, so later calls start from an ordered list;
            // OrderBy keeps equal times in insertion order.
            MASTERLIST[nBarsInProgress - 1] = MASTERLIST[nBarsInProgress - 1].OrderBy(o => o.Time).ToList();

            // The first group is seeded from the entry at index 1, not index 0, so with fewer than
            // two points there is nothing to draw.
            if (MASTERLIST[nBarsInProgress - 1].Count < 2)
            {
                drawList.Clear();
                return;
            }
            int tInitializeFirstPoint = MASTERLIST[nBarsInProgress - 1][1].PivotType;
            int nIterCount = 1;
            double tIterAverage = (MASTERLIST[nBarsInProgress - 1][1].Time).ToOADate();

            int nNumber = 0;
            int ntempNum = 0;

            // drawList is emptied on every rebuild; only the comparison through tLastTimeStamp
            // carries anything over.
            drawList.Clear();
            for (int i = 1; i < MASTERLIST[nBarsInProgress - 1].Count - 2; i++)
            {
				
				
                if (MASTERLIST[nBarsInProgress - 1][i].PivotType == tInitializeFirstPoint)
                {

                    // Summing OLE Automation dates, which are days held as doubles, lets the group
                    // mean be taken with one division: 10:30 and 10:40 average to 10:35.
                    tIterAverage = tIterAverage + (MASTERLIST[nBarsInProgress - 1][i].Time).ToOADate();
                    nIterCount++;

                }
                else
                {

                    // A group closes only when an entry of the other direction arrives; that entry
                    // then starts the next group.
                    tIterAverage = tIterAverage / nIterCount;
                    DateTime tempTime = DateTime.FromOADate(tIterAverage);
                    // Seconds are dropped by rebuilding the time at the whole minute.
                    DateTime tRoundingTime = new DateTime(tempTime.Year, tempTime.Month, tempTime.Day, tempTime.Hour, tempTime.Minute, 0);


                    // drop seconds and round 
                    ntempNum = tRoundingTime.Minute;
                    tRoundingTime = tRoundingTime.AddMinutes(-1 * (ntempNum));

                    // Rounds the minute down to a multiple of the time frame: 10:37 on a 5-minute
                    // series gives floor(37/5) = 7 and 7*5 = 35, so 10:35; on the 60-minute series
                    // any minute rounds to the top of the hour.
                    nNumber = (int)Math.Floor((float)ntempNum / (float)tChartTimeFrameInMinutes);
                    nNumber = nNumber * tChartTimeFrameInMinutes;
                    tRoundingTime = tRoundingTime.AddMinutes(nNumber);



					
                    if (bShiftSignalTime)
                    {
                        // Shifts by whole time frames: the default -1 on a 5-minute series moves
                        // 10:35 to 10:30.
                        tRoundingTime = tRoundingTime.AddMinutes(nShiftDotBackForward * tChartTimeFrameInMinutes);
                    }

                    // A group landing on the same rounded minute as the group before it is not
                    // added, so one minute does not appear twice in a row.
                    if (tLastTimeStamp != tRoundingTime)
                        drawList.Add(new CalvilioPivotPoint(tInitializeFirstPoint, tRoundingTime));


                    tInitializeFirstPoint = MASTERLIST[nBarsInProgress - 1][i].PivotType;
                    tIterAverage = (MASTERLIST[nBarsInProgress - 1][i].Time).ToOADate();
                    // The rounded time is remembered even when the group was skipped, for the next
                    // comparison.
                    tLastTimeStamp = tRoundingTime;

                    nIterCount = 1;
                }
				
			
            }

		

        }

        /// <summary>
        /// Draws drawList on the primary series: an up arrow under the bar for each buy and a down
        /// arrow over it for each sell, an optional time label, and for past signals a tan line at
        /// the signal bar's open and a dashed line reaching to the next signal. Only signals within
        /// HoursLookBack hours before the current bar are drawn, and future ones are capped. It
        /// reads Time[0] and CurrentBar, so it needs the primary series current, which OnBarUpdate
        /// and the timer's custom event both arrange.
        /// </summary>
        public void DrawPivotDotsANDTime()
        {

            int nDrawCount = 0;
            bool bDrawFirstTimeLine = false;
            // Sorting again keeps the look-ahead count and each signal-and-next pair in time
            // order.
            drawList = drawList.OrderBy(o => o.Time).ToList();

            // Removes every drawing object this indicator owns before redrawing, clearing objects
            // at indices a new drawList no longer reaches; the first draw skips this because the
            // count is still 0.
            if (nDrawObjectCount >1)        //Erase drawobjects that repeat
                RemoveDrawObjects();

                // The loop bound keeps drawList[i + 1] inside the list for the line endpoints, and
                // entry 0 is never drawn.
                for (int i = 1; i < drawList.Count - 1; i++)
                {
                    // Example: with HoursLookBack 200, a signal more than 200 hours before the
                    // current bar's time is skipped.
                    if (drawList[i].Time > Time[0].AddHours(-1 * nHoursLookBack))
                    {

                        if (drawList[i].Time >= Time[0])
                        {
                            // how far ahead lines are ticked
                            if (!bDrawFirstTimeLine)
                            {
                                tNextPivotTime = drawList[i].Time;
                                bDrawFirstTimeLine = true;
                            }

                            // draw n number of columns then jump to the end
                            if (nDrawCount == nNumberOfTimesAhead)
                            { i = drawList.Count - 1; }

                            // After NumberOfTimesAhead future signals, the next one moves i to the
                            // last index, so the final entry of drawList is drawn in its place and
                            // the loop then ends; with 20, the 20 nearest future signals and the
                            // final entry appear.
                            nDrawCount++;
                        }

                        // depending on time then dont draw the line
                        if (Time[0] >= drawList[i].Time)
                            bDrawLine = true;
                        else
                            bDrawLine = false;

                        if (drawList[i].PivotType == 1)
                        {
							
                            // Bars-ago index of the signal on the primary series, used to read the
                            // EMA and the close at that bar.
                            nBarLocation = CurrentBar - Bars.GetBar(drawList[i].Time);


                                if (Time[0] > drawList[i].Time)
                                {
                                    
                                    // A past buy with the EMA above that bar's close runs against
                                    // the EMA trend; with DisplayNonTradeColor on it gets the
                                    // non-trade color, otherwise the long color.
                                    if (EMA(nColorSwitchStrength)[nBarLocation] > Close[nBarLocation] && bDisplayNonTradeColor)
                                    {

                                        // The arrow sits nAvgDotOffset ticks below the signal
                                        // bar's low: 5 ticks at a 0.25 tick size puts it 1.25
                                        // below.
                                        Draw.ArrowUp(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize), eTransparentBrushColor);

                                        // CALCULATE ATR FOR STOP LOSS

                                            if (bUseStopLoss)
                                            {
                                                dATR = ATR(4)[0];
                                            }

                                        dATR = ATR(4)[0];


                                        // STOP LOSS LINE
                                        tATRTimeStart = drawList[i].Time;
                                        tATRTimeEnd = drawList[i + 1].Time;
                                        // The tan line runs at the signal bar's open from this
                                        // signal to the next. Every past signal reuses the tag
                                        // AClose, and drawing with an existing tag updates that
                                        // object, so only the line of the last past signal drawn
                                        // remains.
                                        dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time));

                                        nCurrentBar = CurrentBar;

                                        // DRAW CLOSE STOPLOSS
                                            	Draw.Line(this, "AClose", false, tATRTimeStart,
											dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);

                                       
                                    }
                                    else
                                    {
                                        Draw.ArrowUp(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize), eLongBrushColor);

                                            if (bUseStopLoss)
                                            {
                                                dATR = ATR(4)[0];
                                            }


                                        tATRTimeStart = drawList[i].Time;
                                        tATRTimeEnd = drawList[i + 1].Time;
                                        dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time));

                                        // DRAW CLOSE STOPLOSS
                                              Draw.Line(this, "AClose", false, tATRTimeStart,
											dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);

                                       
                                    }

                                }
                                else
                                {
                                    // Future buys get only the arrow; no tan line is drawn for
                                    // them.
                                    Draw.ArrowUp(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize), eLongBrushColor);
                                }


                                nFibCount++;


                            // draw calculation variables *** will draw line after
                            if (bDrawLine)
                            {
                                // Dashed line at the arrow's price to the next signal; like
                                // AClose, the fixed tag Line leaves a single such line, the last
                                // one drawn.
                                double y = BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize; 
                                Draw.Line(this, "Line", false, drawList[i].Time,
                                    y, drawList[i + 1].Time, y, eLongBrushColor, DashStyleHelper.Dash, 2, true);

                                bDrawLine = false;
                            }
							
								
                            // The label shows hour and minute with no leading zero on the hour,
                            // such as 9:05, nTimeOffset ticks below the low; with the defaults 3
                            // and 5 it sits between the bar and the arrow.
                            if (bDisplaySignalTime)
                                    Draw.Text(this, "tradetime" + i.ToString() + this.sTagName, false, string.Format("{0:H:mm}",
                                        drawList[i].Time), drawList[i].Time, BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nTimeOffset * TickSize, 0, eTimeBrushColor, fPatternFont, TextAlignment.Center, Brushes.Transparent, eTimeBrushColor, 0);

						
                        }
                        else if (drawList[i].PivotType == -1)
                        {

                            nBarLocation = CurrentBar - Bars.GetBar(drawList[i].Time);

                            if (Time[0] > drawList[i].Time)
                                    {
                                        
                                        // A past sell with the EMA below that bar's close runs
                                        // against the EMA trend and gets the non-trade color when
                                        // DisplayNonTradeColor is on.
                                        if (EMA(nColorSwitchStrength)[nBarLocation] < Close[nBarLocation] && bDisplayNonTradeColor)
                                        {

											Draw.ArrowDown(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize), eTransparentBrushColor);
 
                                            // CALCULATE ATR FOR STOP LOSS

                                            if (bUseStopLoss)
                                            {
                                                dATR = ATR(4)[0];
                                            }

                                            
                                            dATR = ATR(4)[0];

                                            // STOP LOSS LINE
                                            tATRTimeStart = drawList[i].Time;
                                            tATRTimeEnd = drawList[i + 1].Time;
                                            dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time));

                                            // DRAW CLOSE STOPLOSS
                                            Draw.Line(this, "AClose", false, tATRTimeStart,
											dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);
                                        }
                                        else
                                        {

                                            // The arrow sits nAvgDotOffset ticks above the signal
                                            // bar's high.
                                            Draw.ArrowDown(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time))  + nAvgDotOffset * TickSize), eShortBrushColor);

                                            // CALCULATE ATR FOR STOP LOSS

                                            if (bUseStopLoss)
                                            {
                                                dATR = ATR(4)[0];
                                            }

                                            dATR = ATR(4)[0];

                                            // STOP LOSS LINE
                                            tATRTimeStart = drawList[i].Time;
                                            tATRTimeEnd = drawList[i + 1].Time;
                                            dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time));

                                            // DRAW CLOSE STOPLOSS
                                            Draw.Line(this, "AClose", false, tATRTimeStart,
											dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);

                                        }

                                        nFibCount++;


                                        // draw calculation variables *** will draw line after
                                        if (bDrawLine)      //draws line after
                                        {
                                            double y = Bars.GetHigh(Bars.GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize;
                                            Draw.Line(this, "Line", false, drawList[i].Time,
                                                y, drawList[i + 1].Time, y, eLongBrushColor, DashStyleHelper.Dash, 2, true);
                                            bDrawLine = false;
                                        }

                                    }
                                    else
                                    {
                                        // Future sells get only the arrow.
                                        Draw.ArrowDown(this, "pointer" + i.ToString() + this.sTagName, false, drawList[i].Time, (BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize), eShortBrushColor);
                                    }
                            


                                // A sell's label sits nTimeOffset ticks above the high.
                                if (bDisplaySignalTime)
                                Draw.Text(this, "tradetime" + i.ToString() + this.sTagName, false, string.Format("{0:H:mm}",
                                        drawList[i].Time), drawList[i].Time, Bars.GetHigh(Bars.GetBar(drawList[i].Time)) + nTimeOffset * TickSize, 0, eTimeBrushColor, fPatternFont, TextAlignment.Center, Brushes.Transparent, eTimeBrushColor, 0);

                        }
                        // Records the last index drawn; the next draw removes old objects once
                        // this exceeds 1.
                        nDrawObjectCount = i;
                    }

                }
                // Vertical time lines are redrawn with each draw pass when enabled.
                if (bDisplayTimeLines)
                    drawTimeLines();
        }

        // picks the data series closest to the average bar length of the chart
        public void GetAverageTime(double nMinuteCheck)
        {
            // Sums BarsBack gaps between consecutive bars of the series being processed, divides
            // by BarsBack, and maps the mean onto the eight series. Example: five 5-minute gaps
            // average 5, which passes the tests below 60, 30, 15 and 10 but not below 5, giving
            // the 5-minute series, BarsInProgress 4.
            if (CurrentBar > 0)
            {
                for (int i = 0; i < BarsBack; i++)
                {
                    // Only the hours and minutes of a gap count: one day and five minutes adds 5,
                    // while a 17-hour overnight gap adds 1020 and pushes the average toward the
                    // 60-minute series.
                    TimeSpan tBarGap = Time[i].Subtract(Time[i + 1]);
                    nMinuteCheck = nMinuteCheck + tBarGap.Minutes + tBarGap.Hours * 60;
                }

                nMinuteCheck = nMinuteCheck / BarsBack;
                dAverageTime = nMinuteCheck;

                // The tests run from the largest step down, each overwriting the last, so the
                // final choice is the smallest step whose bound the average is below; an average
                // of 60 or more keeps the 60-minute series.
                if (nMinuteCheck >= 60)
                { nBarsInProgress = 8; tChartTimeFrameInMinutes = 60; }

                if (nMinuteCheck < 60)
                { nBarsInProgress = 7; tChartTimeFrameInMinutes = 30; }

                if (nMinuteCheck < 30)
                { nBarsInProgress = 6; tChartTimeFrameInMinutes = 15; }

                if (nMinuteCheck < 15)
                { nBarsInProgress = 5; tChartTimeFrameInMinutes = 10; }

                if (nMinuteCheck < 10)
                { nBarsInProgress = 4; tChartTimeFrameInMinutes = 5; }

                if (nMinuteCheck < 5)
                { nBarsInProgress = 3; tChartTimeFrameInMinutes = 3; }

                if (nMinuteCheck < 3)
                { nBarsInProgress = 2; tChartTimeFrameInMinutes = 2; }

                if (nMinuteCheck < 2)
                { nBarsInProgress = 1; tChartTimeFrameInMinutes = 1; }
            }

            // Prints the chosen step to the output window on every call, which in this mode is
            // every primary bar after initialization.
            Print("Avertage tIME IS : " + tChartTimeFrameInMinutes);
        }

        // fill masterlist with a given swing strength
        public void LoadFullListToTest(int nSwingToTest)
        {
            // Same projection as LoadFullList, but with the Swing strength given by the caller
            // instead of TrendStrength plus 5, the slot computed directly as BarsInProgress minus
            // 1, and the four day offsets walked in a loop.
            int nStrength = nSwingToTest;
            int tIndex = 0;

            // Outside 1 to 8, or with too few bars, the slot stays 0.
            if (BarsInProgress >= 1 && BarsInProgress <= 8 && CurrentBar > (nStrength + 2))
                tIndex = BarsInProgress - 1;

            if (BarsInProgress != 0)
            {
                double nSwingLow = Swing(nStrength).SwingLow[nStrength];
                double nSwingHigh = Swing(nStrength).SwingHigh[nStrength];
                double nSwingLow1 = Swing(nStrength).SwingLow[nStrength + 1];
                double nSwingHigh1 = Swing(nStrength).SwingHigh[nStrength + 1];
                int[] nTimeBacks = new int[] { daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4 };

                if (CurrentBar > nStrength)
                {
                    //sell line
                    if (nSwingHigh != nSwingHigh1)
                    {
                        foreach (int nTimeBack in nTimeBacks)
                        {
                            if (nTimeBack != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(-1, Time[nStrength].AddDays(nTimeBack)));
                        }
                    }
                    // buy line
                    if (nSwingLow != nSwingLow1)
                    {
                        foreach (int nTimeBack in nTimeBacks)
                        {
                            if (nTimeBack != 0)
                                MASTERLIST[tIndex].Add(new CalvilioPivotPoint(1, Time[nStrength].AddDays(nTimeBack)));
                        }
                    }
                }
            }
        }

        #region Parameters
        /// <summary>
        /// Exposes the plot series that holds the EMA value; hidden from the grid and left out of
        /// XML.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> CrossoverLine
        {
            get { return Values[0]; }
        }

        /// <summary>
        /// NinjaScriptProperty puts TagName into the generated factory method and its cache key,
        /// although it is hidden from the grid.
        /// </summary>
        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Tag Name", GroupName = "Tag Name", Order = 5)]
        [Browsable(false)]
        public string TagName
        {
            get { return sTagName; }
            set { sTagName = value; }
        }

		
		/// <summary>
		/// Hidden from the grid but still a factory parameter; when true, Configure reads the
		/// chart's period and OnBarUpdate skips GetAverageTime.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Chart Time Frame", GroupName = "Time to Search in Minutes", Order = 1)]
        [Browsable(false)]
		[NinjaScriptProperty]
		public bool UseChartTimeFrame
		{
			get { return bUseChartTimeFrame; }
			set { bUseChartTimeFrame = value; }
		}

        private bool bUseChartTimeFrame = false;

		/// <summary>
		/// When true, OnBarUpdate keeps the series Configure chose from eCalvilioTimeToCheck
		/// instead of measuring the average bar gap.
		/// </summary>
		[NinjaScriptProperty]
        [Display( ResourceType = typeof(Custom.Resource), Name = "Use Set Time", GroupName = "Time to Search in Minutes", Order = 2)]
        public bool UseFixedTime
        {
            get { return bUseFixedTime; }
            set { bUseFixedTime = value; }
        }

        

        /// <summary>
        /// Read in Configure only when UseChartTimeFrame is false.
        /// </summary>
        [NinjaScriptProperty]
        [Display( ResourceType = typeof(Custom.Resource), Name = "Time to search in minutes", GroupName = "Time to Search in Minutes", Order = 3)]
        public eCalvilioTimeSearch eCalvilioTimeToCheck { get; set; }

        // time frame data mine

        [Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 1", GroupName = "Data mine Search", Order = 1)]
        [Browsable(false)]
		public int DaysBackSearch1
		{
			get { return daysBackSearch1; }
			// Negative values clamp to 0, and 0 turns this projection off.
			set { daysBackSearch1 = Math.Max(0, value); }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 2", GroupName = "Data mine Search", Order = 2)]
        [Browsable(false)]
		public int DaysBackSearch2
		{
			get { return daysBackSearch2; }
			set { daysBackSearch2 = Math.Max(0, value); }
		}

        [Display( ResourceType = typeof(Custom.Resource), Name = "Data mine Search 3", GroupName = "Data mine Search", Order = 3)]
        [Browsable(false)]
        public int DaysBackSearch3
        {
            get { return daysBackSearch3; }
            set { daysBackSearch3 = Math.Max(0, value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 4", GroupName = "Data mine Search", Order = 4)]
        [Browsable(false)]
		public int DaysBackSearch4
		{
			get { return daysBackSearch4; }
			set { daysBackSearch4 = Math.Max(0, value); }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Font Size", GroupName = "Time Signal", Order = 5)]
		public int PatternTextSize
		{
			get { return nPatternTextSize; }
			// Point size of the time-label font, applied in Configure; clamped at 0.
			set { nPatternTextSize = Math.Max(0, value); }
		}

		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Write Trade Range", GroupName = "Write Trade Range", Order = 1)]
        [Browsable(false)]
		public bool WriteTradeRange
		{
			get { return bWriteTradeRange; }
			set { bWriteTradeRange = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Strength", GroupName = "Trend Strength")]
		public int Strength
		{
			get { return nTrendStrength; }
			// Clamped at 0, which still gives a Swing strength of at least 5.
			set { nTrendStrength = Math.Max(0, value); }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Signal Time", GroupName = "Time Signal", Order = 1)]
        public bool DisplaySignalTime
        {
            get { return bDisplaySignalTime; }
            set { bDisplaySignalTime = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Shift Signal Time", GroupName = "Long/Short Parameters", Order = 4)]
		public bool ShiftSignalTime
		{
			get { return bShiftSignalTime; }
			set { bShiftSignalTime = value; }
		}
		
		[Display(Name = "Early (-) Late (+) Time Entry", Description = "", GroupName = "Long/Short Parameters", Order = 5)]
		public int ShiftDotBackForward
		{
			get { return nShiftDotBackForward; }
			// Not clamped: negative values move signals earlier and positive ones later, in whole
			// time frames.
			set { nShiftDotBackForward = value; }
		}
		
        [Display( ResourceType = typeof(Custom.Resource), Name = "Signal Offset (Ticks)", GroupName = "Long/Short Parameters")]
		public int AvgDotOffset
		{
			get { return nAvgDotOffset; }
			set { nAvgDotOffset = Math.Max(0, value); }
		}

		/// <summary>
		/// Brushes are left out of XML; the hidden string property below carries the value through
		/// save and restore.
		/// </summary>
		[XmlIgnore]		
		[Display(Name = "Short Color", Description = "", GroupName = "Long/Short Parameters")]
		public System.Windows.Media.Brush ShortBrushColor
		{
            get { return eShortBrushColor; }
            set { eShortBrushColor = value; }
        }

        [Browsable(false)]
        public string ShortBrushColorSerialize
        {
            // Round-trips the brush through the platform's Serialize helpers so a workspace can
            // store it as text; the other brush pairs follow the same pattern.
            get { return Serialize.BrushToString(eShortBrushColor); }
            set { eShortBrushColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
		[Display(Name = "Long Color", Description = "", GroupName = "Long/Short Parameters")]
		public System.Windows.Media.Brush LongColor
		{
            get { return eLongBrushColor; }
            set { eLongBrushColor = value; }
        }

        [Browsable(false)]
        public string LongColorSerialize
        {
            get { return Serialize.BrushToString(eLongBrushColor); }
            set { eLongBrushColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
		[Display(Name = "Non Trade Color", Description = "", GroupName = "Long/Short Parameters")]
		public System.Windows.Media.Brush TransparentBrushColor
		{
            get { return eTransparentBrushColor; }
            set { eTransparentBrushColor = value; }
        }

        [Browsable(false)]
        public string eTransparentBrushColorSerialize
        {
            get { return Serialize.BrushToString(eTransparentBrushColor); }
            set { eTransparentBrushColor = Serialize.StringToBrush(value); }
        }


        /// <summary>
        /// Part of the factory signature; decides whether counter-trend past signals get the
        /// non-trade color.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Non Trade Color", GroupName = "Long/Short Parameters", Order = 0)]
		[NinjaScriptProperty]
		public bool DisplayNonTradeColor
		{
          get {return bDisplayNonTradeColor;}
          set {bDisplayNonTradeColor = value;}
		}

        [Display( ResourceType = typeof(Custom.Resource), Name = "Display Times Not Showing", GroupName = "Time Signal", Order = 9)]
        public bool NoDaysShowed
        {
            get { return bNoDaysShowed; }
            // Applied in Configure: true sets the third and fourth day offsets to 6 and 3.
            set { bNoDaysShowed = value; }
        }
		
        [Display( ResourceType = typeof(Custom.Resource), Name = "Time Offset (Ticks)", GroupName = "Time Signal", Order = 3)]
		public int TimeOffset
		{
			get { return nTimeOffset; }
			set { nTimeOffset = Math.Max(0, value); }
		}

        [XmlIgnore]
        [Display(Name = "Time Font Color", Description = "", GroupName = "Time Signal", Order = 2)]
		public System.Windows.Media.Brush TimeBrushColor
		{
            get { return eTimeBrushColor; }
            set { eTimeBrushColor = value; }
        }

        [Browsable(false)]
        public string TimeBrushColorSerialize
        {

            get { return Serialize.BrushToString(eTimeBrushColor); }
            set { eTimeBrushColor = Serialize.StringToBrush(value); }
        }

        

        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Results", GroupName = "Write Trade Range", Order = 1)]
        [Browsable(false)]
		public bool ShowResults
		{
			get { return bShowResults; }
			set { bShowResults = value; }
		}
		
		/// <summary>
		/// Hidden factory parameter; the Range attribute keeps it at 1 or more, and GetAverageTime
		/// reads that many bar gaps.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "BarsBack", Order = 1, GroupName = "Parameters")]
		[Range(1,int.MaxValue)]
        [Browsable(false)]
        public int BarsBack
		{ get; set; }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Hours Look Back", GroupName = "Hours Look Back", Order = 7)]
		public int HoursLookBack
		{
			get { return nHoursLookBack; }
			// Not clamped.
			set { nHoursLookBack = value; }
		}
		
		
        [Display( ResourceType = typeof(Custom.Resource), Name = "Number of Times Ahead", GroupName = "Times Ahead", Order = 7)]
		public int NumberOfTimesAhead
		{
			get { return nNumberOfTimesAhead; }
			set { nNumberOfTimesAhead = value; }
		}

		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Color Change Strength", GroupName = "Color Change Strength", Order = 7)]
		public int ColorSwitchStrength
		{
			get { return nColorSwitchStrength; }
			set { nColorSwitchStrength = value; }
		}
		
       
        [Display( ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 1)]
        [Browsable(false)]
		public bool UseSelectedTime
		{
			get { return bUseSelectedTime; }
			set { bUseSelectedTime = value; }
		}
		
        /// <summary>
        /// Only the Hour is used: with UseSelectedTime, rows are written when their hour is
        /// strictly after this hour and strictly before the close hour, so an open of 9:30 and a
        /// close of 16:00 keep hours 10 through 15.
        /// </summary>
        [Display( ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
        [Browsable(false)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketOpen
		{ get; set; }
		
		
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
		public DateTime dMarketClose
		{ get; set; }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Tick Filter Low", GroupName = "Market Hours", Order = 4)]
        [Browsable(false)]
        [NinjaScriptProperty]
		public int TickFilterLow
		{
			get { return nTickFilterLow; }
			// Hidden factory parameter read by writeReportCSV.
			set { nTickFilterLow = Math.Max(0, value); }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Write Report", GroupName = "Report", Order = 1)]
        [Browsable(false)]
		public bool WriteReport
		{
			get { return bWriteReport; }
			set { bWriteReport = value; }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Use EMA", GroupName = "Report", Order = 1)]
        [Browsable(false)]
        public bool UseEMA
        {
           // When true, getStats records a trade only if its EMA test agrees with the signal's
           // direction.
           get { return bUseEMA; }
		    set { bUseEMA = value; } 
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "EMA Period", GroupName = "Report", Order = 4)]
        [Browsable(false)]
		public int EMASwing
		{
			get { return nEMASwing; }
			set { nEMASwing = Math.Max(0, value); }
		}
		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Stop Loss", GroupName = "StopLoss", Order = 0)]
		public bool UseStopLoss
		{ 
          get {return bUseStopLoss;}
		   set {bUseStopLoss = value;}  
        }

		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Stop Loss Size", GroupName = "StopLoss", Order = 4)]
		public int StopLossSize
		{
			get { return nStopLossSize; }
			// Ticks of adverse move in getStats at which a trade's net result becomes minus this
			// size.
			set { nStopLossSize = Math.Max(0, value); }
		}
		
        [XmlIgnore]
		[Display(Name = "Short Color", Description = "", GroupName = "StopLoss")]
		public System.Windows.Media.Brush SellStopLossColor
		{
            get { return eSellStopLossColor; }
            set { eSellStopLossColor = value; }
        }

        [Browsable(false)]
        public string SellStopLossColorSerialize
        {
            get { return Serialize.BrushToString(eSellStopLossColor); }
            set { eSellStopLossColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
		[Display(Name = "Long Color", Description = "", GroupName = "StopLoss")]
		public System.Windows.Media.Brush BuyStopLossColor
		{
            get { return eBuyStopLossColor; }
            set { eBuyStopLossColor = value; }
        }

        [Browsable(false)]
        public string eBuyStopLossColorSerialize
        {
            get { return Serialize.BrushToString(eBuyStopLossColor); }
            set { eBuyStopLossColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name="Opacity (0-100)", GroupName = "StopLoss", Order = 4)]
		public int StopLossOpacity
		{
			get { return nStopLossOpacity; }
			set { nStopLossOpacity = Math.Max(0, value); }
		}
		

        [Display( ResourceType = typeof(Custom.Resource), Name = "Use TimeScanner Refresh", GroupName = "Chart Refresh", Order = 0)]
        public bool UseTimeRefresh
        {
            get { return bUseTimeRefresh; }
            set { bUseTimeRefresh = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "TimeScanner Refresh in Seconds", GroupName = "Chart Refresh", Order = 1)]
		public int TimeRefreshInSeconds
		{
			get { return nTimeRefreshInSeconds; }
			// Not clamped; with 0 or less the timer interval cannot be set and the timer does not
			// start.
			set { nTimeRefreshInSeconds = value; }
		}

        // time lines
		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Time Lines", GroupName = "Time Lines", Order = -1)]
        public bool DisplayTimeLines
		{
			get { return bDisplayTimeLines; }
			set { bDisplayTimeLines = value; }
		}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display End Line", GroupName = "Time Lines", Order = 0)]
        public bool DisplayEndLine
		{
			get { return bDisplayEndLine; }
			set { bDisplayEndLine = value; }
		}
		
        [XmlIgnore]
		[Display(Name = "End Line Color", Description = "", GroupName = "Time Lines", Order = 1)]
		public System.Windows.Media.Brush EndLine
		{
            get { return eEndLine; }
            set { eEndLine = value; }
        }

        [Browsable(false)]
        public string eEndLineSerialize
        {
            get { return Serialize.BrushToString(eEndLine); }
            set { eEndLine = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "End Line Style", GroupName = "Time Lines", Order = 2)]
        public DashStyleHelper EndLineStyle
		{
			get { return eEndLineStyle; }
			set { eEndLineStyle = value; }
		}

        [Display( Name = "End Line Width", Order = 3, GroupName = "Time Lines")]
        public int EndLineWidth
		{
			get { return nEndLineWidth; }
			// Clamped to at least 1.
			set { nEndLineWidth = Math.Max(1, value); }
		}

		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display First Line", GroupName = "Time Lines", Order = 4)]
        public bool DisplayFirstLine
		{
			get { return bDisplayFirstLine; }
			set { bDisplayFirstLine = value; }
		}
		
        [XmlIgnore]
		[Display(Name = "First Line Color", Description = "", GroupName = "Time Lines", Order = 5)]
		public System.Windows.Media.Brush FirstLine
		{
            get { return eFirstLine; }
            set { eFirstLine = value; }
        }

        [Browsable(false)]
        public string eFirstLineSerialize
        {
            get { return Serialize.BrushToString(eFirstLine); }
            set { eFirstLine = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "First Line Style", GroupName = "Time Lines", Order = 6)]
        public DashStyleHelper FirstLineStyle
		{
			get { return eFirstLineStyle; }
			set { eFirstLineStyle = value; }
		}

        [Display( Name = "First Line Width", Order = 7, GroupName = "Time Lines")]
        public int FirstLineWidth
		{
			get { return nFirstLineWidth; }
			set { nFirstLineWidth = Math.Max(1, value); }
		}

        [Display(Name = "First Line Percentage (0-100)", Order = 8, GroupName = "Time Lines")]
		public double FirstLinePercentage
		{
			get {return dFirstLinePercentage;}
			// Clamped at 1 but not at 100: 150 places the line half a gap past the later signal.
			set { dFirstLinePercentage = Math.Max(1, value); }
		}
		
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Mid Line", GroupName = "Time Lines", Order = 9)]
        public bool DisplayMidLine
		{
			get { return bDisplayMidLine; }
			set { bDisplayMidLine = value; }
		}
		
        [XmlIgnore]
		[Display(Name = "Mid Line Color", Description = "", GroupName = "Time Lines", Order = 10)]
		public System.Windows.Media.Brush MidLine
		{
            get { return eMidLine; }
            set { eMidLine = value; }
        }

        [Browsable(false)]
        public string eMidLineSerialize
        {
            get { return Serialize.BrushToString(eMidLine); }
            set { eMidLine = Serialize.StringToBrush(value); }
        }

        [Display( ResourceType = typeof(Custom.Resource), Name = "Mid Line Style", GroupName = "Time Lines", Order = 11)]
        public DashStyleHelper MidLineStyle
		{
			get { return eMidLineStyle; }
			set { eMidLineStyle = value; }
		}

        [Display(Name = "Mid Line Width", Order = 12, GroupName = "Time Lines")]
        public int MidLineWidth
		{
			get { return nMidLineWidth; }
			set { nMidLineWidth = Math.Max(1, value); }
		}

        [Display(Name = "Mid Line Percentage (0-100)", Order = 13, GroupName = "Time Lines")]
		public double MidLinePercentage
		{
			get {return dMidLinePercentage;}
			set { dMidLinePercentage = Math.Max(1, value); }
		}
		
        [Display( ResourceType = typeof(Custom.Resource), Name = "Display Third Line", GroupName = "Time Lines", Order = 14)]
        public bool DisplayThirdLine
		{
			get { return bDisplayThirdLine; }
			set { bDisplayThirdLine = value; }
		}
		
        [XmlIgnore]
		[Display(Name = "Third Line Color", Description = "", GroupName = "Time Lines", Order = 15)]
		public System.Windows.Media.Brush ThirdLine
		{
            get { return eThirdLine; }
            set { eThirdLine = value; }
        }

        [Browsable(false)]
        public string eThirdLineSerialize
        {
            get { return Serialize.BrushToString(eThirdLine); }
            set { eThirdLine = Serialize.StringToBrush(value); }
        }

        [Display( ResourceType = typeof(Custom.Resource), Name = "Third Line Style", GroupName = "Time Lines", Order = 16)]
        public DashStyleHelper ThirdLineStyle
		{
			get { return eThirdLineStyle; }
			set { eThirdLineStyle = value; }
		}


		[Display( Name = "Third Line Width", Order = 17, GroupName = "Time Lines")]
        public int ThirdLineWidth
		{
			get { return nThirdLineWidth; }
			set { nThirdLineWidth = Math.Max(1, value); }
		}

        [Display(Name = "Third Line Percentage (0-100)", Order = 18, GroupName = "Time Lines")]
		public double ThirdLinePercentage
		{
			get {return dThirdLinePercentage;}
			set { dThirdLinePercentage = Math.Max(1, value); }
		}
        // background

        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
		}
		
        [XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Uptrend Color", GroupName = "Trend Background", Order = 2)]
		public System.Windows.Media.Brush UptrendBackgroundColor
		{
            get { return pUptrendBackgroundColor; }
            set { pUptrendBackgroundColor = value; }
        }

        [Browsable(false)]
        public string pUptrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pUptrendBackgroundColor); }
            set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
        }

        [Display( ResourceType = typeof(Custom.Resource), Name = "Downtrend Color", GroupName = "Trend Background", Order = 3)]
        [XmlIgnore]
		public System.Windows.Media.Brush DowntrendBackgroundColor
		{
            get { return pDowntrendBackgroundColor; }
            set { pDowntrendBackgroundColor = value; }
        }

        [Browsable(false)]
        public string pDowntrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pDowntrendBackgroundColor); }
            set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
        }

        [Display( ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 4)]
        public int BackGroundOpacity
		{
			get { return nBackGroundOpacity; }
			// Clamped at 0 only; divided by 100 when the background brush is built.
			set { nBackGroundOpacity = Math.Max(0, value); }
		}

		// sound

        [Display(ResourceType = typeof(Custom.Resource), Name = "Play Trend Change Sound", GroupName = "Sounds", Order = 0)]
        public bool PlaySound
		{
			get { return bPlaySound; }
			set { bPlaySound = value; }
		}

        [Display(Name = "Buy Alert sound", Order = 1, GroupName = "Sounds")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string BuySoundFile
		{ get; set; }

        [Display(Name = "Sell Alert sound", Order = 2, GroupName = "Sounds")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string SellSoundFile
		{ get; set; }

		//crossover

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Crossover", GroupName = "Crossover", Order = 0)]
        public bool DisplayCrossoverLine
		{
			get { return bDisplayCrossoverLine; }
			set { bDisplayCrossoverLine = value; }
		}
		
        [XmlIgnore]
		[Display(Name = "Crossover Color Long ", Description = "", GroupName = "Crossover", Order = 1)]
		public System.Windows.Media.Brush CrossoverLineLong
		{
            get { return eCrossoverLineLong; }
            set { eCrossoverLineLong = value; }
        }

        [Browsable(false)]
        public string eCrossoverLineLongSerialize
        {
            get { return Serialize.BrushToString(eCrossoverLineLong); }
            set { eCrossoverLineLong = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
		[Display(Name = "Crossover Color Short", Description = "", GroupName = "Crossover", Order = 2)]
		public System.Windows.Media.Brush CrossoverLineShort
		{
            get { return eCrossoverLineShort; }
            set { eCrossoverLineShort = value; }
        }

        [Browsable(false)]
        public string eCrossoverLineShortSerialize
        {
            get { return Serialize.BrushToString(eCrossoverLineShort); }
            set { eCrossoverLineShort = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Crossover Style", GroupName = "Crossover", Order = 3)]
        public DashStyleHelper CrossoverLineStyle
		{
			get { return eCrossoverLineStyle; }
			set { eCrossoverLineStyle = value; }
		}

        [Display(Name = "Crossover Width", Order = 4, GroupName = "Crossover")]
		public int CrossoverLineWidth
		{
			get { return nCrossoverLineWidth; }
			// Clamped to at least 1.
			set { nCrossoverLineWidth = Math.Max(1, value); }
		}

        [Display(Name = "StopLoss ATR", Order = 4, GroupName = "StopLoss")]
        public int StopLossATR
        {
            get { return nStopLossATR; }
            set { nStopLossATR = Math.Max(1, value); } 
        }


        #endregion

        public void getStats()
        {
            // Measures each past signal against the next one on the primary series and records the
            // result in TradeList for writeReportCSV. Entry and exit are the closes at the two
            // signal bars, and the bars between are scanned in steps of the time frame for the
            // highest high and lowest low, which become tick excursions from the entry.
            double nClose1 = 0;
            double nClose2 = 0;
            double nTradePrice = 0;
            double nTradeType = 0;

            int nTradeMade = 0;

            double nMaxHighATRValue = 0;
            double nMaxLowATRValue = 0;

            for (int i = 0; i < drawList.Count - 1; i++)
            {
                // Stops at the first pair whose next signal is after the current bar, by pushing i
                // past the end.
                if (drawList[i+1].Time > Time[0])                       
                
                    i = drawList.Count;

                else
                {
                    nTradePrice = BarsArray[0].GetClose(BarsArray[0].GetBar(drawList[i].Time));
                    nClose1 = BarsArray[0].GetClose(BarsArray[0].GetBar(drawList[i + 1].Time));
                    nClose2 = BarsArray[0].GetClose(BarsArray[0].GetBar(drawList[i].Time));
                    nMaxHighATRValue = BarsArray[0].GetClose(BarsArray[0].GetBar(drawList[i].Time));
                    nMaxLowATRValue = BarsArray[0].GetClose(BarsArray[0].GetBar(drawList[i].Time));

                    DateTime tRoundingTime = drawList[i].Time;
                    DateTime tEndTime = drawList[i + 1].Time;

                    // high stats
                    while (tRoundingTime <= tEndTime)
                    {
                        // find max high
                        if (BarsArray[0].GetHigh(BarsArray[0].GetBar(tRoundingTime)) > nMaxHighATRValue)
									nMaxHighATRValue = BarsArray[0].GetHigh(BarsArray[0].GetBar(tRoundingTime));


                        // find max low
                		if (BarsArray[0].GetLow(BarsArray[0].GetBar(tRoundingTime)) < nMaxLowATRValue)
									nMaxLowATRValue = BarsArray[0].GetLow(BarsArray[0].GetBar(tRoundingTime));


                        // Advances by the selected time frame; the scan ends once the time passes
                        // the next signal, whose bar is included.
                        tRoundingTime = tRoundingTime.AddMinutes(tChartTimeFrameInMinutes);
                    }

                    // find high ticks
                    int highTicks = (int)((nMaxHighATRValue - nTradePrice) / TickSize);

                    //find low ticks
                    int lowTicks = (int)((nTradePrice - nMaxLowATRValue) / TickSize);
                    int lowTicksStopLoss;


                    // Bars-ago index of the signal on the primary series, for the EMA lookup.
                    int nIndex = CurrentBar - Bars.GetBar(drawList[i].Time);

                    if (drawList[i].PivotType == -1) //short
                    {
                        // Example for a short: entry 100.00, exit 99.50 and a 0.25 tick size give
                        // (100.00 - 99.50) / 0.25 = 2 ticks made; with StopLossSize 2, a high 2 or
                        // more ticks above entry makes the net -2, otherwise it stays 2.
                        nTradeType = nClose2 - nClose1;
                        nTradeMade = (int)(nTradeType / TickSize);
                        if (highTicks >= nStopLossSize)
                        {
                            lowTicksStopLoss = (-1 * nStopLossSize);
                        }
                        else
                        {
                            lowTicksStopLoss = nTradeMade;
                        }

                        if (bUseEMA)
                        {
                            // With UseEMA on, a short is kept only when the EMA nIndex bars ago is
                            // above the value Bars.GetClose returns for nIndex; longs use the
                            // opposite test.
                            if (EMA(nEMASwing)[nIndex] > Bars.GetClose(nIndex))
                            {
                                TradeList.Add(new BaseLineInfo(nClose2, nClose1, drawList[i].Time, nTradeMade,
                                tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Down Trend", highTicks, lowTicks, lowTicksStopLoss));
                            }
                        }
                        else
                        {
                            TradeList.Add(new BaseLineInfo(nClose2, nClose1, drawList[i].Time, nTradeMade,
                                 tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Down Trend", highTicks, lowTicks, lowTicksStopLoss));
                        }


                        // Marks each measured signal with a yellow dot at its entry close; the tag
                        // carries the index so each dot stays.
                        Draw.Dot(this, "dot" + i, false, drawList[i].Time, nClose2, Brushes.Yellow);

                    }
                    else
                    {
                        // For longs the result is exit minus entry, and the stop test uses the
                        // downward excursion instead.
                        nTradeType = nClose1 - nClose2;
                        nTradeMade = (int)(nTradeType / TickSize);
                        if (lowTicks >= nStopLossSize)
                        {
                            lowTicksStopLoss = (-1 * nStopLossSize);
                        }
                        else
                        {
                            lowTicksStopLoss = nTradeMade;
                        }

                        if (bUseEMA)
                        {
                            if (EMA(nEMASwing)[nIndex] < Bars.GetClose(nIndex))
                            {
                                TradeList.Add(new BaseLineInfo(nClose2, nClose1, drawList[i].Time, nTradeMade,
                                tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Up Trend", highTicks, lowTicks, lowTicksStopLoss));
                            }
                        }
                        else
                        {
                            TradeList.Add(new BaseLineInfo(nClose2, nClose1, drawList[i].Time, nTradeMade,
                                tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Up Trend", highTicks, lowTicks, lowTicksStopLoss));
                        }
                        


                        Draw.Dot(this, "dot" + i, false, drawList[i].Time, nClose2, Brushes.Yellow);
                    }
                }
            }
        }

        public void drawTimeLines()
        {
            // For each pair of consecutive signals whose earlier one is before the current bar,
            // draws vertical lines at the later signal and at the first, mid and third percentages
            // of the gap. Example: signals at 10:00 and 11:00 with 25, 50 and 75 give lines at
            // 10:15, 10:30, 10:45 and 11:00.
            DateTime nTime1 = Time[0];
            DateTime nTime2 = Time[0];
            DateTime nNewTimeMiddle = Time[0];
            DateTime nNewTimeStart = Time[0];
            DateTime nNewTimeEnd = Time[0];

            double dNumberHolder = nTime1.ToOADate() - nTime2.ToOADate();

            for (int i = 1; i < drawList.Count; i++)
            {
                nTime2 = drawList[i - 1].Time;
                nTime1 = drawList[i].Time;

                // Interpolates on OLE Automation dates: the earlier time plus the gap times the
                // percentage over 100.
                dNumberHolder = (nTime2).ToOADate() + (nTime1.ToOADate() - nTime2.ToOADate()) * (dMidLinePercentage / 100); // get mid time
                nNewTimeMiddle = DateTime.FromOADate(dNumberHolder);

                dNumberHolder = (nTime2).ToOADate() + (nTime1.ToOADate() - nTime2.ToOADate()) * (dFirstLinePercentage / 100); // get first time
                nNewTimeStart = DateTime.FromOADate(dNumberHolder);

                dNumberHolder = (nTime2).ToOADate() + (nTime1.ToOADate() - nTime2.ToOADate()) * (dThirdLinePercentage / 100); // get third time
                nNewTimeEnd = DateTime.FromOADate(dNumberHolder);

                if (nTime2 < Time[0])
                {
					
                    // Tags carry the pair index, so each interval keeps its own lines and a redraw
                    // at the same index moves them.
                    if (bDisplayEndLine)
                        Draw.VerticalLine(this, "hundred" + i.ToString(), nTime1, eEndLine, eEndLineStyle, nEndLineWidth);
                    if (bDisplayMidLine)
                        Draw.VerticalLine(this, "fifty" + i.ToString(), nNewTimeMiddle, eMidLine, eMidLineStyle, nMidLineWidth);
                    if (bDisplayFirstLine)
                        Draw.VerticalLine(this, "twentyFive" + i.ToString(), nNewTimeStart, eFirstLine, eFirstLineStyle, nFirstLineWidth);
                    if (bDisplayThirdLine)
                        Draw.VerticalLine(this, "SeventyFive" + i.ToString(), nNewTimeEnd, eThirdLine, eThirdLineStyle, nThirdLineWidth);

					
                }
            }
        }

        #region "ExportData"

        public void writeReportCSV()
        {
            // Writes TradeList to a CSV named after the report, the instrument and the first
            // trade's time frame, in a statistics folder under the user's Documents that is
            // created when missing; an existing file is overwritten. Rows have no header, and date
            // and time are written without zero padding, so 9:05 comes out as 9:5.
            string nFolderpath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS");

            if (!System.IO.Directory.Exists(nFolderpath))
            {
                System.IO.Directory.CreateDirectory(nFolderpath);
            }

            string DataString = "";
            if (TradeList.Count > 0)
            {
                System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS\" + sReportName + " " + TradeList[0].InstrumentName + " " + TradeList[0].ChartTimeFrame + ".csv"));
                string date = "";


                for (int i = 0; i < TradeList.Count; i++)
                {
                    // With UseSelectedTime, only trades whose hour lies strictly between the
                    // market open and close hours are written.
                    if (bUseSelectedTime)
                    {
                        if (TradeList[i].Time.Hour > dMarketOpen.Hour)
                        {
                            if (TradeList[i].Time.Hour < dMarketClose.Hour)
                            {
                                date = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day;

                                if (nTickFilterLow > TradeList[i].Ticks)
                                {
                                    DataString = TradeList[i].BaseLinePrice.ToString() + "," + TradeList[i].EndPrice.ToString() + ","
                                             + date + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].Ticks + "," + TradeList[i].ChartTimeFrame
                                             + "," + TradeList[i].InstrumentName + "," + TradeList[i].TrendName + "," + TradeList[i].HighTicks + "," + TradeList[i].LowTicks + "," + TradeList[i].NetStopLoss;
                                }
                                
                                    file.WriteLine(DataString);
                            }
                        }

                    }
                    else
                    {
                        date = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day  ;

                        DataString = TradeList[i].BaseLinePrice.ToString() + "," + TradeList[i].EndPrice.ToString() + ","
                                                 + date + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].Ticks + "," + TradeList[i].ChartTimeFrame
                                                 + "," + TradeList[i].InstrumentName + "," + TradeList[i].TrendName + "," + TradeList[i].HighTicks + "," + TradeList[i].LowTicks + "," + TradeList[i].NetStopLoss;
                            file.WriteLine(DataString);

                    }
                }

                // Closing flushes the buffered rows to the file.
                file.Close();

            }
        }

        // Records Pullback stats

            private List<PullBackStats> lPullBackList = new List<PullBackStats>();

        /// <summary>
        /// One row of the pull-back report: the earlier signal's direction, time and close, the
        /// tick excursions until the next signal, the result label, the entry limit and the extreme
        /// prices.
        /// </summary>
        public class PullBackStats
        {
            public int PivotType;
            public DateTime Time;
            public double ClosePrice;
            public int TicksLow;
            public int TicksHigh;
            public string PassFail;

            public double EntryLimit;
            public double LowPrice;
            public double HighPrice;

            public PullBackStats(int nPivotType, DateTime tPivotTime, double dClosePrice, int nTicksLow, int nTicksHigh, string sPassFail, double dEntryLimit, double dLowPrice, double dHighPrice)
            {
                PivotType = nPivotType;
                Time = tPivotTime;
                ClosePrice = dClosePrice;
                TicksLow = nTicksLow;
                TicksHigh = nTicksHigh;
                PassFail = sPassFail;
                EntryLimit = dEntryLimit;
                LowPrice = dLowPrice;
                HighPrice = dHighPrice;
            }
        }

        public void getPullBackStats()
        {
			
            // For each pair of signals whose later one has passed, takes the earlier signal's
            // close as entry and the later one's as exit, labels the trade successful when price
            // moved in the signal's direction, and scans the primary bars between for the extreme
            // high and low. Only trades on the side of a 120-period EMA matching the signal are
            // kept in lPullBackList.
            double ClosePrice = 0;
            double HighPrice = 0;
            double LowPrice = 0;
            double ClosePrice2 = 0;
            string PassFail = "";
            double EntryLimit = 0;

            int nIndex;
            int nIndex2 = 0;

            int TicksLow = 0;
            int TicksHigh = 0;
						
						
            for (int i = 1; i < (drawList.Count); i++)
            {

                if (Time[0] > drawList[i].Time)
                {
				
                    nIndex = CurrentBar - Bars.GetBar(drawList[i-1].Time);
                    nIndex2 = CurrentBar - Bars.GetBar(drawList[i].Time);
                    ClosePrice = Close[nIndex];
                    HighPrice = Close[nIndex];
                    LowPrice = Close[nIndex];

                    ClosePrice2 = Close[nIndex2];


                    if  (drawList[i-1].PivotType == 1)
                    {
                        // The entry limit sits 21 ticks against the signal: a buy closing at
                        // 100.00 with a 0.25 tick size gets 94.75.
                        EntryLimit = ClosePrice - (21 * TickSize);

                        if (ClosePrice2 > ClosePrice)
                            PassFail = "SUCCESSFUL TRADE";
                        else
                            PassFail = "FAILED TRADE";
                    }
                    else
                    {
                        EntryLimit = ClosePrice + (21 * TickSize);


                        if (ClosePrice2 < ClosePrice)
                            PassFail = "SUCCESSFUL TRADE";
                        else
                            PassFail = "FAILED TRADE";
                    }


                    // Walks from the earlier signal's bar toward the later one, excluding the
                    // later bar; ii is a bars-ago index, so it counts down.
                    for (int ii = nIndex; ii > nIndex2; ii--)
                    {
                        if (High[ii] > HighPrice)
                            HighPrice = High[ii];
                        if (Low[ii] < LowPrice)
                            LowPrice = Low[ii];
                    }

                    // Tick excursions below and above the entry close, truncated toward zero.
                    TicksLow = (int)((ClosePrice - LowPrice) / TickSize);
                    TicksHigh = (int)((HighPrice - ClosePrice) / TickSize);


                    //if blocked against EMA then dont take trade

                    if (drawList[i-1].PivotType == 1 && EMA(120)[nIndex] < ClosePrice)
                    {
                        // A buy whose lowest price never reached the entry limit is labelled NO
                        // TRADE, replacing the result; sells use the high the same way.
                        if (LowPrice > EntryLimit)
                            PassFail = "NO TRADE";


                        lPullBackList.Add(new PullBackStats(drawList[i-1].PivotType, drawList[i-1].Time, ClosePrice, TicksLow, TicksHigh, PassFail, EntryLimit, LowPrice, HighPrice));
                    }
                    if (drawList[i-1].PivotType == -1 && EMA(120)[nIndex] > ClosePrice)
                    {
                        if (HighPrice < EntryLimit)
                            PassFail = "NO TRADE";

                        lPullBackList.Add(new PullBackStats(drawList[i-1].PivotType, drawList[i-1].Time, ClosePrice, TicksLow, TicksHigh, PassFail, EntryLimit, LowPrice, HighPrice));
                    }
                }
            }
        }

        public void writeStatsReportCSV()
        {
            // Writes lPullBackList with a header row to a pull-back CSV per instrument,
            // overwriting any earlier file; the same hour filter as writeReportCSV applies when
            // UseSelectedTime is on.
            string nFolderpath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS");

            if (!System.IO.Directory.Exists(nFolderpath))
            {
                System.IO.Directory.CreateDirectory(nFolderpath);
            }

            string DataString = "";
            if (lPullBackList.Count > 0)
            {

                System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS\" + sReportName + " PullBackStats " + Instrument.MasterInstrument.Name + ".csv"));
                string date = "";


                // add header
                DataString = "Pivot Type, Date, Time,Close Price, Low Ticks, High Ticks, Pass Fail, EntryLimit, Low Price, High Price";
                file.WriteLine(DataString);

                for (int i = 0; i < lPullBackList.Count; i++)
                {
                    if(bUseSelectedTime)
                    {
                        if (lPullBackList[i].Time.Hour > dMarketOpen.Hour)
                        {
                            if ((lPullBackList[i].Time.Hour < dMarketClose.Hour))
                            {
                                date = lPullBackList[i].Time.Year + "-" + lPullBackList[i].Time.Month + "-" + lPullBackList[i].Time.Day;

                                DataString = lPullBackList[i].PivotType.ToString() + ","
                                         + date + "," + lPullBackList[i].Time.Hour + ":" + lPullBackList[i].Time.Minute + "," + lPullBackList[i].ClosePrice + ',' + lPullBackList[i].TicksLow + "," + lPullBackList[i].TicksHigh
                                         + "," + lPullBackList[i].PassFail + "," + lPullBackList[i].EntryLimit + "," + lPullBackList[i].LowPrice + "," + lPullBackList[i].HighPrice;
                                    file.WriteLine(DataString);
                            }
                        }
                    }
                    else
                    {
                        date = lPullBackList[i].Time.Year + "-" + lPullBackList[i].Time.Month + "-" + lPullBackList[i].Time.Day;

                        DataString = lPullBackList[i].PivotType.ToString() + ","
                                                + date + "," + lPullBackList[i].Time.Hour + ":" + lPullBackList[i].Time.Minute + "," + lPullBackList[i].ClosePrice + ',' + lPullBackList[i].TicksLow + "," + lPullBackList[i].TicksHigh
                                                + "," + lPullBackList[i].PassFail + "," + lPullBackList[i].EntryLimit + "," + lPullBackList[i].LowPrice + "," + lPullBackList[i].HighPrice;
                            file.WriteLine(DataString);
                            
                    }
                }
                file.Close();
            }
        }

        #endregion


        /// <summary>
        /// Trades collected by getStats and written by writeReportCSV.
        /// </summary>
        private List<BaseLineInfo> TradeList = new List<BaseLineInfo>();
        /// <summary>
        /// One trade: entry and exit closes, signal time, net ticks, time frame, instrument, trend
        /// label, tick excursions and the net result after the stop test.
        /// </summary>
        public class BaseLineInfo
        {
            public double BaseLinePrice;
            public DateTime Time;
            public int Ticks;
            public int ChartTimeFrame;
            public string InstrumentName;
            public string TrendName;

            public int HighTicks;
            public int LowTicks;
            public int NetStopLoss;

            public double EndPrice;

            public BaseLineInfo(double dBaseLinePrice, double dEndprice, DateTime tPivotTime, int nTicks, int nChartTimeFrame, string sInstrumentName, string sTrend,
                                 int nHighTicks, int nLowTicks, int nNetStopLoss)
            {
                BaseLinePrice = dBaseLinePrice;
                EndPrice = dEndprice;
                Time = tPivotTime;
                Ticks = nTicks;
                ChartTimeFrame = nChartTimeFrame;
                InstrumentName = sInstrumentName;
                TrendName = sTrend;

                HighTicks = nHighTicks;
                LowTicks = nLowTicks;
                NetStopLoss = nNetStopLoss;
            }
        }

        /// <summary>
        /// A projected or averaged signal: PivotType is 1 for a buy from a swing low and -1 for a
        /// sell from a swing high, and Time is the projected or rounded time.
        /// </summary>
        public class CalvilioPivotPoint
        {
            public int PivotType;
            public DateTime Time;

            public CalvilioPivotPoint(int nPivotType, DateTime tPivotTime)
            {
                PivotType = nPivotType;
                Time = tPivotTime;
            }
        }

        // SAVES TEMPLATE WITH KEY PUT INTO PROPERTIES AS SAVETEMPLATE

        public void SaveTemplateParameters()
        {
            // Writes 57 settings as one comma-joined line into a templates folder under Documents,
            // creating the folder when needed and overwriting the file named after ReportName.
            // Brushes go out in their string form, enums by name and booleans as True or False,
            // the forms FindColor, the enum readers and bool.Parse expect; the value order must
            // match the column indices 0 through 56 in readParameters.
            string folderpath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");
            
            if (!System.IO.Directory.Exists(folderpath))
            {
                System.IO.Directory.CreateDirectory(folderpath);
            }

            string DataString = "";
            System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_TimeScanner.csv"));
            // Values are joined with commas, the percentages in the invariant culture. A sound
            // path containing a comma shifts every later column when the line is read back.
            DataString = bUseFixedTime + "," + eCalvilioTimeToCheck + "," + nPatternTextSize + "," + nTrendStrength + "," + bDisplaySignalTime + "," + bShiftSignalTime + ","
                        + nShiftDotBackForward + "," + nAvgDotOffset + "," + eShortBrushColor + "," + eLongBrushColor + "," + eTransparentBrushColor + "," + bDisplayNonTradeColor + "," + bNoDaysShowed + "," 
                        + nTimeOffset + "," + eTimeBrushColor + "," + nHoursLookBack + "," + nNumberOfTimesAhead + "," + nColorSwitchStrength + "," + bUseStopLoss + ","
                        + nStopLossSize + "," + eSellStopLossColor + "," + eBuyStopLossColor + "," + nStopLossOpacity + "," + bUseTimeRefresh + "," + nTimeRefreshInSeconds + "," + bDisplayTimeLines + "," + bDisplayEndLine + ","
                        + eEndLine + "," + eEndLineStyle + "," + nEndLineWidth+ "," + bDisplayFirstLine + "," + eFirstLine + "," + eFirstLineStyle + "," + nFirstLineWidth + "," + dFirstLinePercentage.ToString(CultureInfo.InvariantCulture) + "," + bDisplayMidLine + ","
                        + eMidLine + "," + eMidLineStyle + "," + nMidLineWidth + "," + dMidLinePercentage.ToString(CultureInfo.InvariantCulture) + "," + bDisplayThirdLine + "," + eThirdLine + "," + eThirdLineStyle + "," + nThirdLineWidth + "," + dThirdLinePercentage.ToString(CultureInfo.InvariantCulture) + "," 
                        + bShowTrendBackground + "," + pUptrendBackgroundColor + "," + pDowntrendBackgroundColor + "," + nBackGroundOpacity + "," + bPlaySound + ","
                        + BuySoundFile + "," + SellSoundFile + "," + bDisplayCrossoverLine + "," + eCrossoverLineLong + "," + eCrossoverLineShort + "," + eCrossoverLineStyle + "," + nCrossoverLineWidth;

            file.WriteLine(DataString);
            file.Close();
        }
        // LOADS TEMPLATE WITH KEY PUT INTO PROPERTIES AS LOADTEMPLATE
        public bool readParameters()
        {
            
            // Reads the first line of the template and assigns each column straight to its field,
            // bypassing the property setters and their clamps, so a width of 0 in the file stays
            // 0. RemoveEmptyEntries drops empty values, so an empty sound path removes a column
            // and every later index reads its neighbour's value.
            string[] columns;
            char[] delimiters = new char[] { ',' };
            string fileLocation = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_TimeScanner.csv");

            if (System.IO.File.Exists(fileLocation))
            {

                System.IO.StreamReader file = new System.IO.StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_TimeScanner.csv"));

                string lineOfData = file.ReadLine();
                columns = lineOfData.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                bUseFixedTime = bool.Parse(columns[0]);
                // Unknown enum names fall back to FIVE, unknown dash styles to Solid and unknown
                // color strings to Green.
                eCalvilioTimeToCheck = GetTime(columns[1]);
                nPatternTextSize = int.Parse(columns[2]);
                nTrendStrength = int.Parse(columns[3]);
                bDisplaySignalTime = bool.Parse(columns[4]);
                bShiftSignalTime = bool.Parse(columns[5]);
                nShiftDotBackForward = int.Parse(columns[6]);
                nAvgDotOffset = int.Parse(columns[7]);
                eShortBrushColor = FindColor(columns[8]);
                eLongBrushColor = FindColor(columns[9]);
                eTransparentBrushColor = FindColor(columns[10]);
                bDisplayNonTradeColor = bool.Parse(columns[11]);
                bNoDaysShowed = bool.Parse(columns[12]);
                nTimeOffset = int.Parse(columns[13]);
                eTimeBrushColor = FindColor(columns[14]);
                nHoursLookBack = int.Parse(columns[15]);
                nNumberOfTimesAhead = int.Parse(columns[16]);
                nColorSwitchStrength = int.Parse(columns[17]);
                bUseStopLoss = bool.Parse(columns[18]);
                nStopLossSize = int.Parse(columns[19]);
                eSellStopLossColor = FindColor(columns[20]);
                eBuyStopLossColor = FindColor(columns[21]);
                nStopLossOpacity = int.Parse(columns[22]);
                bUseTimeRefresh = bool.Parse(columns[23]);
                nTimeRefreshInSeconds = int.Parse(columns[24]);
                bDisplayTimeLines = bool.Parse(columns[25]);
                bDisplayEndLine = bool.Parse(columns[26]);
                eEndLine = FindColor(columns[27]);
                eEndLineStyle= FindDashStyleValue(columns[28]);
                nEndLineWidth = int.Parse(columns[29]);
                bDisplayFirstLine = bool.Parse(columns[30]);
                eFirstLine = FindColor(columns[31]);
                eFirstLineStyle = FindDashStyleValue(columns[32]);
                nFirstLineWidth = int.Parse(columns[33]);
                // The percentages are written and parsed with the invariant culture, so the
                // decimal separator never clashes with the comma delimiter.
                dFirstLinePercentage = double.Parse(columns[34], CultureInfo.InvariantCulture);
                bDisplayMidLine = bool.Parse( columns[35]);
                eMidLine = FindColor(columns[36]);
                eMidLineStyle = FindDashStyleValue(columns[37]);
                nMidLineWidth = int.Parse(columns[38]);
                dMidLinePercentage = double.Parse(columns[39], CultureInfo.InvariantCulture);
                bDisplayThirdLine = bool.Parse(columns[40]);
                eThirdLine = FindColor(columns[41]);
                eThirdLineStyle = FindDashStyleValue(columns[42]);
                nThirdLineWidth = int.Parse(columns[43]);
                dThirdLinePercentage = double.Parse(columns[44], CultureInfo.InvariantCulture);
                bShowTrendBackground = bool.Parse(columns[45]);
                pUptrendBackgroundColor = FindColor(columns[46]);
                pDowntrendBackgroundColor = FindColor(columns[47]);
                nBackGroundOpacity = int.Parse(columns[48]);
                bPlaySound = bool.Parse(columns[49]);
                BuySoundFile = (columns[50]);
                SellSoundFile = (columns[51]);
                bDisplayCrossoverLine = bool.Parse(columns[52]);
                eCrossoverLineLong = FindColor(columns[53]);
                eCrossoverLineShort = FindColor(columns[54]);
                eCrossoverLineStyle=FindDashStyleValue(columns[55]);
                nCrossoverLineWidth = int.Parse(columns[56]);

                
                // The file is closed only after every column has parsed.
                file.Close();
                return true;
            }
            else
                return false;
        }

        //FINDS THE NAME TYPES FOR READING NAME TYPES FROM TEMPLATE SAVE

        #region EnumReaders
        public eCalvilioTimeSearch GetTime(string sTime)
        {
            // Matches the enum's own names, as SaveTemplateParameters writes them.
            if (sTime == "ONE") { return eCalvilioTimeSearch.ONE; }
            if (sTime == "TWO") { return eCalvilioTimeSearch.TWO; }
            if (sTime == "THREE") { return eCalvilioTimeSearch.THREE; }
            if (sTime == "FIVE") { return eCalvilioTimeSearch.FIVE; }
            if (sTime == "TEN") { return eCalvilioTimeSearch.TEN; }
            if (sTime == "FIFTEEN") { return eCalvilioTimeSearch.FIFTEEN; }
            if (sTime == "THIRTY") { return eCalvilioTimeSearch.THIRTY; }
            if (sTime == "SIXTY") { return eCalvilioTimeSearch.SIXTY; }
            return eCalvilioTimeSearch.FIVE;
        }


        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            // Solid is both the fallback and the first match.
            DashStyleHelper Enum = DashStyleHelper.Solid;

            if (sEnumType == "Solid") { Enum = DashStyleHelper.Solid; }
            if (sEnumType == "Dash") { Enum = DashStyleHelper.Dash; }
            if (sEnumType == "DashDotDot") { Enum = DashStyleHelper.DashDotDot; }
            if (sEnumType == "Dot") { Enum = DashStyleHelper.Dot; }
            if (sEnumType == "DashDot") { Enum = DashStyleHelper.DashDot; }

            return Enum;
        }

        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            // Same pattern for plot styles, with Line as the fallback.
            PlotStyle Enum = PlotStyle.Line;

            if (sEnumType == "Line") { Enum = PlotStyle.Line; }
            if (sEnumType == "Bar") { Enum = PlotStyle.Bar; }
            if (sEnumType == "Block") { Enum = PlotStyle.Block; }
            if (sEnumType == "Cross") { Enum = PlotStyle.Cross; }
            if (sEnumType == "Dot") { Enum = PlotStyle.Dot; }
            if (sEnumType == "Hash") { Enum = PlotStyle.Hash; }
            if (sEnumType == "HLine") { Enum = PlotStyle.HLine; }
            if (sEnumType == "Square") { Enum = PlotStyle.Square; }
            if (sEnumType == "TriangleDown") { Enum = PlotStyle.TriangleDown; }
            if (sEnumType == "TriangleLeft") { Enum = PlotStyle.TriangleLeft; }
            if (sEnumType == "TriangleRight") { Enum = PlotStyle.TriangleRight; }
            if (sEnumType == "TriangleUp") { Enum = PlotStyle.TriangleUp; }

            return Enum;
        }


        //Used to find the correct color format of the brush in template save
        public System.Windows.Media.Brush FindColor(string sColor)
        {
            // Maps the string a SolidColorBrush gives for a named WPF color back to that shared
            // named brush; any other string, such as one from a brush with another opacity, gives
            // Green. Where two names share one string the later check wins, so that string returns
            // the later name.
            System.Windows.Media.Brush Color = System.Windows.Media.Brushes.Green;  // Default color

            if (sColor == "#FFF0F8FF") { Color = System.Windows.Media.Brushes.AliceBlue; }
            if (sColor == "#FFFAEBD7") { Color = System.Windows.Media.Brushes.AntiqueWhite; }
            if (sColor == "#FF00FFFF") { Color = System.Windows.Media.Brushes.Aqua; }
            if (sColor == "#FF7FFFD4") { Color = System.Windows.Media.Brushes.Aquamarine; }
            if (sColor == "#FFF0FFFF") { Color = System.Windows.Media.Brushes.Azure; }
            if (sColor == "#FFF5F5DC") { Color = System.Windows.Media.Brushes.Beige; }
            if (sColor == "#FFFFE4C4") { Color = System.Windows.Media.Brushes.Bisque; }
            if (sColor == "#FF000000") { Color = System.Windows.Media.Brushes.Black; }
            if (sColor == "#FFFFEBCD") { Color = System.Windows.Media.Brushes.BlanchedAlmond; }
            if (sColor == "#FF0000FF") { Color = System.Windows.Media.Brushes.Blue; }
            if (sColor == "#FF8A2BE2") { Color = System.Windows.Media.Brushes.BlueViolet; }
            if (sColor == "#FFA52A2A") { Color = System.Windows.Media.Brushes.Brown; }
            if (sColor == "#FFDEB887") { Color = System.Windows.Media.Brushes.BurlyWood; }

            if (sColor == "#FF5F9EA0") { Color = System.Windows.Media.Brushes.CadetBlue; }
            if (sColor == "#FF7FFF00") { Color = System.Windows.Media.Brushes.Chartreuse; }
            if (sColor == "#FFD2691E") { Color = System.Windows.Media.Brushes.Chocolate; }
            if (sColor == "#FFFF7F50") { Color = System.Windows.Media.Brushes.Coral; }
            if (sColor == "#FF6495ED") { Color = System.Windows.Media.Brushes.CornflowerBlue; }
            if (sColor == "#FFFFF8DC") { Color = System.Windows.Media.Brushes.Cornsilk; }
            if (sColor == "#FFDC143C") { Color = System.Windows.Media.Brushes.Crimson; }
            if (sColor == "#FF00FFFF") { Color = System.Windows.Media.Brushes.Cyan; }

            if (sColor == "#FF00008B") { Color = System.Windows.Media.Brushes.DarkBlue; }
            if (sColor == "#FF008B8B") { Color = System.Windows.Media.Brushes.DarkCyan; }
            if (sColor == "#FFB8860B") { Color = System.Windows.Media.Brushes.DarkGoldenrod; }
            if (sColor == "#FFA9A9A9") { Color = System.Windows.Media.Brushes.DarkGray; }
            if (sColor == "#FF006400") { Color = System.Windows.Media.Brushes.DarkGreen; }
            if (sColor == "#FFBDB76B") { Color = System.Windows.Media.Brushes.DarkKhaki; }
            if (sColor == "#FF8B008B") { Color = System.Windows.Media.Brushes.DarkMagenta; }
            if (sColor == "#FF556B2F") { Color = System.Windows.Media.Brushes.DarkOliveGreen; }
            if (sColor == "#FFFF8C00") { Color = System.Windows.Media.Brushes.DarkOrange; }
            if (sColor == "#FF9932CC") { Color = System.Windows.Media.Brushes.DarkOrchid; }
            if (sColor == "#FF8B0000") { Color = System.Windows.Media.Brushes.DarkRed; }
            if (sColor == "#FFE9967A") { Color = System.Windows.Media.Brushes.DarkSalmon; }
            if (sColor == "#FF8FBC8F") { Color = System.Windows.Media.Brushes.DarkSeaGreen; }
            if (sColor == "#FF483D8B") { Color = System.Windows.Media.Brushes.DarkSlateBlue; }
            if (sColor == "#FF2F4F4F") { Color = System.Windows.Media.Brushes.DarkSlateGray; }
            if (sColor == "#FF00CED1") { Color = System.Windows.Media.Brushes.DarkTurquoise; }
            if (sColor == "#FF9400D3") { Color = System.Windows.Media.Brushes.DarkViolet; }

            if (sColor == "#FFFF1493") { Color = System.Windows.Media.Brushes.DeepPink; }
            if (sColor == "#FF00BFFF") { Color = System.Windows.Media.Brushes.DeepSkyBlue; }
            if (sColor == "#FF696969") { Color = System.Windows.Media.Brushes.DimGray; }
            if (sColor == "#FF1E90FF") { Color = System.Windows.Media.Brushes.DodgerBlue; }

            if (sColor == "#FFB22222") { Color = System.Windows.Media.Brushes.Firebrick; }
            if (sColor == "#FFFFFAF0") { Color = System.Windows.Media.Brushes.FloralWhite; }
            if (sColor == "#FF228B22") { Color = System.Windows.Media.Brushes.ForestGreen; }
            if (sColor == "#FFFF00FF") { Color = System.Windows.Media.Brushes.Fuchsia; }

            if (sColor == "#FFDCDCDC") { Color = System.Windows.Media.Brushes.Gainsboro; }
            if (sColor == "#FFF8F8FF") { Color = System.Windows.Media.Brushes.GhostWhite; }
            if (sColor == "#FFFFD700") { Color = System.Windows.Media.Brushes.Gold; }
            if (sColor == "#FFDAA520") { Color = System.Windows.Media.Brushes.Goldenrod; }
            if (sColor == "#FF808080") { Color = System.Windows.Media.Brushes.Gray; }
            if (sColor == "#FF008000") { Color = System.Windows.Media.Brushes.Green; }
            if (sColor == "#FFADFF2F") { Color = System.Windows.Media.Brushes.GreenYellow; }

            if (sColor == "#FFF0FFF0") { Color = System.Windows.Media.Brushes.Honeydew; }
            if (sColor == "#FFFF69B4") { Color = System.Windows.Media.Brushes.HotPink; }

            if (sColor == "#FFCD5C5C") { Color = System.Windows.Media.Brushes.IndianRed; }
            if (sColor == "#FF4B0082") { Color = System.Windows.Media.Brushes.Indigo; }
            if (sColor == "#FFFFFFF0") { Color = System.Windows.Media.Brushes.Ivory; }

            if (sColor == "#FFF0E68C") { Color = System.Windows.Media.Brushes.Khaki; }
            if (sColor == "#FFE6E6FA") { Color = System.Windows.Media.Brushes.Lavender; }
            if (sColor == "#FFFFF0F5") { Color = System.Windows.Media.Brushes.LavenderBlush; }
            if (sColor == "#FF7CFC00") { Color = System.Windows.Media.Brushes.LawnGreen; }
            if (sColor == "#FFFFFACD") { Color = System.Windows.Media.Brushes.LemonChiffon; }
            if (sColor == "#FFADD8E6") { Color = System.Windows.Media.Brushes.LightBlue; }
            if (sColor == "#FFF08080") { Color = System.Windows.Media.Brushes.LightCoral; }
            if (sColor == "#FFE0FFFF") { Color = System.Windows.Media.Brushes.LightCyan; }
            if (sColor == "#FFFAFAD2") { Color = System.Windows.Media.Brushes.LightGoldenrodYellow; }
            if (sColor == "#FFD3D3D3") { Color = System.Windows.Media.Brushes.LightGray; }
            if (sColor == "#FF90EE90") { Color = System.Windows.Media.Brushes.LightGreen; }
            if (sColor == "#FFFFB6C1") { Color = System.Windows.Media.Brushes.LightPink; }
            if (sColor == "#FFFFA07A") { Color = System.Windows.Media.Brushes.LightSalmon; }
            if (sColor == "#FF20B2AA") { Color = System.Windows.Media.Brushes.LightSeaGreen; }
            if (sColor == "#FF87CEFA") { Color = System.Windows.Media.Brushes.LightSkyBlue; }
            if (sColor == "#FF778899") { Color = System.Windows.Media.Brushes.LightSlateGray; }
            if (sColor == "#FFB0C4DE") { Color = System.Windows.Media.Brushes.LightSteelBlue; }
            if (sColor == "#FFFFFFE0") { Color = System.Windows.Media.Brushes.LightYellow; }

            if (sColor == "#FF00FF00") { Color = System.Windows.Media.Brushes.Lime; }
            if (sColor == "#FF32CD32") { Color = System.Windows.Media.Brushes.LimeGreen; }
            if (sColor == "#FFFAF0E6") { Color = System.Windows.Media.Brushes.Linen; }

            if (sColor == "#FFFF00FF") { Color = System.Windows.Media.Brushes.Magenta; }
            if (sColor == "#FF800000") { Color = System.Windows.Media.Brushes.Maroon; }
            if (sColor == "#FF66CDAA") { Color = System.Windows.Media.Brushes.MediumAquamarine; }
            if (sColor == "#FF0000CD") { Color = System.Windows.Media.Brushes.MediumBlue; }
            if (sColor == "#FFBA55D3") { Color = System.Windows.Media.Brushes.MediumOrchid; }
            if (sColor == "#FF9370DB") { Color = System.Windows.Media.Brushes.MediumPurple; }
            if (sColor == "#FF3CB371") { Color = System.Windows.Media.Brushes.MediumSeaGreen; }
            if (sColor == "#FF7B68EE") { Color = System.Windows.Media.Brushes.MediumSlateBlue; }
            if (sColor == "#FF00FA9A") { Color = System.Windows.Media.Brushes.MediumSpringGreen; }
            if (sColor == "#FF48D1CC") { Color = System.Windows.Media.Brushes.MediumTurquoise; }
            if (sColor == "#FFC71585") { Color = System.Windows.Media.Brushes.MediumVioletRed; }
            if (sColor == "#FF191970") { Color = System.Windows.Media.Brushes.MidnightBlue; }
            if (sColor == "#FFF5FFFA") { Color = System.Windows.Media.Brushes.MintCream; }
            if (sColor == "#FFFFE4E1") { Color = System.Windows.Media.Brushes.MistyRose; }
            if (sColor == "#FFFFE4B5") { Color = System.Windows.Media.Brushes.Moccasin; }
            if (sColor == "#FFFFDEAD") { Color = System.Windows.Media.Brushes.NavajoWhite; }
            if (sColor == "#FF000080") { Color = System.Windows.Media.Brushes.Navy; }
            if (sColor == "#FFFDF5E6") { Color = System.Windows.Media.Brushes.OldLace; }
            if (sColor == "#FF808000") { Color = System.Windows.Media.Brushes.Olive; }
            if (sColor == "#FF6B8E23") { Color = System.Windows.Media.Brushes.OliveDrab; }
            if (sColor == "#FFFFA500") { Color = System.Windows.Media.Brushes.Orange; }
            if (sColor == "#FFFF4500") { Color = System.Windows.Media.Brushes.OrangeRed; }
            if (sColor == "#FFDA70D6") { Color = System.Windows.Media.Brushes.Orchid; }

            if (sColor == "#FFEEE8AA") { Color = System.Windows.Media.Brushes.PaleGoldenrod; }
            if (sColor == "#FF98FB98") { Color = System.Windows.Media.Brushes.PaleGreen; }
            if (sColor == "#FFAFEEEE") { Color = System.Windows.Media.Brushes.PaleTurquoise; }
            if (sColor == "#FFDB7093") { Color = System.Windows.Media.Brushes.PaleVioletRed; }
            if (sColor == "#FFFFEFD5") { Color = System.Windows.Media.Brushes.PapayaWhip; }
            if (sColor == "#FFFFDAB9") { Color = System.Windows.Media.Brushes.PeachPuff; }
            if (sColor == "#FFCD853F") { Color = System.Windows.Media.Brushes.Peru; }
            if (sColor == "#FFFFC0CB") { Color = System.Windows.Media.Brushes.Pink; }
            if (sColor == "#FFDDA0DD") { Color = System.Windows.Media.Brushes.Plum; }
            if (sColor == "#FFB0E0E6") { Color = System.Windows.Media.Brushes.PowderBlue; }
            if (sColor == "#FF800080") { Color = System.Windows.Media.Brushes.Purple; }

            if (sColor == "#FFFF0000") { Color = System.Windows.Media.Brushes.Red; }
            if (sColor == "#FFBC8F8F") { Color = System.Windows.Media.Brushes.RosyBrown; }
            if (sColor == "#FF4169E1") { Color = System.Windows.Media.Brushes.RoyalBlue; }

            if (sColor == "#FF8B4513") { Color = System.Windows.Media.Brushes.SaddleBrown; }
            if (sColor == "#FFFA8072") { Color = System.Windows.Media.Brushes.Salmon; }
            if (sColor == "#FFF4A460") { Color = System.Windows.Media.Brushes.SandyBrown; }
            if (sColor == "#FF2E8B57") { Color = System.Windows.Media.Brushes.SeaGreen; }
            if (sColor == "#FFFFF5EE") { Color = System.Windows.Media.Brushes.SeaShell; }
            if (sColor == "#FFA0522D") { Color = System.Windows.Media.Brushes.Sienna; }
            if (sColor == "#FFC0C0C0") { Color = System.Windows.Media.Brushes.Silver; }
            if (sColor == "#FF87CEEB") { Color = System.Windows.Media.Brushes.SkyBlue; }
            if (sColor == "#FF6A5ACD") { Color = System.Windows.Media.Brushes.SlateBlue; }
            if (sColor == "#FF708090") { Color = System.Windows.Media.Brushes.SlateGray; }
            if (sColor == "#FFFFFAFA") { Color = System.Windows.Media.Brushes.Snow; }
            if (sColor == "#FF00FF7F") { Color = System.Windows.Media.Brushes.SpringGreen; }
            if (sColor == "#FF4682B4") { Color = System.Windows.Media.Brushes.SteelBlue; }

            if (sColor == "#FFD2B48C") { Color = System.Windows.Media.Brushes.Tan; }
            if (sColor == "#FF008080") { Color = System.Windows.Media.Brushes.Teal; }
            if (sColor == "#FFD8BFD8") { Color = System.Windows.Media.Brushes.Thistle; }
            if (sColor == "#FFFF6347") { Color = System.Windows.Media.Brushes.Tomato; }
            if (sColor == "#00FFFFFF") { Color = System.Windows.Media.Brushes.Transparent; }
            if (sColor == "#FF40E0D0") { Color = System.Windows.Media.Brushes.Turquoise; }

            if (sColor == "#FFEE82EE") { Color = System.Windows.Media.Brushes.Violet; }

            if (sColor == "#FFF5DEB3") { Color = System.Windows.Media.Brushes.Wheat; }
            if (sColor == "#FFFFFFFF") { Color = System.Windows.Media.Brushes.White; }
            if (sColor == "#FFF5F5F5") { Color = System.Windows.Media.Brushes.WhiteSmoke; }

            if (sColor == "#FFFFFF00") { Color = System.Windows.Media.Brushes.Yellow; }
            if (sColor == "#FF9ACD32") { Color = System.Windows.Media.Brushes.YellowGreen; }


            return Color;
        }
        #endregion


        #region TemplateParameters
		/// <summary>
		/// Read in Configure: when true, the current settings are written to the template file
		/// before anything else.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}
		
		/// <summary>
		/// Read in Configure: when true, the template file replaces the settings before the series
		/// are chosen and the font is built.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		
        /// <summary>
        /// Hidden; changes the base name of the template and of both report files.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
        [Browsable(false)]
        public string ReportName
        {
            get { return sReportName; }
            set { sReportName = value; }
        }
		
		#endregion

    }

	/// <summary>
	/// The minute series the signals are read from and rounded to when neither the chart's time
	/// frame nor the average bar gap chooses it: one value a series added in Configure.
	/// </summary>
	public enum eCalvilioTimeSearch { ONE, TWO, THREE, FIVE, TEN, FIFTEEN, THIRTY, SIXTY }
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances created through the factory methods below, reused when the parameters match.
		/// </summary>
		private OBVIVAN_TimeScanner[] cacheOBVIVAN_TimeScanner;
		public OBVIVAN_TimeScanner OBVIVAN_TimeScanner(string tagName, bool useChartTimeFrame, bool useFixedTime, eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			// Uses the calling script's Input as the input series.
			return OBVIVAN_TimeScanner(Input, tagName, useChartTimeFrame, useFixedTime, eCalvilioTimeToCheck, displayNonTradeColor, barsBack, tickFilterLow);
		}

		public OBVIVAN_TimeScanner OBVIVAN_TimeScanner(ISeries<double> input, string tagName, bool useChartTimeFrame, bool useFixedTime, eCalvilioTimeSearch eCalvilioTimeToCheck, bool displayNonTradeColor, int barsBack, int tickFilterLow)
		{
			// Returns an existing instance when all seven factory parameters and the input series
			// match; otherwise a new one is built with them and added to the cache.
			if (cacheOBVIVAN_TimeScanner != null)
				for (int idx = 0; idx < cacheOBVIVAN_TimeScanner.Length; idx++)
					if (cacheOBVIVAN_TimeScanner[idx] != null && cacheOBVIVAN_TimeScanner[idx].TagName == tagName && cacheOBVIVAN_TimeScanner[idx].UseChartTimeFrame == useChartTimeFrame && cacheOBVIVAN_TimeScanner[idx].UseFixedTime == useFixedTime && cacheOBVIVAN_TimeScanner[idx].eCalvilioTimeToCheck == eCalvilioTimeToCheck && cacheOBVIVAN_TimeScanner[idx].DisplayNonTradeColor == displayNonTradeColor && cacheOBVIVAN_TimeScanner[idx].BarsBack == barsBack && cacheOBVIVAN_TimeScanner[idx].TickFilterLow == tickFilterLow && cacheOBVIVAN_TimeScanner[idx].EqualsInput(input))
						return cacheOBVIVAN_TimeScanner[idx];
			return CacheIndicator<OBVIVAN_TimeScanner>(new OBVIVAN_TimeScanner(){ TagName = tagName, UseChartTimeFrame = useChartTimeFrame, UseFixedTime = useFixedTime, eCalvilioTimeToCheck = eCalvilioTimeToCheck, DisplayNonTradeColor = displayNonTradeColor, BarsBack = barsBack, TickFilterLow = tickFilterLow }, input, ref cacheOBVIVAN_TimeScanner);
		}
	}
}

#endregion
