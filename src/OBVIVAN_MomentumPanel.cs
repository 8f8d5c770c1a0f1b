/*
 * Plots MACD(12,26,9) inside a band made of its own Period-bar SMA plus and minus NumStdDev
 * standard deviations. It shades the background by comparing MACD with the band edges and the
 * close with OBVIVAN_VWAP. Each time MACD crosses the band middle, a long or short setup opens:
 * ATR(4) multiples of the close give target, limit and stop levels, which OnBarUpdate draws and
 * then checks bar by bar, storing hits in a MomentumPanel record. That record joins TradeAnalysis
 * when the next cross replaces it. writeReportCSV writes TradeAnalysis out near the last bar, and
 * SaveTemplateParameters and readParameters round-trip the settings through a CSV during
 * Configure.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Core;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The property grid orders groups by the number in these attributes, not by the order they are
	/// written in, so Template (1) comes first and Target 6 (10) comes last.
	/// </summary>
	[Gui.CategoryOrder("Stop Target", 4)]
	[Gui.CategoryOrder("Target 2", 6)]
	[Gui.CategoryOrder("Template", 1)]
	[Gui.CategoryOrder("Close Price", 2)]
	[Gui.CategoryOrder("Suggested Limit Order", 3)]
	[Gui.CategoryOrder("Target 4", 8)]
	[Gui.CategoryOrder("Target 1", 5)]
	[Gui.CategoryOrder("Target 5", 9)]
	[Gui.CategoryOrder("Target 3", 7)]
	[Gui.CategoryOrder("Target 6", 10)]
	public class OBVIVAN_MomentumPanel : Indicator
	{
		/// <summary>
		/// dInitialOpen, nCurrentBar and tTradeOpenTime are written together at every crossover
		/// with the entry close, the bar index and the bar time of the new setup.
		/// </summary>
		private double dInitialOpen;
		private int nCurrentBar;
		private DateTime tTradeOpenTime;
		/// <summary>
		/// Reset to 0 at each crossover and incremented on every bar from then on. The hit checks
		/// run only while it is non-zero, so on the crossover bar the final else branch moves it to
		/// 1 and level tracking starts on the following bar.
		/// </summary>
		private int nBarCount;
		private int nBarsInSession;
		/// <summary>
		/// Cleared at each crossover and set again once the tick-count labels for that setup are
		/// drawn. Starting true keeps the label block idle before the first crossover.
		/// </summary>
		public bool bPrinted = true;
		/// <summary>
		/// Fill of the entry/exit region. Each crossover switches it to the up or down entry/exit
		/// colour, so Silver is used only before the first one.
		/// </summary>
		private Brush pRegionBrush = Brushes.Silver;
		/// <summary>
		/// The object initializer overrides the constructor's size of 10, so target labels render
		/// at size 14 in bold.
		/// </summary>
		private SimpleFont fPatternFont = new SimpleFont("Arial", 10) { Size = 14, Bold = true };
		/// <summary>
		/// Built in State.DataLoaded. The SMA and StdDev take MACD(12, 26, 9) as input over Period
		/// bars, so the band is measured in MACD units, and iMacd[0] supplies the Momentum plot.
		/// </summary>
		private SMA sma;
        private StdDev stdDev;
		private MACD iMacd;
		/// <summary>
		/// The two flags alternate once setups begin. Both start false, so the first bar past index
		/// 3 whose Momentum differs from Middle opens a setup on that side.
		/// </summary>
		private bool bCrossedUp;
		private bool bCrossedDown;
        /// <summary>
        /// Tag suffix for target lines and labels. It is set to the crossover bar index, or forced
        /// to 1 when historical targets are off so each new setup reuses the same tags and replaces
        /// the previous drawings.
        /// </summary>
        private int nCrossedOverCurrentBar;
		/// <summary>
		/// Tag suffix for the shaded region. Unlike nCrossedOverCurrentBar it is not forced to 1,
		/// so each crossover keeps its own region.
		/// </summary>
		private int nRegionCrossedOverCurrentBar;

		/// <summary>
		/// Left end of the target lines and the region: the time of the bar before the crossover
		/// bar (Time[1]), so the drawings start one bar early.
		/// </summary>
		private DateTime tTimecrossed;
		/// <summary>
		/// Price levels of the open setup, fixed on the crossover bar. dATR1 to dATR6 lie in the
		/// trade direction; dATR7 (suggested limit) and dATR8 (stop) lie on the opposite side of
		/// the entry close.
		/// </summary>
		private double dATR1;
		private double dATR2;
		private double dATR3;
		private double dATR4;
		private double dATR5;
		private double dATR6;
		private double dATR7;
		private double dATR8;
		/// <summary>
		/// Close of the crossover bar, drawn as the Close Price line when UseClose is on.
		/// </summary>
		private double dClosePrice;
		/// <summary>
		/// Hit flags for the eight levels of the open setup. They are cleared at each crossover, so
		/// each level is recorded at most once per setup.
		/// </summary>
		private bool bATR1;
		private bool bATR2;
		private bool bATR3;
		private bool bATR4;
		private bool bATR5;
		private bool bATR6;
		private bool bATR7;
		private bool bATR8;

		/// <summary>
		/// Direction of the open setup. It chooses whether targets are tested against High (long)
		/// or Low (short), with the limit and stop tested on the opposite extreme.
		/// </summary>
		private bool bShort;
		private bool bLong;
		/// <summary>
		/// Latched after the report check on the second-to-last bar and not reset anywhere in the
		/// class, so each instance attempts the report once.
		/// </summary>
		private bool bReportWritten;
		/// <summary>
		/// Record of the setup still in progress. It enters TradeAnalysis only when the next
		/// crossover replaces it, so the last open setup on the chart is not part of the report.
		/// </summary>
		private MomentumPanel ATRDATA;
        private bool bShowCrossoverLine = true;
        /// <summary>
        /// When set, bars where MACD and the VWAP comparison disagree get eTransparentBrushColor.
        /// When clear, those bars take the colour of the band side MACD is on.
        /// </summary>
        private bool bDisplayNonTradeColor;
        private DashStyleHelper	eCrossoverLineStyle = DashStyleHelper.Dash;
		private int	nCrossoverLineWidth = 1;
		private Brush pCrossedLineUpColor = Brushes.LawnGreen;
		private Brush pCrossedLineDownColor = Brushes.OrangeRed;


		private Brush eShortBrushColor = Brushes.Red;
		private Brush eLongBrushColor = Brushes.Green;
		/// <summary>
		/// Used for the disagreement bars, and only while DisplayNonTradeColor is set.
		/// </summary>
		private Brush eTransparentBrushColor = Brushes.Yellow;
		/// <summary>
		/// A percentage divided by 100.0 when applied, so the default 20 gives an opacity of 0.2.
		/// The setter clamps only negative values, to 0.
		/// </summary>
		private int nBackgroundOpacity = 20;


		/// <summary>
		/// Master switch for background shading. When it is off, neither colouring branch in
		/// OnBarUpdate runs.
		/// </summary>
		private bool bDislpayBackground = true;
		/// <summary>
		/// nEntryExitLineWidth sizes the Momentum plot (Plots[3]) and nMainLineWIdth sizes the
		/// Middle plot (Plots[1]), both applied in State.Configure.
		/// </summary>
		private int nEntryExitLineWidth = 2;
		private int nMainLineWIdth = 4;
		/// <summary>
		/// Opacity passed to Draw.Region for the area between Middle and Momentum. The setter keeps
		/// it at 1 or more.
		/// </summary>
		private int nEntryExitRegionOpacity = 30;
		private Brush pEntryExitUpColor = Brushes.LimeGreen;
		private Brush pEntryExitDownColor = Brushes.Red;
		private bool bShowEntryExit = true;
		private bool bUseSounds;

        /// <summary>
        /// bDispalyTargets redraws the level lines every bar. bDispalyHistoricalTargets keeps each
        /// setup's drawings under its own tags. bDisplayPotentialTicks draws the tick-count labels.
        /// </summary>
        private bool bDispalyTargets = true;
        private bool bDispalyHistoricalTargets;
        private bool bDisplayPotentialTicks = true;
		/// <summary>
		/// Each target has an enable flag, an ATR multiple, a colour, a dash style and a width. The
		/// multiple times ATR(4) on the crossover bar gives the distance from the close: with ATR
		/// 2, 1.27 puts target 1 2.54 away.
		/// </summary>
		private bool bUseTarget1 = true;
		private double nTarget1ATR = 1.27;
		private Brush eTarget1Color = Brushes.Green;
		private DashStyleHelper	eTarget1LineStyle = DashStyleHelper.Dash;
		private int nTarget1LineWidth = 2;
		private bool bUseTarget2 = true;
		private double nTarget2ATR = 2;
		private Brush eTarget2Color = Brushes.Yellow;
		private DashStyleHelper eTarget2LineStyle = DashStyleHelper.Dash;
		private int	nTarget2LineWidth = 2;
		private bool bUseTarget3 = true;
		private double nTarget3ATR = 3;
		private Brush eTarget3Color = Brushes.Blue;
		private DashStyleHelper	eTarget3LineStyle = DashStyleHelper.Dash;
		private int nTarget3LineWidth = 2;
		private bool bUseTarget4 = true;
		private double nTarget4ATR = 4;
		private Brush eTarget4Color = Brushes.Orange;
		private DashStyleHelper	eTarget4LineStyle = DashStyleHelper.Dash;
		private int nTarget4LineWidth = 2;
		private bool bUseTarget5;
		private double nTarget5ATR = 5;
		private Brush eTarget5Color = Brushes.Red;
		private DashStyleHelper	eTarget5LineStyle = DashStyleHelper.Dash;
		private int	nTarget5LineWidth = 2;
		private bool bUseTarget6;
		private double nTarget6ATR = 6;
		private Brush eTarget6Color = Brushes.Silver;
		private DashStyleHelper	eTarget6LineStyle = DashStyleHelper.Dash;
		private int	nTarget6LineWidth = 2;
		/// <summary>
		/// The Target 7 colour, style and width draw the stop line dATR8, whose distance comes from
		/// nTarget2ATR. nTarget7ATR instead sets the suggested limit distance dATR7: with ATR 2,
		/// 0.618 gives 1.236.
		/// </summary>
		private bool bUseTarget7 = true;
		private double nTarget7ATR = 0.618;
		private Brush	eTarget7Color = Brushes.Red;
		private DashStyleHelper	eTarget7LineStyle = DashStyleHelper.DashDot;
		private int	nTarget7LineWidth = 3;
		/// <summary>
		/// Enables the horizontal line at the crossover bar's close.
		/// </summary>
		private bool bUseClose =true;
        private Brush	eClosePriceColor = Brushes.Tan;
		private DashStyleHelper	eClosePriceLineStyle = DashStyleHelper.Dash;
		private int		nClosePriceLineWidth = 2;

		/// <summary>
		/// These settings draw the suggested limit line dATR7 and its A7 label; the distance itself
		/// comes from nTarget7ATR.
		/// </summary>
		private bool bUseSuggestedLimitOrder =true;
		private Brush eSuggestedLimitOrderColor = Brushes.Wheat;
		private DashStyleHelper	eSuggestedLimitOrderLineStyle = DashStyleHelper.DashDot;
		private int	nSuggestedLimitOrderLineWidth = 3;
		/// <summary>
		/// Part of both the report file name and the template file name, so changing it makes
		/// template save and load use a different file.
		/// </summary>
		private string sReportName = "Momentum Report";
        private bool bWriteReport;

        /// <summary>
        /// When set, writeReportCSV keeps only records whose hour lies in the range from
        /// dMarketOpen.Hour up to, but not including, dMarketClose.Hour.
        /// </summary>
        private bool bUseSelectedTime = true;
		/// <summary>
		/// When set, the date range alone decides whether a report record is written, replacing the
		/// weekday result.
		/// </summary>
		private bool bUseCalandar;
		/// <summary>
		/// Both defaults come from the clock when the instance is constructed: from one day back up
		/// to that moment.
		/// </summary>
		private DateTime tStartDate = DateTime.Now.AddDays(-1);
		private DateTime tEndDate = DateTime.Now;
		/// <summary>
		/// There is no Saturday flag, so records stamped on a Saturday are written only when the
		/// calendar filter is on and covers them.
		/// </summary>
		private bool bMonday = true;
		private bool bTuesday = true;
		private bool bWednesday = true;
		private bool bThursday = true;
		private bool bFriday = true;
		private bool bSunday = true;

        #region Saving and loading Template Values
        /// <summary>
        /// Checked in State.Configure, where saving runs before loading. With both on, the current
        /// settings are written and then read straight back.
        /// </summary>
        private bool bSaveTemplate;
		private bool bLoadTemplate;
		#endregion

		protected override void OnStateChange(){
            if (State == State.SetDefaults)
            {
                Description = @"Enter the description for your new custom Indicator here.";
                Name = "OBVIVAN_Momentum Panel";
                IsOverlay = false;
                IsSuspendedWhileInactive = true;
                // Default band: Upper and Lower sit half a standard deviation from the 20-bar SMA
                // of the MACD.
                NumStdDev = 0.5;
                Period = 20;
                // The order of these AddPlot calls fixes the Values indexes behind Upper (0),
                // Middle (1), Lower (2) and Momentum (3). Upper and Lower are transparent, so only
                // the middle and momentum lines are visible.
                AddPlot(new Stroke(Brushes.Transparent,DashStyleHelper.Solid, 1), PlotStyle.Line, "Upper");
                AddPlot(new Stroke(Brushes.Goldenrod,DashStyleHelper.Solid, 1), PlotStyle.Line, "Middle");
                AddPlot(new Stroke(Brushes.Transparent,DashStyleHelper.Solid, 1), PlotStyle.Line, "Lower");
                AddPlot(new Stroke(Brushes.LightSkyBlue,DashStyleHelper.Solid, 2), PlotStyle.Line, "Momentum");
                // Fixed horizontal guides at 0, 2 and -2 in MACD units.
                AddLine(new Stroke(Brushes.Gold, DashStyleHelper.Solid, 2), 0, "MiddleLine");
                AddLine(new Stroke(Brushes.White, DashStyleHelper.Solid, 1), 2, "UpperLine");
                AddLine(new Stroke(Brushes.White, DashStyleHelper.Solid, 1), -2, "LowerLine");
                IsAutoScale = false;
                DisplayInDataBox = false;
                // Plot and line strokes are set here and cannot be changed by the user. The
                // Momentum and Middle widths come from the indicator's own width properties in
                // Configure instead.
                ArePlotsConfigurable = false;
                AreLinesConfigurable = false;

                string sPackageName = "GarsaLio";
                string sFolderName = "ABC123Trader";
                string sLicenseCode = "register@vendor.example";
                string sWebSite = "https://vendor.example";
                // Called during SetDefaults with the four values declared just above.
                VendorLicense(sFolderName, sPackageName, sWebSite, sLicenseCode);

                // The default sound paths point into a subfolder of the platform install
                // directory's sounds folder. The file pickers on BuySoundFile and SellSoundFile
                // can replace them.
                BuySoundFile = Globals.InstallDir + @"\sounds\" + @"ABC123Tradersounds\" + "Momentum Up Transiton.wav";
                SellSoundFile = Globals.InstallDir + @"\sounds\" + @"ABC123Tradersounds\" + "Momentum Down Transiton.wav";
                // The report keeps the trades of these hours (Use Selected Times is on).
                dMarketOpen = new DateTime(2017, 1, 1, 9, 30, 0);
                // Only the Hour of these two values is compared in writeReportCSV, so the date
                // part and the 30 minutes have no effect. With these defaults, records from 9:00
                // through 15:59 pass.
                dMarketClose = new DateTime(2017, 1, 1, 16, 0, 0);

            }
            else if (State == State.Configure)
            {
                // The display name set in SetDefaults is blanked once configuration starts.
                Name = "";

                // The widths are applied before any template load below, so they use the field
                // values held at this moment.
                Plots[3].Width = nEntryExitLineWidth;
                Plots[1].Width = nMainLineWIdth;
                // Saving runs first and then loading, each gated by its own user flag.
                if (bSaveTemplate)
                {
                    SaveTemplateParameters();

                }
                if (bLoadTemplate)
                {
                    readParameters();
                    // Ends the Configure branch with the template values now in the fields.
                    return;

                }
            }
            else if (State == State.DataLoaded)
            {
                // The band and the momentum line both come from MACD(12, 26, 9), so the crossover
                // logic compares MACD against its own moving average.
                sma = SMA(MACD(12, 26, 9), Period);
                stdDev = StdDev(MACD(12,26,9), Period);
                iMacd = MACD(12, 26, 9);
            }
        }
		protected override void OnBarUpdate(){
			// Only the primary series (index 0) is processed.
			if(BarsInProgress == 0){
                // Bars.Count - 2 is the second-to-last bar index. During a historical load the
                // report is written there with every setup completed so far, and the flag stops a
                // repeat.
                if (CurrentBar == Bars.Count - 2 && !bReportWritten)
                {
                    if (bWriteReport)
                    {
                        writeReportCSV();
                    }
                    bReportWritten = true;
                }

                // The band and ATR values are read fresh on every bar. dATR is the ATR(4) of the
                // current bar: the crossover code freezes it into price levels, but the labels and
                // STOPHITTICKS use the value from whichever bar they run on.
                double dMA = sma[0];
                double dStdDev = stdDev[0];
                double dMomentum = iMacd[0];
                double dATR= ATR(4)[0];
                

                // Example: SMA 0.5, StdDev 0.4 and NumStdDev 0.5 give Upper 0.7, Middle 0.5 and
                // Lower 0.3.
                Upper[0] = (dMA + (NumStdDev * dStdDev));
                Middle[0] = (dMA);
                Lower[0] = (dMA - (NumStdDev * dStdDev));
                Momentum[0] = dMomentum;


                // Momentum[1] needs an earlier bar. A rising Momentum takes the up colour; a flat
                // or falling one takes the down colour.
                if (CurrentBar > 3)
                {
                    if(Momentum[1] < Momentum[0])
                    {
                        PlotBrushes[3][0] = pCrossedLineUpColor;
                    }
                    else
                    {
                        PlotBrushes[3][0] = pCrossedLineDownColor;
                    }
                }
                // Middle line colouring follows the same rule, so a bar equal to the previous one
                // is coloured as falling.
                if (CurrentBar > 1)
                {
                    if (Middle[1] < Middle[0])
                    {
                        PlotBrushes[1][0] = pCrossedLineUpColor;
                    }
                    else
                    {
                        PlotBrushes[1][0] = pCrossedLineDownColor;
                    }
                }






                // Background shading: a bar is shaded only when MACD is on or beyond a band edge.
                // The close against OBVIVAN_VWAP then decides whether the colour is long, short or
                // the disagreement colour.
                if (bDisplayNonTradeColor && bDislpayBackground)
                {
                    // MACD(12, 26, 9)[0] is the same value as dMomentum. Bars with MACD inside the
                    // band, or with the close exactly at the VWAP, match no branch and get no
                    // background.
                    if (MACD(12, 26, 9)[0] >= Upper[0] && Close[0] > OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eLongBrushColor;
                        // Stock Brushes members are frozen and their Opacity cannot be changed. A
                        // clone takes the opacity and is frozen again before it becomes the bar's
                        // background.
                        Brush myBrush1 = BackBrushAll.Clone();
                        myBrush1.Opacity = nBackgroundOpacity / 100.0;
                        myBrush1.Freeze();
                        BackBrushAll = myBrush1;
                    }
                    else if (MACD(12, 26, 9)[0] <= Lower[0] && Close[0] < OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eShortBrushColor;
                        Brush myBrush2 = BackBrushAll.Clone();
                        myBrush2.Opacity = nBackgroundOpacity / 100.0;
                        myBrush2.Freeze();
                        BackBrushAll = myBrush2;

                    }
                    else if (MACD(12, 26, 9)[0] <= Lower[0] && Close[0] > OBVIVAN_VWAP()[0])
                    {
                        // MACD is at or below Lower while the close is above the VWAP, so the
                        // disagreement colour is used. The mirror case is handled below.
                        BackBrushAll = eTransparentBrushColor;
                        Brush myBrush3 = BackBrushAll.Clone();
                        myBrush3.Opacity = nBackgroundOpacity / 100.0;
                        myBrush3.Freeze();
                        BackBrushAll = myBrush3;

                    }
                    else if (MACD(12, 26, 9)[0] >= Upper[0] && Close[0] < OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eTransparentBrushColor;
                        Brush myBrush4 = BackBrushAll.Clone();
                        myBrush4.Opacity = nBackgroundOpacity / 100.0;
                        myBrush4.Freeze();
                        BackBrushAll = myBrush4;
                    }
                }

                else if (bDislpayBackground)
                {
                    if (MACD(12, 26, 9)[0] >= Upper[0] && Close[0] > OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eLongBrushColor;
                        Brush myBrush5 = BackBrushAll.Clone();
                        myBrush5.Opacity = nBackgroundOpacity / 100.0;
                        myBrush5.Freeze();
                        BackBrushAll = myBrush5;
                    }
                    else if (MACD(12, 26, 9)[0] <= Lower[0] && Close[0] < OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eShortBrushColor;
                        Brush myBrush6 = BackBrushAll.Clone();
                        myBrush6.Opacity = nBackgroundOpacity / 100.0;
                        myBrush6.Freeze();
                        BackBrushAll = myBrush6;

                    }
                    else if (MACD(12, 26, 9)[0] <= Lower[0] && Close[0] > OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eShortBrushColor;
                        Brush myBrush7 = BackBrushAll.Clone();
                        myBrush7.Opacity = nBackgroundOpacity / 100.0;
                        myBrush7.Freeze();
                        BackBrushAll = myBrush7;

                    }
                    else if (MACD(12, 26, 9)[0] >= Upper[0] && Close[0] < OBVIVAN_VWAP()[0])
                    {
                        BackBrushAll = eLongBrushColor;
                        Brush myBrush8 = BackBrushAll.Clone();
                        myBrush8.Opacity = nBackgroundOpacity / 100.0;
                        myBrush8.Freeze();
                        BackBrushAll = myBrush8;
                    }
                }




                // The crossover logic starts at bar 4, matching the Momentum colouring threshold
                // above.
                if (CurrentBar > 3)
                {

                    // The flags alternate, so a long setup opens only on the first bar above
                    // Middle after a short setup, or at the start. Bars exactly on Middle change
                    // nothing.
                    if (Momentum[0] > Middle[0] && !bCrossedUp)
                    {
                        bCrossedUp = true;
                        bCrossedDown = false;
                        tTimecrossed = Time[1];
                        nCrossedOverCurrentBar = CurrentBar;
                        nRegionCrossedOverCurrentBar = CurrentBar;
                        pRegionBrush = pEntryExitUpColor;
						if(bUseSounds){
		                            PlaySound(BuySoundFile);
						}

                        // Long levels, worked: close 100, ATR 2 and the default multiples give
                        // dATR1 102.54, dATR2 104, dATR3 106, dATR4 108, dATR7 98.764 and dATR8
                        // 96.
                        dATR1 = Close[0] + (dATR * nTarget1ATR);
                        dATR2 = Close[0] + (dATR * nTarget2ATR);
                        dATR3 = Close[0] + (dATR * nTarget3ATR);
                        dATR4 = Close[0] + (dATR * nTarget4ATR);
                        dATR5 = Close[0] + (dATR * nTarget5ATR);
                        dATR6 = Close[0] + (dATR * nTarget6ATR);
                        dATR7 = Close[0] - (dATR * nTarget7ATR);
                        dATR8 = Close[0] - (dATR * nTarget2ATR);
                        dClosePrice = Close[0];
                        bLong = true;
                        bShort = false;
                        // The setup being replaced is filed with whatever hits it collected. On
                        // the first crossover ATRDATA is still null and nothing is added.
                        if (ATRDATA != null)
                        {
                            TradeAnalysis.Add(ATRDATA);
                        }
                        // Restarting the count means the hit checks skip this crossover bar.
                        nBarCount = 0;
						
                        // Tick distances are truncated toward zero: ATR 2, TickSize 0.25 and
                        // multiple 1.27 give 10.16, stored as 10. The stop distance reuses
                        // nTarget2ATR. All hit flags and the stop ticks start at 0, and "LONG"
                        // goes into VWAPLONGSHORT.
                        ATRDATA = new MomentumPanel(Time[0], (int)((dATR * nTarget1ATR) / TickSize), (int)((dATR * nTarget2ATR) / TickSize), (int)((dATR * nTarget3ATR) / TickSize), (int)((dATR * nTarget4ATR) / TickSize), (int)((dATR * nTarget5ATR) / TickSize), (int)((dATR * nTarget6ATR) / TickSize), (int)((dATR * nTarget7ATR) / TickSize), (int)((dATR * nTarget2ATR) / TickSize), 0, 0, 0, 0, 0, 0, 0, 0, "LONG", Momentum[0], 0);

                        // Clearing the hit flags lets every level of the new setup be recorded
                        // once.
                        bATR1 = false;
                        bATR2 = false;
                        bATR3 = false;
                        bATR4 = false;
                        bATR5 = false;
                        bATR6 = false;
                        bATR7 = false;
                        bATR8 = false;
                        dInitialOpen = Close[0];
                        nCurrentBar = CurrentBar;
                        tTradeOpenTime = Time[0];
                        // Clearing bPrinted makes the label block below draw this setup's labels
                        // on this same bar.
                        bPrinted = false;

                        if (bShowCrossoverLine)
                        {


                            // The two tags differ, so both lines survive. The first goes wherever
                            // DrawOnPricePanel points (true from the end of the previous bar); the
                            // second is drawn with it false and lands on the indicator panel.
                            Draw.VerticalLine(this, CurrentBar.ToString() + "Crossed", 0, pCrossedLineUpColor, eCrossoverLineStyle, nCrossoverLineWidth);
                            DrawOnPricePanel = false;
                            Draw.VerticalLine(this, CurrentBar.ToString() + "Crossedp", 0, pCrossedLineUpColor, eCrossoverLineStyle, nCrossoverLineWidth);
                            DrawOnPricePanel = true;
                        }
                    }

                    

                    // Momentum cannot be both above and below Middle, so at most one of the two
                    // crossover branches runs on a bar.
                    if (Momentum[0] < Middle[0] && !bCrossedDown)
                    {
                        bCrossedUp = false;
                        bCrossedDown = true;
                        tTimecrossed = Time[1];
						
				if(bUseSounds){
		                            PlaySound(SellSoundFile);
						}
						
                        nCrossedOverCurrentBar = CurrentBar;
                        nRegionCrossedOverCurrentBar = CurrentBar;
                        pRegionBrush = pEntryExitDownColor;
                        if (bShowCrossoverLine)
                        {
                            // DrawOnPricePanel is left false here, and the reset after this block
                            // points later drawings back at the price panel.
                            Draw.VerticalLine(this, CurrentBar.ToString() + "Crossed", 0, pCrossedLineDownColor, eCrossoverLineStyle, nCrossoverLineWidth);
                            DrawOnPricePanel = false;
                            Draw.VerticalLine(this, CurrentBar.ToString() + "Crossedp", 0, pCrossedLineDownColor, eCrossoverLineStyle, nCrossoverLineWidth);
                        }


                       
                        // Short levels mirror the long ones: close 100 and ATR 2 give dATR1 97.46,
                        // dATR2 96, dATR7 101.236 and dATR8 104.
                        dATR1 = Close[0] - (dATR * nTarget1ATR);
                        dATR2 = Close[0] - (dATR * nTarget2ATR);
                        dATR3 = Close[0] - (dATR * nTarget3ATR);
                        dATR4 = Close[0] - (dATR * nTarget4ATR);
                        dATR5 = Close[0] - (dATR * nTarget5ATR);
                        dATR6 = Close[0] - (dATR * nTarget6ATR);
                        dATR7 = Close[0] + (dATR * nTarget7ATR);
                        dATR8 = Close[0] + (dATR * nTarget2ATR);
                        dClosePrice = Close[0];
                        bLong = false;
                        bShort = true;
                        if (ATRDATA != null)
                        {
                            TradeAnalysis.Add(ATRDATA);
                        }
                        nBarCount = 0;
                        // Same record layout as the long case, tagged "SHORT".
                        ATRDATA = new MomentumPanel(Time[0], (int)((dATR * nTarget1ATR) / TickSize), (int)((dATR * nTarget2ATR) / TickSize), (int)((dATR * nTarget3ATR) / TickSize), (int)((dATR * nTarget4ATR) / TickSize), (int)((dATR * nTarget5ATR) / TickSize), (int)((dATR * nTarget6ATR) / TickSize), (int)((dATR * nTarget7ATR) / TickSize), (int)((dATR * nTarget2ATR) / TickSize), 0, 0, 0, 0, 0, 0, 0, 0, "SHORT", Momentum[0], 0);

                        bATR1 = false;
                        bATR2 = false;
                        bATR3 = false;
                        bATR4 = false;
                        bATR5 = false;
                        bATR6 = false;
                        bATR7 = false;
                        bATR8 = false;
                        dInitialOpen = Close[0];
                        nCurrentBar = CurrentBar;
                        tTradeOpenTime = Time[0];
                        bPrinted = false;




                    }

                    // Restores price-panel drawing after the short branch left it false, so the
                    // target lines and labels below go on the price panel.
                    DrawOnPricePanel = true;



                    // Labels are drawn once per setup. If DisplayPotentialTicks is off, bPrinted
                    // stays false and only the tag reset below keeps running each bar.
                    if (!bPrinted)
                    {
                        if (!bDispalyHistoricalTargets)
                        {
                            // With historical targets off, every setup draws under suffix 1, so
                            // its lines and labels replace the previous setup's.
                            nCrossedOverCurrentBar = 1;
                        }


                        if (bDisplayPotentialTicks)
                        {
                            if (bUseTarget1)
                            {
                                // The label text is the distance in ticks: ATR 2, TickSize 0.25
                                // and multiple 1.27 give 10.16, which RoundToTickSize moves to
                                // 10.25 and the int cast shows as 10. The label sits 3 bars back
                                // and one tick above the level.
                                Draw.Text(this, "A1" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget1ATR / TickSize))).ToString(), 3, dATR1 + (1 * TickSize), 0, eTarget1Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }
                            if (bUseTarget2)
                            {
                                Draw.Text(this, "A2" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget2ATR / TickSize))).ToString(), 3, dATR2 + (1 * TickSize), 0, eTarget2Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }

                            if (bUseTarget3)
                            {
                                Draw.Text(this, "A3" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget3ATR / TickSize))).ToString(), 3, dATR3 + (1 * TickSize), 0, eTarget3Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }

                            if (bUseTarget4)
                            {
                                Draw.Text(this, "A4" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget4ATR / TickSize))).ToString(), 3, dATR4 + (1 * TickSize), 0, eTarget4Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }


                            if (bUseTarget5)
                            {
                                Draw.Text(this, "A5" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget5ATR / TickSize))).ToString(), 3, dATR5 + (1 * TickSize), 0, eTarget5Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }
                            if (bUseTarget6)
                            {
                                Draw.Text(this, "A6" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget6ATR / TickSize))).ToString(), 3, dATR6 + (1 * TickSize), 0, eTarget6Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }
                            if (bUseSuggestedLimitOrder)
                            {
                                // A7 marks the suggested limit at dATR7 with the nTarget7ATR
                                // distance in ticks.
                                Draw.Text(this, "A7" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget7ATR / TickSize))).ToString(), 3, dATR7 + (1 * TickSize), 0, eSuggestedLimitOrderColor, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }
                            if (bUseTarget7)
                            {
                                // A8 marks the stop at dATR8. Its tick count uses nTarget2ATR, the
                                // same multiple that placed dATR8, but it is coloured with the
                                // Target 7 colour.
                                Draw.Text(this, "A8" + nCrossedOverCurrentBar.ToString(), false, ((int)(Instrument.MasterInstrument.RoundToTickSize(dATR * nTarget2ATR / TickSize))).ToString(), 3, dATR8 + (1 * TickSize), 0, eTarget7Color, fPatternFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
                            }

                            // Set only inside the DisplayPotentialTicks branch, so the labels are
                            // not redrawn on later bars of the same setup.
                            bPrinted = true;
                        }
                    }

                    // Each bar redraws these lines under the same tags, which moves their right
                    // end to Time[0]. A new suffix at the next crossover leaves the old lines in
                    // place; the reused suffix 1 replaces them.
                    if (bDispalyTargets)
                    {
                        if (bUseTarget1)
                        {
                            Draw.Line(this, "ATR1" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR1, Time[0], dATR1, eTarget1Color, eTarget1LineStyle, nTarget1LineWidth);
                        }
                        if (bUseTarget2)
                        {
                            Draw.Line(this, "ATR2" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR2, Time[0], dATR2, eTarget2Color, eTarget2LineStyle, nTarget2LineWidth);
                        }
                        if (bUseTarget3)
                        {
                            Draw.Line(this, "ATR3" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR3, Time[0], dATR3, eTarget3Color, eTarget3LineStyle, nTarget3LineWidth);
                        }
                        if (bUseTarget4)
                        {
                            Draw.Line(this, "ATR4" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR4, Time[0], dATR4, eTarget4Color, eTarget4LineStyle, nTarget4LineWidth);
                        }
                        if (bUseTarget5)
                        {
                            Draw.Line(this, "ATR5" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR5, Time[0], dATR5, eTarget5Color, eTarget5LineStyle, nTarget5LineWidth);
                        }
                        if (bUseTarget6)
                        {
                            Draw.Line(this, "ATR6" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR6, Time[0], dATR6, eTarget6Color, eTarget6LineStyle, nTarget6LineWidth);
                        }
                        if (bUseSuggestedLimitOrder)
                        {
                            Draw.Line(this, "ATR7" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR7, Time[0], dATR7, eSuggestedLimitOrderColor, eSuggestedLimitOrderLineStyle, nSuggestedLimitOrderLineWidth);
                        }
                        if (bUseTarget7)
                        {

                            Draw.Line(this, "ATR8" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dATR8, Time[0], dATR8, eTarget7Color, eTarget7LineStyle, nTarget7LineWidth);
                        }
                        if (bUseClose)
                        {
                            Draw.Line(this, "ClosePrice" + nCrossedOverCurrentBar.ToString(), false, tTimecrossed, dClosePrice, Time[0], dClosePrice, eClosePriceColor, eClosePriceLineStyle, nClosePriceLineWidth);
                        }
                    }

                    // The chain is else-if, so at most one level is recorded per bar, tested in
                    // the order T1 to T6, limit, stop. Example: with dATR1 102.54 and dATR2 104, a
                    // bar high of 104.5 marks only target 1, and target 2 waits for a later bar
                    // whose high is still 104 or more. The UseTarget flags are not checked here,
                    // so levels that are not drawn are still recorded.
                    if (bLong && nBarCount != 0)
                    {

                        nBarCount++;
                        if (High[0] >= dATR1 && !bATR1)
                        {
                            bATR1 = true;
                            ATRDATA.ATRPF1 = 1;
                        }
                        else if (High[0] >= dATR2 && !bATR2)
                        {
                            bATR2 = true;
                            ATRDATA.ATRPF2 = 1;
                        }
                        else if (High[0] >= dATR3 && !bATR3)
                        {
                            bATR3 = true;
                            ATRDATA.ATRPF3 = 1;
                        }
                        else if (High[0] >= dATR4 && !bATR4)
                        {
                            bATR4 = true;
                            ATRDATA.ATRPF4 = 1;
                        }
                        else if (High[0] >= dATR5 && !bATR5)
                        {
                            bATR5 = true;
                            ATRDATA.ATRPF5 = 1;
                        }
                        else if (High[0] >= dATR6 && !bATR6)
                        {
                            bATR6 = true;
                            ATRDATA.ATRPF6 = 1;
                        }
                        else if (Low[0] <= dATR7 && !bATR7)
                        {
                            bATR7 = true;
                            ATRDATA.ATRPF7LIMIT1 = 1;
                        }
                        else if (Low[0] <= dATR8 && !bATR8)
                        {
                            bATR8 = true;
                            ATRDATA.ATRPF8STOP1 = 1;
                            // Records the target-1 distance in ticks, using the ATR of the bar on
                            // which the stop was reached.
                            ATRDATA.STOPHITTICKS = (int)((dATR * nTarget1ATR) / TickSize);
                        }
                    }
                    else if (bShort && nBarCount != 0)
                    {
                        nBarCount++;
                        // For a short, the targets lie below entry and are tested against Low,
                        // while the limit and stop lie above and are tested against High.
                        if (Low[0] <= dATR1 && !bATR1)
                        {
                            bATR1 = true;
                            ATRDATA.ATRPF1 = 1;
                        }
                        else if (Low[0] <= dATR2 && !bATR2)
                        {
                            bATR2 = true;
                            ATRDATA.ATRPF2 = 1;
                        }
                        else if (Low[0] <= dATR3 && !bATR3)
                        {
                            bATR3 = true;
                            ATRDATA.ATRPF3 = 1;
                        }
                        else if (Low[0] <= dATR4 && !bATR4)
                        {
                            bATR4 = true;
                            ATRDATA.ATRPF4 = 1;
                        }
                        else if (Low[0] <= dATR5 && !bATR5)
                        {
                            bATR5 = true;
                            ATRDATA.ATRPF5 = 1;
                        }
                        else if (Low[0] <= dATR6 && !bATR6)
                        {
                            bATR6 = true;
                            ATRDATA.ATRPF6 = 1;
                        }
                        else if (High[0] >= dATR7 && !bATR7)
                        {
                            bATR7 = true;
                            ATRDATA.ATRPF7LIMIT1 = 1;
                        }
                        else if (High[0] >= dATR8 && !bATR8)
                        {
                            bATR8 = true;
                            ATRDATA.ATRPF8STOP1 = 1;
                            ATRDATA.STOPHITTICKS = (int)((dATR * nTarget1ATR) / TickSize);
                        }
                    }
                    else
                    {
                        // Before the first setup, and on each crossover bar, the count advances
                        // without any hit checks.
                        nBarCount++;
                    }
                }

                // The region fills between the Middle and Momentum series on the indicator panel,
                // from the bar before the latest crossover up to this bar. It uses the direction
                // brush chosen at that crossover.
                DrawOnPricePanel = false;
                if (bShowEntryExit)
                    Draw.Region(this, "TradeLine1" + nRegionCrossedOverCurrentBar.ToString(), tTimecrossed, Time[0], Middle, Momentum, pRegionBrush, pRegionBrush, nEntryExitRegionOpacity);
                DrawOnPricePanel = true;

            }
		}
        #region Writing Report
        /// <summary>
        /// Writes one CSV line for each stored setup that passes the hour, weekday and calendar
        /// filters, into a statistics folder under the user's Documents. When TradeAnalysis is
        /// empty, only the folder is created.
        /// </summary>
        public void writeReportCSV()
        {
            // The folder is built from the %userprofile% environment variable and created if it is
            // missing.
            string StringFolderLocation = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123STATISTICS");
            bool bWriting = false;

            if (!Directory.Exists(StringFolderLocation))
            {
                Directory.CreateDirectory(StringFolderLocation);
            }

            string StringTextLine = "";
            if (TradeAnalysis.Count > 0)
            {
                // The file name joins the report name, the instrument name and the current bar's
                // year, month, day and minute with no padding and no hour. For example, month 3,
                // day 5 and minute 7 append 357 after the year. An existing file of that name is
                // overwritten.
                StreamWriter outFile = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123STATISTICS\\" + sReportName + " " + Instrument.FullName + " " + Time[0].Year.ToString() + Time[0].Month.ToString() + Time[0].Day.ToString() + Time[0].Minute + ".csv"));
                string sDateJustGoodBroker = "";

                // StringTextLine is still empty here, so the file starts with a blank line.
                outFile.WriteLine(StringTextLine);
                for (int i = 0; i < TradeAnalysis.Count; i++)
                {
                    if (bUseSelectedTime)
                    {

                        // Only whole hours are compared. With an open of 9:30, a record at 9:05
                        // passes, and with a close of 16:00 a record at 16:00 is dropped.
                        if (TradeAnalysis[i].TIME.Hour >= dMarketOpen.Hour)
                        {
                            if (TradeAnalysis[i].TIME.Hour < dMarketClose.Hour)
                            {
                                // Each line has 21 columns: unpadded date, unpadded hour:minute,
                                // the six target tick distances, the limit and stop tick
                                // distances, the eight hit flags, the stop-hit ticks, the MACD
                                // value at entry and LONG or SHORT.
                                sDateJustGoodBroker = TradeAnalysis[i].TIME.Year + "-" + TradeAnalysis[i].TIME.Month + "-" + TradeAnalysis[i].TIME.Day;
                                string sTimejUSTGOODbROKER = TradeAnalysis[i].TIME.Hour + ":" + TradeAnalysis[i].TIME.Minute;
                                StringTextLine = sDateJustGoodBroker + "," + sTimejUSTGOODbROKER + "," + TradeAnalysis[i].ATR1.ToString() + "," + TradeAnalysis[i].ATR2.ToString() + "," + TradeAnalysis[i].ATR3.ToString() + "," + TradeAnalysis[i].ATR4.ToString() + "," + TradeAnalysis[i].ATR5.ToString() + "," + TradeAnalysis[i].ATR6.ToString() + "," + TradeAnalysis[i].ATR7LIMIT1.ToString() + "," + TradeAnalysis[i].ATR8STOP1.ToString() + "," + TradeAnalysis[i].ATRPF1.ToString() + "," + TradeAnalysis[i].ATRPF2.ToString() + "," + TradeAnalysis[i].ATRPF3.ToString() + "," + TradeAnalysis[i].ATRPF4.ToString() + "," + TradeAnalysis[i].ATRPF5.ToString() + "," + TradeAnalysis[i].ATRPF6.ToString() + "," + TradeAnalysis[i].ATRPF7LIMIT1.ToString() + "," + TradeAnalysis[i].ATRPF8STOP1.ToString() + "," + TradeAnalysis[i].STOPHITTICKS.ToString() + "," + TradeAnalysis[i].MOMENTUMVALUE.ToString() + "," + TradeAnalysis[i].VWAPLONGSHORT;
                                // At most one weekday branch can match. Saturday has none, so
                                // Saturday records depend on the calendar filter below.
                                if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Monday && bMonday)
                                {
                                    bWriting = true;
                                }
                                else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Tuesday && bTuesday)
                                {
                                    bWriting = true;
                                }
                                else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Wednesday && bWednesday)
                                {
                                    bWriting = true;
                                }
                                else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Thursday && bThursday)
                                {
                                    bWriting = true;
                                }
                                else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Friday && bFriday)
                                {
                                    bWriting = true;
                                }
                                else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Sunday && bSunday)
                                {
                                    bWriting = true;
                                }
                                // When the calendar is on it overrides the weekday result: a
                                // record inside the inclusive start and end range is written even
                                // on an unchecked day, and one outside it is dropped.
                                if (bUseCalandar)
                                {
                                    if (tStartDate <= TradeAnalysis[i].TIME && tEndDate >= TradeAnalysis[i].TIME)
                                    {
                                        bWriting = true;
                                    }
                                    else
                                    {
                                        bWriting = false;
                                    }

                                }




                    }
                        }
                    }
                    else
                    {
                        // Without the hour filter every record is formatted, and only the weekday
                        // and calendar tests decide.
                        sDateJustGoodBroker = TradeAnalysis[i].TIME.Year + "-" + TradeAnalysis[i].TIME.Month + "-" + TradeAnalysis[i].TIME.Day;
                        string sTimejUSTGOODbROKER = TradeAnalysis[i].TIME.Hour + ":" + TradeAnalysis[i].TIME.Minute;
                        StringTextLine = sDateJustGoodBroker + "," + sTimejUSTGOODbROKER + "," + TradeAnalysis[i].ATR1.ToString() + "," + TradeAnalysis[i].ATR2.ToString() + "," + TradeAnalysis[i].ATR3.ToString() + "," + TradeAnalysis[i].ATR4.ToString() + "," + TradeAnalysis[i].ATR5.ToString() + "," + TradeAnalysis[i].ATR6.ToString() + "," + TradeAnalysis[i].ATR7LIMIT1.ToString() + "," + TradeAnalysis[i].ATR8STOP1.ToString() + "," + TradeAnalysis[i].ATRPF1.ToString() + "," + TradeAnalysis[i].ATRPF2.ToString() + "," + TradeAnalysis[i].ATRPF3.ToString() + "," + TradeAnalysis[i].ATRPF4.ToString() + "," + TradeAnalysis[i].ATRPF5.ToString() + "," + TradeAnalysis[i].ATRPF6.ToString() + "," + TradeAnalysis[i].ATRPF7LIMIT1.ToString() + "," + TradeAnalysis[i].ATRPF8STOP1.ToString() + "," + TradeAnalysis[i].STOPHITTICKS.ToString() + "," + TradeAnalysis[i].MOMENTUMVALUE.ToString() + "," + TradeAnalysis[i].VWAPLONGSHORT;
                        if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Monday && bMonday)
                        {
                            bWriting = true;
                        }
                        else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Tuesday && bTuesday)
                        {
                            bWriting = true;
                        }
                        else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Wednesday && bWednesday)
                        {
                            bWriting = true;
                        }
                        else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Thursday && bThursday)
                        {
                            bWriting = true;
                        }
                        else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Friday && bFriday)
                        {
                            bWriting = true;
                        }
                        else if (TradeAnalysis[i].TIME.DayOfWeek == System.DayOfWeek.Sunday && bSunday)
                        {
                            bWriting = true;
                        }
                        if (bUseCalandar)
                        {
                            if (tStartDate <= TradeAnalysis[i].TIME && tEndDate >= TradeAnalysis[i].TIME)
                            {
                                bWriting = true;
                            }
                            else
                            {
                                bWriting = false;
                            }

                        }

                    }


                    // Records dropped by the hour filter never set bWriting, so their stale
                    // StringTextLine from an earlier record is not written.
                    if(bWriting){


                    outFile.WriteLine(StringTextLine);
                    }
                    // Reset per record so one record's pass does not carry into the next.
                    bWriting = false;
                }
                // Closing the writer flushes the buffered lines to disk.
                outFile.Close();
            }
        }

        /// <summary>
        /// Writes the display settings as one comma-separated line to a file named from sReportName
        /// in a templates folder under the user's Documents, creating the folder if needed.
        /// readParameters reads that line back by position.
        /// </summary>
        public void SaveTemplateParameters()
        {
            string StringFolderLocation = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
            if (!Directory.Exists(StringFolderLocation))
            {
                Directory.CreateDirectory(StringFolderLocation);
            }
            string StringTextLine = "";

            // This path must match the one readParameters builds, or a saved template will not be
            // found.
            StreamWriter outFile = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MomentumPanel.csv"));


            // The field order fixes the indexes readParameters uses: 0-16 general and sound
            // settings, 17-19 target display, 20-54 seven groups of five target fields, 55-58
            // close price, 59-62 suggested limit. Brushes are written with their ToString form for
            // FindColor, dash styles as enum names for FindDashStyleValue, and doubles in the
            // invariant culture. A sound file path containing a comma would add a field and shift
            // every later index.
            StringTextLine = bShowCrossoverLine + "," + eCrossoverLineStyle + "," + nCrossoverLineWidth + "," + eShortBrushColor + "," +
                 eLongBrushColor + "," + eTransparentBrushColor + "," + nBackgroundOpacity + "," + bDisplayNonTradeColor + "," +
                     bDislpayBackground + "," + nEntryExitLineWidth + "," + nMainLineWIdth + "," + nEntryExitRegionOpacity + "," +
                     pEntryExitUpColor + "," + pEntryExitDownColor + "," + bUseSounds + "," + BuySoundFile + "," + SellSoundFile + "," +
                     bDispalyTargets + "," + bDispalyHistoricalTargets + "," + bDisplayPotentialTicks + "," + bUseTarget1 + "," +
                     nTarget1ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget1Color + "," + eTarget1LineStyle + "," + nTarget1LineWidth + "," + bUseTarget2 + "," + nTarget2ATR.ToString(CultureInfo.InvariantCulture) + "," +
                     eTarget2Color + "," + eTarget2LineStyle + "," + nTarget2LineWidth + "," + bUseTarget3 + "," + nTarget3ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget3Color + "," +
                     eTarget3LineStyle + "," + nTarget3LineWidth + "," + bUseTarget4 + "," + nTarget4ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget4Color + "," + eTarget4LineStyle + "," +
                     nTarget4LineWidth + "," + bUseTarget5 + "," + nTarget5ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget5Color + "," + eTarget5LineStyle + "," + nTarget5LineWidth + "," +
                     bUseTarget6 + "," + nTarget6ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget6Color + "," + eTarget6LineStyle + "," + nTarget6LineWidth + "," +
                     bUseTarget7 + "," + nTarget7ATR.ToString(CultureInfo.InvariantCulture) + "," + eTarget7Color + "," + eTarget7LineStyle + "," + nTarget7LineWidth + "," +
                     bUseClose + "," + eClosePriceColor + "," + eClosePriceLineStyle + "," + nClosePriceLineWidth + "," + bUseSuggestedLimitOrder + "," +
                     eSuggestedLimitOrderColor + "," + eSuggestedLimitOrderLineStyle + "," + nSuggestedLimitOrderLineWidth
                     ;

            outFile.WriteLine(StringTextLine);
            outFile.Close();










        }
        /// <summary>
        /// Loads the template written by SaveTemplateParameters. It returns false and changes
        /// nothing when the file is absent, and true after assigning all 63 fields. The crossover
        /// colours, NumStdDev, Period and the report filters are not part of the template and keep
        /// their current values.
        /// </summary>
        public bool readParameters()
        {
            char[] delimiters = new char[] { ',' };
            string FileNameLocation = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MomentumPanel.csv");
            if (File.Exists(FileNameLocation))
            {


                StreamReader inFile = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MomentumPanel.csv"));
                string sStringRead;
                string[] aFields;



                // Only the first line is read, matching the single line SaveTemplateParameters
                // writes.
                sStringRead = inFile.ReadLine();

                // RemoveEmptyEntries drops empty fields, so the indexes below assume all 63 values
                // are non-empty, sound paths included.
                aFields = sStringRead.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);


                // bool.Parse accepts the True and False text that bool concatenation wrote. Any
                // other text throws and stops the load partway.
                bShowCrossoverLine = bool.Parse(aFields[0]);
                // Dash styles and colours go through lookup helpers that fall back to Solid and
                // Green for unrecognised text instead of throwing.
                eCrossoverLineStyle = FindDashStyleValue(aFields[1]);

                nCrossoverLineWidth = int.Parse(aFields[2]);
                eShortBrushColor = FindColor(aFields[3]);
                eLongBrushColor = FindColor(aFields[4]);
                eTransparentBrushColor = FindColor(aFields[5]);
                nBackgroundOpacity = int.Parse(aFields[6]);
                bDisplayNonTradeColor = bool.Parse(aFields[7]);

                bDislpayBackground = bool.Parse(aFields[8]);

                nEntryExitLineWidth = int.Parse(aFields[9]);
                nMainLineWIdth = int.Parse(aFields[10]);
                nEntryExitRegionOpacity = int.Parse(aFields[11]);
                pEntryExitUpColor = FindColor(aFields[12]);
                pEntryExitDownColor = FindColor(aFields[13]);// Sound
                bUseSounds = bool.Parse(aFields[14]);
                // Sound paths are taken exactly as written, with no check that the files exist.
                BuySoundFile = aFields[15];
                SellSoundFile = aFields[16];// Target





                bDispalyTargets = bool.Parse(aFields[17]);
                bDispalyHistoricalTargets = bool.Parse(aFields[18]);
                bDisplayPotentialTicks = bool.Parse(aFields[19]);//Target 1
                bUseTarget1 = bool.Parse(aFields[20]);
                // Doubles are written and parsed with the invariant culture, so the decimal
                // separator never clashes with the comma delimiter.
                nTarget1ATR = double.Parse(aFields[21], CultureInfo.InvariantCulture);
                eTarget1Color = FindColor(aFields[22]);
                eTarget1LineStyle = FindDashStyleValue(aFields[23]);
                nTarget1LineWidth = int.Parse(aFields[24]);// Target 2
                bUseTarget2 = bool.Parse(aFields[25]);
                nTarget2ATR = double.Parse(aFields[26], CultureInfo.InvariantCulture);
                eTarget2Color = FindColor(aFields[27]);
                eTarget2LineStyle = FindDashStyleValue(aFields[28]);
                nTarget2LineWidth = int.Parse(aFields[29]);// Target 3

                bUseTarget3 = bool.Parse(aFields[30]);
                nTarget3ATR = double.Parse(aFields[31], CultureInfo.InvariantCulture);
                eTarget3Color = FindColor(aFields[32]);
                eTarget3LineStyle = FindDashStyleValue(aFields[33]);
                nTarget3LineWidth = int.Parse(aFields[34]);// Target 4
                bUseTarget4 = bool.Parse(aFields[35]);
                nTarget4ATR = double.Parse(aFields[36], CultureInfo.InvariantCulture);
                eTarget4Color = FindColor(aFields[37]);
                eTarget4LineStyle = FindDashStyleValue(aFields[38]);
                nTarget4LineWidth = int.Parse(aFields[39]);// Target 5
                bUseTarget5 = bool.Parse(aFields[40]);
                nTarget5ATR = double.Parse(aFields[41], CultureInfo.InvariantCulture);
                eTarget5Color = FindColor(aFields[42]);
                eTarget5LineStyle = FindDashStyleValue(aFields[43]);
                nTarget5LineWidth = int.Parse(aFields[44]);// Target 6

                bUseTarget6 = bool.Parse(aFields[45]);
                nTarget6ATR = double.Parse(aFields[46], CultureInfo.InvariantCulture);
                eTarget6Color = FindColor(aFields[47]);
                eTarget6LineStyle = FindDashStyleValue(aFields[48]);
                nTarget6LineWidth = int.Parse(aFields[49]);// Target 7 / Stop

                bUseTarget7 = bool.Parse(aFields[50]);
                nTarget7ATR = double.Parse(aFields[51], CultureInfo.InvariantCulture);
                eTarget7Color = FindColor(aFields[52]);
                eTarget7LineStyle = FindDashStyleValue(aFields[53]);
                nTarget7LineWidth = int.Parse(aFields[54]);//Close

                bUseClose = bool.Parse(aFields[55]);
                eClosePriceColor = FindColor(aFields[56]);
                eClosePriceLineStyle = FindDashStyleValue(aFields[57]);
                nClosePriceLineWidth = int.Parse(aFields[58]);// Suggested

                bUseSuggestedLimitOrder = bool.Parse(aFields[59]);
                eSuggestedLimitOrderColor = FindColor(aFields[60]);
                eSuggestedLimitOrderLineStyle = FindDashStyleValue(aFields[61]);
                nSuggestedLimitOrderLineWidth = int.Parse(aFields[62]);
                // The reader is closed only on the success path; a parse exception above leaves it
                // to be collected.
                inFile.Close();

                return true;
            }
            return false;
        }
        /// <summary>
        /// Compares the exact, case-sensitive enum name against five styles. Unmatched text,
        /// including an empty string, leaves the Solid default. The checks are independent ifs, but
        /// at most one can match.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {

            DashStyleHelper eTempDashStyleHelper = DashStyleHelper.Solid;
            if (sEnumType == "Solid")
            {
                eTempDashStyleHelper = DashStyleHelper.Solid;
            }
            if (sEnumType == "Dash")
            {
                eTempDashStyleHelper = DashStyleHelper.Dash;
            }

            if (sEnumType == "DashDotDot")
            {
                eTempDashStyleHelper = DashStyleHelper.DashDotDot;
            }
            if (sEnumType == "Dot")
            {
                eTempDashStyleHelper = DashStyleHelper.Dot;
            }
            if (sEnumType == "DashDot")
            {
                eTempDashStyleHelper = DashStyleHelper.DashDot;
            }

            return eTempDashStyleHelper;

        }
        /// <summary>
        /// Same lookup pattern for PlotStyle, returning Line for any name not listed.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {

            PlotStyle ePlotPlotStyle = PlotStyle.Line;
            if (sEnumType == "Line")
            {
                ePlotPlotStyle = PlotStyle.Line;
            }
            if (sEnumType == "Bar")
            {
                ePlotPlotStyle = PlotStyle.Bar;
            }

            if (sEnumType == "Block")
            {
                ePlotPlotStyle = PlotStyle.Block;
            }
            if (sEnumType == "Cross")
            {
                ePlotPlotStyle = PlotStyle.Cross;
            }
            if (sEnumType == "Dot")
            {
                ePlotPlotStyle = PlotStyle.Dot;
            }
            if (sEnumType == "Hash")
            {
                ePlotPlotStyle = PlotStyle.Hash;
            }
            if (sEnumType == "HLine")
            {
                ePlotPlotStyle = PlotStyle.HLine;
            }
            if (sEnumType == "Square")
            {
                ePlotPlotStyle = PlotStyle.Square;
            }
            if (sEnumType == "TriangleDown")
            {
                ePlotPlotStyle = PlotStyle.TriangleDown;
            }

            if (sEnumType == "TriangleLeft")
            {
                ePlotPlotStyle = PlotStyle.TriangleLeft;
            }

            if (sEnumType == "TriangleRight")
            {
                ePlotPlotStyle = PlotStyle.TriangleRight;
            }

            if (sEnumType == "TriangleUp")
            {
                ePlotPlotStyle = PlotStyle.TriangleUp;
            }


            return ePlotPlotStyle;

        }

        /// <summary>
        /// Maps an #AARRGGBB string, as written by Brush.ToString, to the matching stock brush in
        /// Brushes. Unknown strings, including any custom colour, return Green. The ifs are not
        /// chained, so a string listed twice returns the later entry: #FF00FFFF gives Cyan rather
        /// than Aqua, and #FFFF00FF gives Magenta rather than Fuchsia.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush sTempColor = Brushes.Green;

            if (sColor == "#FFF0F8FF")
            {
                sTempColor = Brushes.AliceBlue;
            }
            if (sColor == "#FFFAEBD7")
            {
                sTempColor = Brushes.AntiqueWhite;
            }
            if (sColor == "#FF00FFFF")
            {
                sTempColor = Brushes.Aqua;
            }
            if (sColor == "#FF7FFFD4")
            {
                sTempColor = Brushes.Aquamarine;
            }
            if (sColor == "#FFF0FFFF")
            {
                sTempColor = Brushes.Azure;
            }
            if (sColor == "#FFF5F5DC")
            {
                sTempColor = Brushes.Beige;
            }
            if (sColor == "#FFFFE4C4")
            {
                sTempColor = Brushes.Bisque;
            }
            if (sColor == "#FF000000")
            {
                sTempColor = Brushes.Black;
            }
            if (sColor == "#FFFFEBCD")
            {
                sTempColor = Brushes.BlanchedAlmond;
            }
            if (sColor == "#FF0000FF")
            {
                sTempColor = Brushes.Blue;
            }
            if (sColor == "#FF8A2BE2")
            {
                sTempColor = Brushes.BlueViolet;
            }
            if (sColor == "#FFA52A2A")
            {
                sTempColor = Brushes.Brown;
            }
            if (sColor == "#FFDEB887")
            {
                sTempColor = Brushes.BurlyWood;
            }
            if (sColor == "#FF5F9EA0")
            {
                sTempColor = Brushes.CadetBlue;
            }
            if (sColor == "#FF7FFF00")
            {
                sTempColor = Brushes.Chartreuse;
            }
            if (sColor == "#FFD2691E")
            {
                sTempColor = Brushes.Chocolate;
            }
            if (sColor == "#FFFF7F50")
            {
                sTempColor = Brushes.Coral;
            }
            if (sColor == "#FF6495ED")
            {
                sTempColor = Brushes.CornflowerBlue;
            }
            if (sColor == "#FFFFF8DC")
            {
                sTempColor = Brushes.Cornsilk;
            }
            if (sColor == "#FFDC143C")
            {
                sTempColor = Brushes.Crimson;
            }
            if (sColor == "#FF00FFFF")
            {
                sTempColor = Brushes.Cyan;
            }
            if (sColor == "#FF00008B")
            {
                sTempColor = Brushes.DarkBlue;
            }
            if (sColor == "#FF008B8B")
            {
                sTempColor = Brushes.DarkCyan;
            }
            if (sColor == "#FFB8860B")
            {
                sTempColor = Brushes.DarkGoldenrod;
            }
            if (sColor == "#FFA9A9A9")
            {
                sTempColor = Brushes.DarkGray;
            }
            if (sColor == "#FF006400")
            {
                sTempColor = Brushes.DarkGreen;
            }
            if (sColor == "#FFBDB76B")
            {
                sTempColor = Brushes.DarkKhaki;
            }
            if (sColor == "#FF8B008B")
            {
                sTempColor = Brushes.DarkMagenta;
            }
            if (sColor == "#FF556B2F")
            {
                sTempColor = Brushes.DarkOliveGreen;
            }
            if (sColor == "#FFFF8C00")
            {
                sTempColor = Brushes.DarkOrange;
            }
            if (sColor == "#FF9932CC")
            {
                sTempColor = Brushes.DarkOrchid;
            }
            if (sColor == "#FF8B0000")
            {
                sTempColor = Brushes.DarkRed;
            }
            if (sColor == "#FFE9967A")
            {
                sTempColor = Brushes.DarkSalmon;
            }
            if (sColor == "#FF8FBC8F")
            {
                sTempColor = Brushes.DarkSeaGreen;
            }
            if (sColor == "#FF483D8B")
            {
                sTempColor = Brushes.DarkSlateBlue;
            }
            if (sColor == "#FF2F4F4F")
            {
                sTempColor = Brushes.DarkSlateGray;
            }
            if (sColor == "#FF00CED1")
            {
                sTempColor = Brushes.DarkTurquoise;
            }
            if (sColor == "#FF9400D3")
            {
                sTempColor = Brushes.DarkViolet;
            }
            if (sColor == "#FFFF1493")
            {
                sTempColor = Brushes.DeepPink;
            }
            if (sColor == "#FF00BFFF")
            {
                sTempColor = Brushes.DeepSkyBlue;
            }
            if (sColor == "#FF696969")
            {
                sTempColor = Brushes.DimGray;
            }
            if (sColor == "#FF1E90FF")
            {
                sTempColor = Brushes.DodgerBlue;
            }
            if (sColor == "#FFB22222")
            {
                sTempColor = Brushes.Firebrick;
            }
            if (sColor == "#FFFFFAF0")
            {
                sTempColor = Brushes.FloralWhite;
            }
            if (sColor == "#FF228B22")
            {
                sTempColor = Brushes.ForestGreen;
            }
            if (sColor == "#FFFF00FF")
            {
                sTempColor = Brushes.Fuchsia;
            }
            if (sColor == "#FFDCDCDC")
            {
                sTempColor = Brushes.Gainsboro;
            }
            if (sColor == "#FFF8F8FF")
            {
                sTempColor = Brushes.GhostWhite;
            }
            if (sColor == "#FFFFD700")
            {
                sTempColor = Brushes.Gold;
            }
            if (sColor == "#FFDAA520")
            {
                sTempColor = Brushes.Goldenrod;
            }
            if (sColor == "#FF808080")
            {
                sTempColor = Brushes.Gray;
            }
            if (sColor == "#FF008000")
            {
                sTempColor = Brushes.Green;
            }
            if (sColor == "#FFADFF2F")
            {
                sTempColor = Brushes.GreenYellow;
            }
            if (sColor == "#FFF0FFF0")
            {
                sTempColor = Brushes.Honeydew;
            }
            if (sColor == "#FFFF69B4")
            {
                sTempColor = Brushes.HotPink;
            }
            if (sColor == "#FFCD5C5C")
            {
                sTempColor = Brushes.IndianRed;
            }
            if (sColor == "#FF4B0082")
            {
                sTempColor = Brushes.Indigo;
            }
            if (sColor == "#FFFFFFF0")
            {
                sTempColor = Brushes.Ivory;
            }
            if (sColor == "#FFF0E68C")
            {
                sTempColor = Brushes.Khaki;
            }
            if (sColor == "#FFE6E6FA")
            {
                sTempColor = Brushes.Lavender;
            }
            if (sColor == "#FFFFF0F5")
            {
                sTempColor = Brushes.LavenderBlush;
            }
            if (sColor == "#FF7CFC00")
            {
                sTempColor = Brushes.LawnGreen;
            }
            if (sColor == "#FFFFFACD")
            {
                sTempColor = Brushes.LemonChiffon;
            }
            if (sColor == "#FFADD8E6")
            {
                sTempColor = Brushes.LightBlue;
            }
            if (sColor == "#FFF08080")
            {
                sTempColor = Brushes.LightCoral;
            }
            if (sColor == "#FFE0FFFF")
            {
                sTempColor = Brushes.LightCyan;
            }
            if (sColor == "#FFFAFAD2")
            {
                sTempColor = Brushes.LightGoldenrodYellow;
            }
            if (sColor == "#FFD3D3D3")
            {
                sTempColor = Brushes.LightGray;
            }
            if (sColor == "#FF90EE90")
            {
                sTempColor = Brushes.LightGreen;
            }
            if (sColor == "#FFFFB6C1")
            {
                sTempColor = Brushes.LightPink;
            }
            if (sColor == "#FFFFA07A")
            {
                sTempColor = Brushes.LightSalmon;
            }
            if (sColor == "#FF20B2AA")
            {
                sTempColor = Brushes.LightSeaGreen;
            }
            if (sColor == "#FF87CEFA")
            {
                sTempColor = Brushes.LightSkyBlue;
            }
            if (sColor == "#FF778899")
            {
                sTempColor = Brushes.LightSlateGray;
            }
            if (sColor == "#FFB0C4DE")
            {
                sTempColor = Brushes.LightSteelBlue;
            }
            if (sColor == "#FFFFFFE0")
            {
                sTempColor = Brushes.LightYellow;
            }
            if (sColor == "#FF00FF00")
            {
                sTempColor = Brushes.Lime;
            }
            if (sColor == "#FF32CD32")
            {
                sTempColor = Brushes.LimeGreen;
            }
            if (sColor == "#FFFAF0E6")
            {
                sTempColor = Brushes.Linen;
            }
            if (sColor == "#FFFF00FF")
            {
                sTempColor = Brushes.Magenta;
            }
            if (sColor == "#FF800000")
            {
                sTempColor = Brushes.Maroon;
            }
            if (sColor == "#FF66CDAA")
            {
                sTempColor = Brushes.MediumAquamarine;
            }
            if (sColor == "#FF0000CD")
            {
                sTempColor = Brushes.MediumBlue;
            }
            if (sColor == "#FFBA55D3")
            {
                sTempColor = Brushes.MediumOrchid;
            }
            if (sColor == "#FF9370DB")
            {
                sTempColor = Brushes.MediumPurple;
            }
            if (sColor == "#FF3CB371")
            {
                sTempColor = Brushes.MediumSeaGreen;
            }
            if (sColor == "#FF7B68EE")
            {
                sTempColor = Brushes.MediumSlateBlue;
            }
            if (sColor == "#FF00FA9A")
            {
                sTempColor = Brushes.MediumSpringGreen;
            }
            if (sColor == "#FF48D1CC")
            {
                sTempColor = Brushes.MediumTurquoise;
            }
            if (sColor == "#FFC71585")
            {
                sTempColor = Brushes.MediumVioletRed;
            }
            if (sColor == "#FF191970")
            {
                sTempColor = Brushes.MidnightBlue;
            }
            if (sColor == "#FFF5FFFA")
            {
                sTempColor = Brushes.MintCream;
            }
            if (sColor == "#FFFFE4E1")
            {
                sTempColor = Brushes.MistyRose;
            }
            if (sColor == "#FFFFE4B5")
            {
                sTempColor = Brushes.Moccasin;
            }
            if (sColor == "#FFFFDEAD")
            {
                sTempColor = Brushes.NavajoWhite;
            }
            if (sColor == "#FF000080")
            {
                sTempColor = Brushes.Navy;
            }
            if (sColor == "#FFFDF5E6")
            {
                sTempColor = Brushes.OldLace;
            }
            if (sColor == "#FF808000")
            {
                sTempColor = Brushes.Olive;
            }
            if (sColor == "#FF6B8E23")
            {
                sTempColor = Brushes.OliveDrab;
            }
            if (sColor == "#FFFFA500")
            {
                sTempColor = Brushes.Orange;
            }
            if (sColor == "#FFFF4500")
            {
                sTempColor = Brushes.OrangeRed;
            }
            if (sColor == "#FFDA70D6")
            {
                sTempColor = Brushes.Orchid;
            }
            if (sColor == "#FFEEE8AA")
            {
                sTempColor = Brushes.PaleGoldenrod;
            }
            if (sColor == "#FF98FB98")
            {
                sTempColor = Brushes.PaleGreen;
            }
            if (sColor == "#FFAFEEEE")
            {
                sTempColor = Brushes.PaleTurquoise;
            }
            if (sColor == "#FFDB7093")
            {
                sTempColor = Brushes.PaleVioletRed;
            }
            if (sColor == "#FFFFEFD5")
            {
                sTempColor = Brushes.PapayaWhip;
            }
            if (sColor == "#FFFFDAB9")
            {
                sTempColor = Brushes.PeachPuff;
            }
            if (sColor == "#FFCD853F")
            {
                sTempColor = Brushes.Peru;
            }
            if (sColor == "#FFFFC0CB")
            {
                sTempColor = Brushes.Pink;
            }
            if (sColor == "#FFDDA0DD")
            {
                sTempColor = Brushes.Plum;
            }
            if (sColor == "#FFB0E0E6")
            {
                sTempColor = Brushes.PowderBlue;
            }
            if (sColor == "#FF800080")
            {
                sTempColor = Brushes.Purple;
            }
            if (sColor == "#FFFF0000")
            {
                sTempColor = Brushes.Red;
            }
            if (sColor == "#FFBC8F8F")
            {
                sTempColor = Brushes.RosyBrown;
            }
            if (sColor == "#FF4169E1")
            {
                sTempColor = Brushes.RoyalBlue;
            }
            if (sColor == "#FF8B4513")
            {
                sTempColor = Brushes.SaddleBrown;
            }
            if (sColor == "#FFFA8072")
            {
                sTempColor = Brushes.Salmon;
            }
            if (sColor == "#FFF4A460")
            {
                sTempColor = Brushes.SandyBrown;
            }
            if (sColor == "#FF2E8B57")
            {
                sTempColor = Brushes.SeaGreen;
            }
            if (sColor == "#FFFFF5EE")
            {
                sTempColor = Brushes.SeaShell;
            }
            if (sColor == "#FFA0522D")
            {
                sTempColor = Brushes.Sienna;
            }
            if (sColor == "#FFC0C0C0")
            {
                sTempColor = Brushes.Silver;
            }
            if (sColor == "#FF87CEEB")
            {
                sTempColor = Brushes.SkyBlue;
            }
            if (sColor == "#FF6A5ACD")
            {
                sTempColor = Brushes.SlateBlue;
            }
            if (sColor == "#FF708090")
            {
                sTempColor = Brushes.SlateGray;
            }
            if (sColor == "#FFFFFAFA")
            {
                sTempColor = Brushes.Snow;
            }
            if (sColor == "#FF00FF7F")
            {
                sTempColor = Brushes.SpringGreen;
            }
            if (sColor == "#FF4682B4")
            {
                sTempColor = Brushes.SteelBlue;
            }
            if (sColor == "#FFD2B48C")
            {
                sTempColor = Brushes.Tan;
            }
            if (sColor == "#FF008080")
            {
                sTempColor = Brushes.Teal;
            }
            if (sColor == "#FFD8BFD8")
            {
                sTempColor = Brushes.Thistle;
            }
            if (sColor == "#FFFF6347")
            {
                sTempColor = Brushes.Tomato;
            }
            if (sColor == "#00FFFFFF")
            {
                sTempColor = Brushes.Transparent;
            }
            if (sColor == "#FF40E0D0")
            {
                sTempColor = Brushes.Turquoise;
            }
            if (sColor == "#FFEE82EE")
            {
                sTempColor = Brushes.Violet;
            }
            if (sColor == "#FFF5DEB3")
            {
                sTempColor = Brushes.Wheat;
            }
            if (sColor == "#FFFFFFFF")
            {
                sTempColor = Brushes.White;
            }
            if (sColor == "#FFF5F5F5")
            {
                sTempColor = Brushes.WhiteSmoke;
            }
            if (sColor == "#FFFFFF00")
            {
                sTempColor = Brushes.Yellow;
            }
            if (sColor == "#FF9ACD32")
            {
                sTempColor = Brushes.YellowGreen;
            }
            // The result is a stock frozen brush, which OnBarUpdate clones before changing its
            // opacity.
            return sTempColor;
        }

        #endregion
        /// <summary>
        /// Finished setups in crossover order. An entry is added only when a later crossover
        /// replaces ATRDATA, and no code in the class removes entries, so the list grows for the
        /// life of the instance.
        /// </summary>
        private List <MomentumPanel> TradeAnalysis = new List<MomentumPanel>();
        /// <summary>
        /// One record per crossover setup, holding the tick distances fixed at entry and the hits
        /// recorded while it was open. Its fields are written as one CSV row by writeReportCSV.
        /// </summary>
        public class MomentumPanel
		{
			public DateTime TIME;
			/// <summary>
			/// Distances from the entry close in ticks, truncated toward zero: ATR1 to ATR6 for the
			/// targets, ATR7LIMIT1 for the suggested limit and ATR8STOP1 for the stop.
			/// </summary>
			public int ATR1;
			public int ATR2;
			public int ATR3;
			public int ATR4;
			public int ATR5;
			public int ATR6;
			public int ATR7LIMIT1;
			public int ATR8STOP1;
			/// <summary>
			/// Hit flags: 0 until the matching level is reached, then 1.
			/// </summary>
			public int ATRPF1;
			public int ATRPF2;
			public int ATRPF3;
			public int ATRPF4;
			public int ATRPF5;
			public int ATRPF6;
			public int ATRPF7LIMIT1;
			public int ATRPF8STOP1;
			/// <summary>
			/// Holds the direction text "LONG" or "SHORT" passed at the crossover.
			/// </summary>
			public string VWAPLONGSHORT;
			/// <summary>
			/// The MACD value on the crossover bar.
			/// </summary>
			public double MOMENTUMVALUE;
			/// <summary>
			/// 0 unless the stop level was reached, then the target-1 tick distance computed on
			/// that bar.
			/// </summary>
			public int STOPHITTICKS;
			/// <summary>
			/// The parameters map one to one onto the fields in declaration order. Both call sites
			/// pass 0 for every hit flag and for the stop ticks.
			/// </summary>
			public MomentumPanel(DateTime tTime, int nATR1, int nATR2, int nATR3, int nATR4, int nATR5, int nATR6, int nATR7LIMIT1, int nATR8STOP1, int nATRPF1, int nATRPF2, int nATRPF3, int nATRPF4, int nATRPF5, int nATRPF6, int nATRPF7LIMIT1, int nATRPF8STOP1, string sVWAPLONGSHORT, double dMomentumValue, int nStopHitTicks)
			{
				TIME = tTime;
				ATR1 = nATR1;
				ATR2 = nATR2;
				ATR3 = nATR3;
				ATR4 = nATR4;
				ATR5 = nATR5;
				ATR6 = nATR6;
				ATR7LIMIT1 = nATR7LIMIT1;
				ATR8STOP1 = nATR8STOP1;
				ATRPF1 = nATRPF1;
				ATRPF2 = nATRPF2;
				ATRPF3 = nATRPF3;
				ATRPF4 = nATRPF4;
				ATRPF5 = nATRPF5;
				ATRPF6 = nATRPF6;
				ATRPF7LIMIT1 = nATRPF7LIMIT1;
				ATRPF8STOP1 = nATRPF8STOP1;
				VWAPLONGSHORT = sVWAPLONGSHORT;
				MOMENTUMVALUE = dMomentumValue;
				STOPHITTICKS = nStopHitTicks;

			}
		}

		#region Properties
		#region Standard Deviation Channel

		/// <summary>
		/// Multiplier for the band half-width. NinjaScriptProperty makes it one of the four values
		/// in the generated cache key and factory signature.
		/// </summary>
		[Range(0, int.MaxValue), NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "NumStdDev", Order = 0, GroupName = "NinjaScriptParameters")]
		public double NumStdDev
		{ get; set; }

		/// <summary>
		/// Lookback of both the SMA and the StdDev over MACD. The Range attribute keeps it at 1 or
		/// more.
		/// </summary>
		[Range(1, int.MaxValue), NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", Order = 1, GroupName = "NinjaScriptParameters")]
		public int Period
		{ get; set; }

		#region Series<double>
		/// <summary>
		/// Upper, Middle, Lower and Momentum expose Values 0 to 3 in AddPlot order. XmlIgnore and
		/// Browsable(false) keep these series out of saved settings and out of the grid.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Series<double> Upper
		{
			get { return Values[0]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Middle
		{
			get { return Values[1]; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public Series<double> Lower
		{
			get { return Values[2]; }
		}


		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Momentum
		{
			get { return Values[3]; }
		}

		#endregion

		#endregion
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Crossover Line", GroupName="Momentum", Order=0)]
		public bool ShowCrossoverLine
		{
			get{return bShowCrossoverLine;}
			set{bShowCrossoverLine = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Crossover Line Style", GroupName="Momentum", Order=1)]
		public DashStyleHelper	CrossoverLineStyle
		{
			get{return eCrossoverLineStyle;}
			set{eCrossoverLineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Crossover Line Width", GroupName="Momentum", Order=2)]
		public int	CrossoverLineWidth
		{
			get{return nCrossoverLineWidth;}
			// Widths below 1 are raised to 1.
			set{nCrossoverLineWidth = Math.Max(1, value);}
		}
		
		/// <summary>
		/// Hidden from the grid, so this colour keeps its code default unless set elsewhere. The
		/// Brush is excluded from XML, and the string twin below carries it.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Uptrend Crossover Color", GroupName="Momentum", Order=3)]
		public Brush CrossedLineUpColor
		{
			get { return pCrossedLineUpColor; }
			set { pCrossedLineUpColor = value; }
		}
		
		/// <summary>
		/// Brushes cannot go into the saved XML directly, so this string property stores the colour
		/// through Serialize.BrushToString and restores it through Serialize.StringToBrush.
		/// </summary>
		[Browsable(false)]
		public string pCrossedLineUpColorSerialize
		{
			get { return Serialize.BrushToString(pCrossedLineUpColor); }
			set { pCrossedLineUpColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Downtrend Crossover Color", GroupName="Momentum", Order=4)]
		public Brush CrossedLineDownColor
		{
			get { return pCrossedLineDownColor; }
			set { pCrossedLineDownColor = value; }
		}
		
		[Browsable(false)]
		public string pCrossedLineDownColorSerialize
		{
			get { return Serialize.BrushToString(pCrossedLineDownColor); }
			set { pCrossedLineDownColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Long, short and disagreement colours feed the background shading; each has a string twin
		/// for XML persistence.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Short Color", Description="", GroupName="Long/Short Parameters")]
		public Brush ShortBrushColor
		{
			get { return eShortBrushColor; }
			set { eShortBrushColor = value; }
		}
		
		[Browsable(false)]
		public string ShortBrushColorSerialize
		{
			get { return Serialize.BrushToString(eShortBrushColor); }
			set { eShortBrushColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Display(Name="Long Color", Description="", GroupName="Long/Short Parameters")]
		public Brush LongColor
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
		[Display(Name="Reverse Fade Trade Color", Description="", GroupName="Long/Short Parameters")]
		public Brush TransparentBrushColor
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
		/// Only negative values are clamped, to 0; the value is divided by 100 when applied.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name=" Background Opacity (0 - 100)", GroupName="Long/Short Parameters", Order=2)]
		public int BackgroundOpacity
		{
			get{return nBackgroundOpacity;}
			set{nBackgroundOpacity = Math.Max(0, value);}
		}
		
		/// <summary>
		/// Also a NinjaScriptProperty, so it is part of the generated factory signature and the
		/// cache key.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Reverse Trend Fading Color", GroupName="Long/Short Parameters", Order=0)]
		public bool DisplayNonTradeColor
		{
			get{return bDisplayNonTradeColor;}
			set{bDisplayNonTradeColor = value;}
		}
		
		/// <summary>
		/// Part of the cache key as well. When false, no background shading is done at all.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Background Color", GroupName="Long/Short Parameters", Order=1)]
		public bool DislpayBackground
		{
			get{return bDislpayBackground;}
			set{bDislpayBackground = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry Exit Line Width", GroupName="Entry/Exit", Order=4)]
		public int EntryExitLineWidth
		{
			get{return nEntryExitLineWidth;}
			// Widths may be 0 here, unlike the target line widths, which are kept at 1 or more.
			set{nEntryExitLineWidth = Math.Max(0, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Main Line Width", GroupName="Entry/Exit", Order=4)]
		public int MainLineWIdth
		{
			get{return nMainLineWIdth;}
			set{nMainLineWIdth = Math.Max(0, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Opacity (0-100)", GroupName="Entry/Exit", Order=3)]
		public int EntryExitRegionOpacity
		{
			get{return nEntryExitRegionOpacity;}
			// Kept at 1 or more before it reaches Draw.Region.
			set{nEntryExitRegionOpacity = Math.Max(1, value);}
		}
		
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Up Color ", GroupName="Entry/Exit", Order=2)]
		public Brush EntryExitUpColor
		{
			get { return pEntryExitUpColor; }
			set { pEntryExitUpColor = value; }
		}
		
		[Browsable(false)]
		public string pEntryExitUpColorSerialize
		{
			get { return Serialize.BrushToString(pEntryExitUpColor); }
			set { pEntryExitUpColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Down Color ", GroupName="Entry/Exit", Order=3)]
		public Brush EntryExitDownColor
		{
			get { return pEntryExitDownColor; }
			set { pEntryExitDownColor = value; }
		}
		
		[Browsable(false)]
		public string pEntryExitDownColorSerialize
		{
			get { return Serialize.BrushToString(pEntryExitDownColor); }
			set { pEntryExitDownColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Hidden from the grid, so it stays at its default of true unless set elsewhere.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Entry/Exit Line", GroupName="Entry/Exit", Order=1)]
		[Browsable(false)]
		public bool ShowEntryExit
		{
			get{return bShowEntryExit;}
			set{bShowEntryExit = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Sounds", GroupName="Sounds", Order=1)]
		public bool UseSounds
		{
			get{return bUseSounds;}
			set{bUseSounds = value;}
		}
		
		/// <summary>
		/// File picker limited to .wav files. This sound plays at each long crossover while
		/// UseSounds is on; SetDefaults supplies the default path.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="Momentum Transition Buy Sound", GroupName="Sounds", Order=4)]
		public String BuySoundFile
		{ get; set; }
		
		/// <summary>
		/// Played at each short crossover while UseSounds is on.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(GroupName="Sounds", Name="Momentum Transition  Sell Sound", Order=4)]
		public String SellSoundFile
		{ get; set; }
		
		/// <summary>
		/// Order -1 places this first in the Target group. When it is off, no level lines are
		/// drawn, but hits are still tracked.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Display  Targets", GroupName="Target", Order=-1)]
		public bool DispalyTargets
		{
			get{return bDispalyTargets;}
			set{bDispalyTargets = value;}
		}
		
		/// <summary>
		/// When off, each new setup reuses tag suffix 1, so only the latest setup's lines and
		/// labels remain.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target", Name="Display Historical Targets", Order=0)]
		public bool DispalyHistoricalTargets
		{
			get{return bDispalyHistoricalTargets;}
			set{bDispalyHistoricalTargets = value;}
		}
		
		/// <summary>
		/// Controls the tick-count labels drawn once at each crossover.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Potential Ticks", GroupName="Target", Order=2)]
		public bool DisplayPotentialTicks
		{
			get{return bDisplayPotentialTicks;}
			set{bDisplayPotentialTicks = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 1", Name="Use Target 1", Order=0)]
		public bool UseTarget1
		{
			get{return bUseTarget1;}
			set{bUseTarget1 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Risk Reward Target 1", GroupName="Target 1", Order=1)]
		public double Target1ATR
		{
			// The multiple is kept at 0 or more; a 0 multiple puts the level at the entry close.
			get{return nTarget1ATR;}
			set{nTarget1ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 1 Color", Description="", Order=2, GroupName="Target 1")]
		public Brush Target1Color
		{
			get { return eTarget1Color; }
			set { eTarget1Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget1ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget1Color); }
			set { eTarget1Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 1", Name="Target 1 Line Style", Order=3)]
		public DashStyleHelper	Target1LineStyle
		{
			get{return eTarget1LineStyle;}
			set{eTarget1LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 1 Line Width", GroupName="Target 1", Order=4)]
		public int Target1LineWidth
		{
			get{return nTarget1LineWidth;}
			set{nTarget1LineWidth = Math.Max(1, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 2", Name="Use Target 2", Order=0)]
		public bool UseTarget2
		{
			get{return bUseTarget2;}
			set{bUseTarget2 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Risk Reward Target 2", GroupName="Target 2", Order=1)]
		public double Target2ATR
		{
			get{return nTarget2ATR;}
			set{nTarget2ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 2 Color", Description="", Order=2, GroupName="Target 2")]
		public Brush Target2Color
		{
			get { return eTarget2Color; }
			set { eTarget2Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget2ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget2Color); }
			set { eTarget2Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 2 Line Style", GroupName="Target 2", Order=3)]
		public DashStyleHelper Target2LineStyle
		{
			get{return eTarget2LineStyle;}
			set{eTarget2LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 2", Name="Target 2 Line Width", Order=4)]
		public int Target2LineWidth
		{
			get{return nTarget2LineWidth;}
			set{nTarget2LineWidth = Math.Max(1, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 3", Name="Use Target 3", Order=0)]
		public bool UseTarget3
		{
			get{return bUseTarget3;}
			set{bUseTarget3 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Risk Reward Target 3", GroupName="Target 3", Order=1)]
		public double Target3ATR
		{
			get{return nTarget3ATR;}
			set{nTarget3ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 3 Color", Description="", Order=2, GroupName="Target 3")]
		public Brush Target3Color
		{
			get { return eTarget3Color; }
			set { eTarget3Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget3ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget3Color); }
			set { eTarget3Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 3", Name="Target 3 Line Style", Order=3)]
		public DashStyleHelper Target3LineStyle
		{
			get{return eTarget3LineStyle;}
			set{eTarget3LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 3 Line Width", GroupName="Target 3", Order=4)]
		public int Target3LineWidth
		{
			get{return nTarget3LineWidth;}
			set{nTarget3LineWidth = Math.Max(1, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Target 4", GroupName="Target 4", Order=0)]
		public bool UseTarget4
		{
			get{return bUseTarget4;}
			set{bUseTarget4 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Risk Reward Target 4", GroupName="Target 4", Order=1)]
		public double Target4ATR
		{
			get{return nTarget4ATR;}
			set{nTarget4ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 4 Color", Description="", Order=2, GroupName="Target 4")]
		public Brush Target4Color
		{
			get { return eTarget4Color; }
			set { eTarget4Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget4ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget4Color); }
			set { eTarget4Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 4", Name="Target 4 Line Style", Order=3)]
		public DashStyleHelper Target4LineStyle
		{
			get{return eTarget4LineStyle;}
			set{eTarget4LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 4 Line Width", GroupName="Target 4", Order=4)]
		public int Target4LineWidth
		{
			get{return nTarget4LineWidth;}
			set{nTarget4LineWidth = Math.Max(1, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 5", Name="Use Target 5", Order=0)]
		public bool UseTarget5
		{
			get{return bUseTarget5;}
			set{bUseTarget5 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 5", Name="Risk Reward Target 5", Order=1)]
		public double Target5ATR
		{
			get{return nTarget5ATR;}
			set{nTarget5ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 5 Color", Description="", Order=2, GroupName="Target 5")]
		public Brush Target5Color
		{
			get { return eTarget5Color; }
			set { eTarget5Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget5ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget5Color); }
			set { eTarget5Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 5 Line Style", GroupName="Target 5", Order=3)]
		public DashStyleHelper Target5LineStyle
		{
			get{return eTarget5LineStyle;}
			set{eTarget5LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 5 Line Width", GroupName="Target 5", Order=4)]
		public int Target5LineWidth
		{
			get{return nTarget5LineWidth;}
			set{nTarget5LineWidth = Math.Max(1, value);}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Target 6", GroupName="Target 6", Order=0)]
		public bool UseTarget6
		{
			get{return bUseTarget6;}
			set{bUseTarget6 = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 6", Name="Risk Reward Target 6", Order=1)]
		public double Target6ATR
		{
			get{return nTarget6ATR;}
			set{nTarget6ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Target 6 Color", Description="", Order=2, GroupName="Target 6")]
		public Brush Target6Color
		{
			get { return eTarget6Color; }
			set { eTarget6Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget6ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget6Color); }
			set { eTarget6Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Target 6 Line Style", GroupName="Target 6", Order=3)]
		public DashStyleHelper Target6LineStyle
		{
			get{return eTarget6LineStyle;}
			set{eTarget6LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Target 6", Name="Target 6 Line Width", Order=4)]
		public int Target6LineWidth
		{
			get{return nTarget6LineWidth;}
			set{nTarget6LineWidth = Math.Max(1, value);}
		}
		
		/// <summary>
		/// Gates both the stop line at dATR8 and its A8 label.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Stop Target", GroupName="Stop Target", Order=0)]
		public bool UseTarget7
		{
			get{return bUseTarget7;}
			set{bUseTarget7 = value;}
		}
		
		/// <summary>
		/// Sets the suggested limit distance dATR7, not the stop, which uses the Target 2 multiple.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Risk Reward Stop Target Limit Order", GroupName="Stop Target", Order=1)]
		public double Target7ATR
		{
			get{return nTarget7ATR;}
			set{nTarget7ATR = Math.Max(0, value);}
		}
		
		[XmlIgnore]
		[Display(Name="Stop Target Color", Description="", Order=2, GroupName="Stop Target")]
		public Brush Target7Color
		{
			get { return eTarget7Color; }
			set { eTarget7Color = value; }
		}
		
		[Browsable(false)]
		public string eTarget7ColorSerialize
		{
			get { return Serialize.BrushToString(eTarget7Color); }
			set { eTarget7Color = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Stop Target Line Style", GroupName="Stop Target", Order=3)]
		public DashStyleHelper Target7LineStyle
		{
			get{return eTarget7LineStyle;}
			set{eTarget7LineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), GroupName="Stop Target", Name="Stop Target Line Width", Order=4)]
		public int Target7LineWidth
		{
			get{return nTarget7LineWidth;}
			set{nTarget7LineWidth = Math.Max(1, value);}
		}
		
		/// <summary>
		/// Gates the horizontal line at the crossover bar's close.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Close Price", GroupName="Close Price", Order=0)]
		public bool UseClose
		{
			get{return bUseClose;}
			set{bUseClose = value;}
		}
		
		[XmlIgnore]
		[Display(Name="Close Price Color", Description="", Order=2, GroupName="Close Price")]
		public Brush ClosePriceColor
		{
			get { return eClosePriceColor; }
			set { eClosePriceColor = value; }
		}
		
		[Browsable(false)]
		public string eClosePriceColorSerialize
		{
			get { return Serialize.BrushToString(eClosePriceColor); }
			set { eClosePriceColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Close Price Line Style", GroupName="Close Price", Order=3)]
		public DashStyleHelper ClosePriceLineStyle
		{
			get{return eClosePriceLineStyle;}
			set{eClosePriceLineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Close Price Line Width", GroupName="Close Price", Order=4)]
		public int ClosePriceLineWidth
		{
			get{return nClosePriceLineWidth;}
			set{nClosePriceLineWidth = Math.Max(1, value);}
		}
		
		/// <summary>
		/// Gates the line and A7 label at dATR7.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Suggested Limit Order", GroupName="Suggested Limit Order", Order=0)]
		public bool UseSuggestedLimitOrder
		{
			get{return bUseSuggestedLimitOrder;}
			set{bUseSuggestedLimitOrder = value;}
		}
		
		[XmlIgnore]
		[Display(Name="Suggested Limit Order Color", Description="", Order=2, GroupName="Suggested Limit Order")]
		public Brush SuggestedLimitOrderColor
		{
			get { return eSuggestedLimitOrderColor; }
			set { eSuggestedLimitOrderColor = value; }
		}
		
		[Browsable(false)]
		public string eSuggestedLimitOrderColorSerialize
		{
			get { return Serialize.BrushToString(eSuggestedLimitOrderColor); }
			set { eSuggestedLimitOrderColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Suggested Limit Order Line Style", GroupName="Suggested Limit Order", Order=3)]
		public DashStyleHelper SuggestedLimitOrderLineStyle
		{
			get{return eSuggestedLimitOrderLineStyle;}
			set{eSuggestedLimitOrderLineStyle = value;}
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Suggested Limit Order Line Width", GroupName="Suggested Limit Order", Order=4)]
		public int SuggestedLimitOrderLineWidth
		{
			get{return nSuggestedLimitOrderLineWidth;}
			set{nSuggestedLimitOrderLineWidth = Math.Max(1, value);}
		}
		
		/// <summary>
		/// Read on the second-to-last bar; turning it on later in the life of an instance does not
		/// trigger a report once that bar has passed.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Write Report", GroupName="Report", Order=1)]
		public bool WriteReport
		{
			get{return bWriteReport;}
			set{bWriteReport = value;}
		}
		
		/// <summary>
		/// Hidden from the grid, yet still part of both the report and the template file names.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Report", Order=1)]
		public string ReportName
		{
			get{return sReportName;}
			set{sReportName = value;}
		}
        #region MyRegion
        /// <summary>
        /// Hidden from the grid with a default of true, so the report hour filter applies unless
        /// set elsewhere.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 0)]
		[Browsable(false)]
		public bool UseSelectedTime
		{
			get{return bUseSelectedTime;}
			set{bUseSelectedTime = value;}
		}

        /// <summary>
        /// Edited as a time of day, but writeReportCSV reads only its Hour.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 1)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketOpen
		{get;set;}

        [Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 2)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketClose
		{ get; set; }


	

        /// <summary>
        /// Hidden from the grid with a default of false. When on, the start and end dates replace
        /// the weekday filter.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Calander", GroupName = "Market Hours", Order = 1)]
		[Browsable(false)]
		public bool UseCalandar
		{
			get{return bUseCalandar;}
			set{bUseCalandar = value;}
		}
        /// <summary>
        /// Compared as a full DateTime and inclusive at both ends, against each record's crossover
        /// time.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Start Date", GroupName = "Market Hours", Order = 4)]
        [Category("Parameters")]
        [Description("Date")]
        [Browsable(false)]
        public DateTime StartDate
        {
            get { return tStartDate; }
            set { tStartDate = value; }
        }
        [Browsable(false)]
        [Category("Parameters")]
        [Description("Date")]
        [Display(ResourceType = typeof(Custom.Resource), Name = "End Date", GroupName = "Market Hours", Order = 5)]
        public DateTime EndDate
        {
            get { return tEndDate; }
            set { tEndDate = value; }
        }
        /// <summary>
        /// The weekday flags are hidden from the grid and all default to true.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Monday", GroupName = "Market Hours", Order = 6)]
		[Browsable(false)]
		public bool Monday
		{
            get{return bMonday;}
			set{bMonday = value;}
		}
        [Display(ResourceType = typeof(Custom.Resource), Name = "Tuesday", GroupName = "Market Hours", Order = 7)]
        [Browsable(false)]
        public bool Tuesday
        {
            get { return bTuesday; }
            set { bTuesday = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Wednesday", GroupName = "Market Hours", Order = 8)]
        [Browsable(false)]
        public bool Wednesday
        {
            get { return bWednesday; }
            set { bWednesday = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Thursday", GroupName = "Market Hours", Order = 9)]
        [Browsable(false)]
        public bool Thursday
        {
            get { return bThursday; }
            set { bThursday = value; }
        }
        [Display(ResourceType = typeof(Custom.Resource), Name = "Friday", GroupName = "Market Hours", Order = 10)]
        [Browsable(false)]
        public bool Friday
        {
            get { return bFriday; }
            set { bFriday = value; }
        }
        /// <summary>
        /// Shares Order 10 with Friday.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Sunday", GroupName = "Market Hours", Order = 10)]
        [Browsable(false)]
        public bool Sunday
        {
            get { return bSunday; }
            set { bSunday = value; }
        }
        #endregion
        /// <summary>
        /// Acted on in State.Configure. The flag stays set, so every Configure rewrites the
        /// template file.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{
			get{return bSaveTemplate;}
			set{bSaveTemplate = value;}
		}
		
		/// <summary>
		/// Also acted on in State.Configure, after any save, replacing the template fields with the
		/// file's values when the file exists.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			get{return bLoadTemplate;}
			set{bLoadTemplate = value;}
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
		/// Instances already created through the factories below, searched before a new one is
		/// made.
		/// </summary>
		private OBVIVAN_MomentumPanel[] cacheOBVIVAN_MomentumPanel;
		/// <summary>
		/// Uses the host indicator's Input as the data series and forwards to the full overload.
		/// </summary>
		public OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			return OBVIVAN_MomentumPanel(Input, numStdDev, period, displayNonTradeColor, dislpayBackground);
		}

		public OBVIVAN_MomentumPanel OBVIVAN_MomentumPanel(ISeries<double> input, double numStdDev, int period, bool displayNonTradeColor, bool dislpayBackground)
		{
			// Linear search on the four NinjaScriptProperty values and the input. Other settings
			// are not compared, so two requests differing only in, for example, target colours get
			// the same cached instance.
			if (cacheOBVIVAN_MomentumPanel != null)
				for (int idx = 0; idx < cacheOBVIVAN_MomentumPanel.Length; idx++)
					if (cacheOBVIVAN_MomentumPanel[idx] != null && cacheOBVIVAN_MomentumPanel[idx].NumStdDev == numStdDev && cacheOBVIVAN_MomentumPanel[idx].Period == period && cacheOBVIVAN_MomentumPanel[idx].DisplayNonTradeColor == displayNonTradeColor && cacheOBVIVAN_MomentumPanel[idx].DislpayBackground == dislpayBackground && cacheOBVIVAN_MomentumPanel[idx].EqualsInput(input))
						return cacheOBVIVAN_MomentumPanel[idx];
			// No match was found: a new instance is made with the four key values set and
			// registered in the cache array by CacheIndicator.
			return CacheIndicator<OBVIVAN_MomentumPanel>(new OBVIVAN_MomentumPanel(){ NumStdDev = numStdDev, Period = period, DisplayNonTradeColor = displayNonTradeColor, DislpayBackground = dislpayBackground }, input, ref cacheOBVIVAN_MomentumPanel);
		}
	}
}

#endregion
