/*
 * Computes a per-session volume-weighted average price. Once a closed bar falls inside today's
 * configured start and end time, it builds a 24-step square-root price grid around that average
 * and draws buy, sell, target and midpoint horizontal lines from it. OnBarUpdate accumulates
 * volume and volume times typical price, stores their ratio in the hidden plot, then calls
 * FibanacciLogic, which refreshes the time window, fills dGannList through CreateList and passes
 * the same average to DrawGannLines. The lines are drawn once per configuration, guarded by
 * bLinesPrinted, which only the Configure state resets. During Configure, line settings can be
 * written to a one-line CSV file and read back, and the Find helpers turn the saved text into
 * brushes and dash styles again.
 */
namespace NinjaTrader.NinjaScript.Indicators
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using System.Windows.Media;
    using NinjaTrader.Gui.Chart;
    using NinjaTrader.NinjaScript.DrawingTools;
    using NinjaTrader.Gui;
    using System.IO;
    using System.Windows.Controls;
    using NinjaTrader.NinjaScript.Indicators;

    /// <summary>
    /// Puts the Template property group first in the property grid, ahead of the line and time
    /// groups.
    /// </summary>
    [NinjaTrader.Gui.CategoryOrderAttribute("Template", 0)]
    public class OBVIVAN_Square9 : Indicator
    {
        /// <summary>
        /// Grid entry just above the average when the lines were drawn; it is the upper edge of the
        /// entry band and feeds the MidPrice line.
        /// </summary>
        private double dBuyPrice;
        /// <summary>
        /// Grid entry just below dBuyPrice; it is the lower edge of the entry band and the price of
        /// the first short target.
        /// </summary>
        private double dSellPrice;
        /// <summary>
        /// CreateList fills this with 24 ascending squares whose roots step by one eighth.
        /// DrawGannLines reads it by index on both sides of the average.
        /// </summary>
        private double[] dGannList = new double[24];
        /// <summary>
        /// Running session sum of bar volume, restarted on the first bar of each session; it is the
        /// divisor of the average.
        /// </summary>
        private double iCumVolume;
        /// <summary>
        /// Running session sum of volume times typical price (high+low+close)/3; it is the dividend
        /// of the average.
        /// </summary>
        private double iCumTypicalVolume;
        /// <summary>
        /// FibanacciLogic tests this before rebuilding the window times; Configure sets it to
        /// false.
        /// </summary>
        private bool bMarketTimesUpdated;
        /// <summary>
        /// Makes the opening-bar lookup in FibanacciLogic run once per session; it is cleared on
        /// the last bar of each session.
        /// </summary>
        private bool bTimeDrawn;
        private bool bInitialTimeSet;
        /// <summary>
        /// Becomes true when the DataLoaded state is reached; FibanacciLogic does no grid work
        /// before that.
        /// </summary>
        private bool dDataLoaded;
        private double dOpenPrice;
        private bool bFirstStartUp = true;
        /// <summary>
        /// Stops DrawGannLines after its first run, so the lines keep the levels from the first
        /// in-window bar until Configure runs again.
        /// </summary>
        private bool bLinesPrinted;

        /// <summary>
        /// Exposes the first plot series, which holds the per-bar average. It is hidden from the
        /// grid and from XML persistence.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> PlotVWAP { get { return Values[0]; } }

        // User defined variables (add any user defined variables below)
        private Brush eShortBrushColor = Brushes.Red;
        /// <summary>
        /// The Brush itself is not XML-serialized. The string property below carries it to and from
        /// saved settings through Serialize, and both properties read and write the same field.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Short Color", Description = "", GroupName = "Long/Short Parameters")]
        public Brush ShortBrushColor { get { return eShortBrushColor; } set { eShortBrushColor = value; } }
        [Browsable(false)]
        public string ShortBrushColorSerialize { get { return Serialize.BrushToString(eShortBrushColor); } set { eShortBrushColor = Serialize.StringToBrush(value); } }

        /// <summary>
        /// Colours the buy-side target lines and their midpoints.
        /// </summary>
        private Brush eLongBrushColor = Brushes.Green;
        [Display(Name = "Long Color", Description = "", GroupName = "Long/Short Parameters")]
        [XmlIgnore]
        public Brush LongColor { get { return eLongBrushColor; } set { eLongBrushColor = value; } }
        [Browsable(false)]
        public string LongColorSerialize { get { return Serialize.BrushToString(eLongBrushColor); } set { eLongBrushColor = Serialize.StringToBrush(value); } }

        /// <summary>
        /// Defaults to Tan and colours the three entry lines BuyAT, SellAT and MidPrice.
        /// </summary>
        private Brush eTransparentBrushColor = Brushes.Tan;
        [XmlIgnore()]
        [Display(Name = "Entry Color", Description = "", GroupName = "Long/Short Parameters")]
        public Brush TransparentBrushColor { get { return eTransparentBrushColor; } set { eTransparentBrushColor = value; } }
        [Browsable(false)]
        public string eTransparentBrushColorSerialize { get { return Serialize.BrushToString(eTransparentBrushColor); } set { eTransparentBrushColor = Serialize.StringToBrush(value); } }

        /// <summary>
        /// The setter clamps the width to at least 1, so zero or a negative value becomes 1.
        /// readParameters writes this field directly, so that clamp is not applied to a loaded
        /// width.
        /// </summary>
        private int nLineWidth = 2;
        [Display(Name = "Line Width", Order = 4, GroupName = "Long/Short Parameters")]
        public int LineWidth { get { return nLineWidth; } set { nLineWidth = Math.Max(1, value); } }

        /// <summary>
        /// Dash style of the entry and target lines; MidLineStyle is used only for the midpoint
        /// lines.
        /// </summary>
        private DashStyleHelper eLineStyle = DashStyleHelper.DashDotDot;
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Long/Short Parameters", Order = 3)]
        public DashStyleHelper LineStyle { get { return eLineStyle; } set { eLineStyle = value; } }

        /// <summary>
        /// Has no initializer, so it holds the enum's default value until the user sets it or a
        /// template loads it.
        /// </summary>
        private DashStyleHelper eMidLineStyle;
        [Display(ResourceType = typeof(Custom.Resource), Name = " Mid Line Style", GroupName = "Long/Short Parameters", Order = 3)]
        public DashStyleHelper MidLineStyle { get { return eMidLineStyle; } set { eMidLineStyle = value; } }

        /// <summary>
        /// Only the time of day is kept, because setMarketOpenCloseTimes rebuilds the value on
        /// today's date.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Start Time", GroupName = "Start Time", Order = 2)]
        [PropertyEditorAttribute("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketOpen { get; set; }

        /// <summary>
        /// Hidden from the property grid, so it keeps its SetDefaults value unless a template load
        /// replaces it.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "End Time", GroupName = "End Time", Order = 3)]
        [PropertyEditorAttribute("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketClose { get; set; }

        /// <summary>
        /// When false, DrawGannLines skips the twelve midpoint lines drawn halfway between
        /// neighbouring grid levels.
        /// </summary>
        private bool bbDrawMidLineOnChart = true;
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Mid lines", GroupName = "Long/Short Parameters", Order = 8)]
        public bool bDrawMidLineOnChart { get { return bbDrawMidLineOnChart; } set { bbDrawMidLineOnChart = value; } }

        /// <summary>
        /// Read only in Configure; when true, the current settings are written to the template
        /// file.
        /// </summary>
        private bool bSaveTemplate;
        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate { get { return bSaveTemplate; } set { bSaveTemplate = value; } }

        /// <summary>
        /// Read in Configure after the save step, so with both flags set the file just written is
        /// read straight back.
        /// </summary>
        private bool bLoadTemplate;
        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate { get { return bLoadTemplate; } set { bLoadTemplate = value; } }

        /// <summary>
        /// Forms the front of the template file name, so different report names keep separate
        /// template files.
        /// </summary>
        private string sReportName = "OBVIVAN_Square9 Report";
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
        public string ReportName { get { return sReportName; } set { sReportName = value; } }
        /// <summary>
        /// Sets defaults and the licence call, saves or loads templates and resets the window and
        /// drawing flags on Configure, and marks data as loaded; other states are not handled.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {


                Description = @"Enter the description for your new custom Indicator here.";
                Name = "OBVIVAN_Square9";
                // OnBarUpdate runs once per closed bar, so both the average and the time window
                // test use completed bars.
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                PaintPriceMarkers = true;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;
                IsSuspendedWhileInactive = true;
                IsAutoScale = false;
                // Values[0] backs PlotVWAP. It holds the average for the data box and for callers
                // of the public series without drawing a visible line.
                AddPlot(Brushes.Transparent, "PlotVWAP"); // Always this color so no updates will be tracked

                // Default window. The date part is replaced with today's date before use, so only
                // hour, minute and second carry over.
                dMarketOpen = new DateTime(2017, 1, 1, 7, 30, 0);
                dMarketClose = new DateTime(2017, 1, 1, 23, 59, 0);
                ArePlotsConfigurable = false;

                string sCompanyName = @"GarsaLio";
                string sVendorName = @"LanteNia";
                string sEmail = @"register@vendor.example";
                string sWebSite = @"https://vendor.example";
                // Passes the four strings above to the platform's vendor licence check.
                VendorLicense(sVendorName, sCompanyName, sWebSite, sEmail);
            }
            else if (State == State.Configure)
            {
                // Clears the display name that SetDefaults assigned.
                Name = "";
                if (bSaveTemplate == true)
                {
                    // Runs before the load step below, so a save and a load in the same
                    // configuration pass round-trip the current values.
                    SaveTemplateParameters();
                }
                if (bLoadTemplate == true)
                {
                    readParameters();
                }

                // These resets make the next processed bar rebuild the window times and allow
                // DrawGannLines to draw afresh after any configuration change.
                bMarketTimesUpdated = false;

                dDataLoaded = false;
                bLinesPrinted = false;
            }
            else if (State == State.DataLoaded)
            {
                // Lets FibanacciLogic start its grid work once bar data is available.
                dDataLoaded = true;
            }
        }

        /// <summary>
        /// Runs per closed bar. It updates the session sums, writes their ratio to PlotVWAP, then
        /// lets FibanacciLogic decide whether to build and draw the grid from that value.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // Restarting both sums on the session's first bar makes the average a per-session
            // value.
            if (Bars.IsFirstBarOfSession)
            {
                iCumVolume = VOL()[0];
                iCumTypicalVolume = VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
            }
            else
            {
                iCumVolume = iCumVolume + VOL()[0];
                iCumTypicalVolume = iCumTypicalVolume + VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
            }
            // Example: bars with volume 100 at typical price 10 and volume 300 at typical price 12
            // give (1000 + 3600) / 400 = 11.5. If the total volume is zero, double division gives
            // NaN or infinity rather than throwing.
            PlotVWAP[0] = iCumTypicalVolume / iCumVolume;
            FibanacciLogic();
            // Cleared after the first processed bar.
            if (bFirstStartUp == true)
                bFirstStartUp = false;
        }

        /// <summary>
        /// Keeps the session window current and, for bars inside it, rebuilds the grid around the
        /// current average and asks DrawGannLines to draw. The order matters: CreateList must fill
        /// dGannList before DrawGannLines indexes it.
        /// </summary>
        public void FibanacciLogic()
        {
            // On the session's last bar, bTimeDrawn is cleared so that the next session looks up
            // its own opening bar.
            if (Bars.IsLastBarOfSession)
            {
                DateTime dTemp = dMarketOpen;
                dTemp.AddDays(1.0);
                dMarketClose.AddDays(1.0);
                bTimeDrawn = false;
            }


            // Configure sets the flag false, so the window is rebuilt on today's date before the
            // range test.
            if (bMarketTimesUpdated == false)
            {
                setMarketOpenCloseTimes();
            }

            if (dDataLoaded == true)
            {
                // Both bounds are inclusive. Because the window carries today's date, bars from
                // earlier calendar days fall before dMarketOpen and skip the grid entirely.
                if ((Time[0] >= dMarketOpen) & (Time[0] <= dMarketClose))
                {
                    if (bTimeDrawn == false)
                    {
                        // GetBar gives the absolute index of the bar at the open time, and
                        // subtracting it from CurrentBar turns that into a bars-ago offset for
                        // Open[]. Example: CurrentBar 500 and an opening bar at index 480 read
                        // Open[20].
                        int iWhichBar = CurrentBar - Bars.GetBar(dMarketOpen);
                        dOpenPrice = Open[iWhichBar];
                        bTimeDrawn = true;
                    }
                    // The grid is rebuilt on every in-window bar, but DrawGannLines draws only on
                    // its first call after Configure.
                    CreateList(PlotVWAP[0]);
                    DrawGannLines(PlotVWAP[0]);
                }
            }
        }

        /// <summary>
        /// Moves both window times onto today's calendar date, keeping their time of day. If the
        /// open then lies after the close, the close is pushed one day forward. Example: open 18:00
        /// and close 17:00 make a window from today 18:00 to tomorrow 17:00.
        /// </summary>
        public void setMarketOpenCloseTimes()
        {
            double dMarketOpenNum = 0;
            double dMarketCloseNum = 0;
            dMarketOpen = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dMarketOpen.Hour, dMarketOpen.Minute, dMarketOpen.Second);
            dMarketOpenNum = dMarketOpen.ToOADate();
            dMarketClose = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dMarketClose.Hour, dMarketClose.Minute, dMarketClose.Second);
            dMarketCloseNum = dMarketClose.ToOADate();
            // OLE Automation dates grow with time, so comparing the two numbers orders the two
            // DateTimes.
            if (dMarketOpenNum > dMarketCloseNum)
            {
                dMarketClose = dMarketClose.AddDays(1.0);
            }
        }

        /// <summary>
        /// Picks the grid entry just above the price as the buy entry and the one below as the sell
        /// entry. It draws six targets on each side plus midpoints, using fixed tags. Example: with
        /// the price-100 grid and dPrice 105, entry 9 (105.0625) is the first at or above the
        /// price, so iCnt is 8. dBuyPrice becomes 105.0625 and dSellPrice becomes entry 8,
        /// 102.515625.
        /// </summary>
        public void DrawGannLines(double dPrice)
        {
            if (bLinesPrinted == false)
            {
                int iCnt = 0;
                // Scans entries 0 to 22 for the first one at or above the price, and setting i1 to
                // 24 ends the loop at that point. If no scanned entry reaches the price, iCnt
                // stays 0.
                for (int i1 = 0; i1 < 23; i1++)
                {
                    if (dPrice <= dGannList[i1])
                    {
                        iCnt = i1 - 1;
                        i1 = 24;
                    }
                }

                dBuyPrice = dGannList[iCnt + 1];
                // Fixed tags mean a later Draw call with the same tag updates that line rather
                // than adding another.
                Draw.HorizontalLine(this, "BuyAT", dBuyPrice, eTransparentBrushColor, eLineStyle, nLineWidth);
                // The buy targets use entries iCnt+2 to iCnt+7, so iCnt must be at most 16 to stay
                // inside the 24-entry array. With iCnt 8 they are entries 10 to 15, and the
                // highest is 121.
                Draw.HorizontalLine(this, "Targetb1", dGannList[iCnt + 2], eLongBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targetb2", dGannList[iCnt + 3], eLongBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targetb3", dGannList[iCnt + 4], eLongBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targetb4", dGannList[iCnt + 5], eLongBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targetb5", dGannList[iCnt + 6], eLongBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targetb6", dGannList[iCnt + 7], eLongBrushColor, eLineStyle, nLineWidth);
                if (bbDrawMidLineOnChart == true)
                {
                    // Each buy midpoint is the average of two neighbouring entries. Example with
                    // iCnt 8: (105.0625 + 107.640625) / 2 = 106.3515625.
                    Draw.HorizontalLine(this, "Targetb11", ((dGannList[iCnt + 1] + dGannList[iCnt + 2]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targetb12", ((dGannList[iCnt + 2] + dGannList[iCnt + 3]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targetb13", ((dGannList[iCnt + 3] + dGannList[iCnt + 4]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targetb14", ((dGannList[iCnt + 4] + dGannList[iCnt + 5]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targetb15", ((dGannList[iCnt + 5] + dGannList[iCnt + 6]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targetb16", ((dGannList[iCnt + 6] + dGannList[iCnt + 7]) / 2), eLongBrushColor, eMidLineStyle, nLineWidth);
                }

                dSellPrice = dGannList[iCnt];
                // Halfway between the two entry prices. Example: (102.515625 + 105.0625) / 2 =
                // 103.7890625.
                Draw.HorizontalLine(this, "MidPrice", ((dSellPrice + dBuyPrice) / 2), eTransparentBrushColor, eLineStyle, nLineWidth);

                Draw.HorizontalLine(this, "SellAT", dSellPrice, eTransparentBrushColor, eLineStyle, nLineWidth);
                // Targets1 sits at the same price as SellAT, and the other short targets each step
                // down one entry to iCnt-5. With iCnt 8 that reaches entry 3, which is 90.25.
                Draw.HorizontalLine(this, "Targets1", dGannList[iCnt], eShortBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targets2", dGannList[iCnt - 1], eShortBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targets3", dGannList[iCnt - 2], eShortBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targets4", dGannList[iCnt - 3], eShortBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targets5", dGannList[iCnt - 4], eShortBrushColor, eLineStyle, nLineWidth);
                Draw.HorizontalLine(this, "Targets6", dGannList[iCnt - 5], eShortBrushColor, eLineStyle, nLineWidth);
                if (bbDrawMidLineOnChart == true)
                {
                    // The short midpoints reach one entry lower, to iCnt-6, so every index on this
                    // side is inside the array only when iCnt is at least 6.
                    Draw.HorizontalLine(this, "Targets0", ((dGannList[iCnt] + dGannList[iCnt - 1]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targets11", ((dGannList[iCnt - 1] + dGannList[iCnt - 2]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targets12", ((dGannList[iCnt - 2] + dGannList[iCnt - 3]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targets13", ((dGannList[iCnt - 3] + dGannList[iCnt - 4]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targets14", ((dGannList[iCnt - 4] + dGannList[iCnt - 5]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                    Draw.HorizontalLine(this, "Targets15", ((dGannList[iCnt - 5] + dGannList[iCnt - 6]) / 2), eShortBrushColor, eMidLineStyle, nLineWidth);
                }
                // Blocks further drawing until Configure resets the flag.
                bLinesPrinted = true;
            }
        }

        /// <summary>
        /// Takes r as the floor of the price's square root and stores (r - 1 + k/8) squared for k
        /// from 1 to 24. The grid therefore runs from the square just below r to (r + 2) squared in
        /// steps of one eighth in the root. Example: a price of 105 gives r = 10, so entry 0 is
        /// 83.265625, entry 7 is 100, entry 8 is 102.515625 and entry 23 is 144. A negative price
        /// makes Math.Sqrt return NaN, and every entry becomes NaN.
        /// </summary>
        public void CreateList(double dClosePrice)
        {
            double dTemp;
            // Entries 0 to 7 have roots r - 7/8 up to r.
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .125 - 1.0), 2.0);
            dGannList[0] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .250 - 1.0), 2.0);
            dGannList[1] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .375 - 1.0), 2.0);
            dGannList[2] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .500 - 1.0), 2.0);
            dGannList[3] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .625 - 1.0), 2.0);
            dGannList[4] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .750 - 1.0), 2.0);
            dGannList[5] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .875 - 1.0), 2.0);
            dGannList[6] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + 1.0 - 1.0), 2.0);
            dGannList[7] = dTemp;

            // Entries 8 to 15 have roots r + 1/8 up to r + 1.
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .125 + 0.0), 2.0);
            dGannList[8] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .250 + 0.0), 2.0);
            dGannList[9] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .375 + 0.0), 2.0);
            dGannList[10] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .500 + 0.0), 2.0);
            dGannList[11] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .625 + 0.0), 2.0);
            dGannList[12] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .750 + 0.0), 2.0);
            dGannList[13] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .875 + 0.0), 2.0);
            dGannList[14] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + 1.0 + 0.0), 2.0);
            dGannList[15] = dTemp;

            // Entries 16 to 23 have roots r + 9/8 up to r + 2.
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .125 + 1.0), 2.0);
            dGannList[16] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .250 + 1.0), 2.0);
            dGannList[17] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .375 + 1.0), 2.0);
            dGannList[18] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .500 + 1.0), 2.0);
            dGannList[19] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .625 + 1.0), 2.0);
            dGannList[20] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .750 + 1.0), 2.0);
            dGannList[21] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + .875 + 1.0), 2.0);
            dGannList[22] = dTemp;
            dTemp = Math.Pow((Math.Floor(Math.Sqrt(dClosePrice)) + 1.0 + 1.0), 2.0);
            dGannList[23] = dTemp;
        }
        /// <summary>
        /// Maps the enum name text that SaveTemplateParameters writes back to a dash style.
        /// Matching is exact and case-sensitive, and text that matches none of the five names,
        /// including null, returns Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper eRetValue = DashStyleHelper.Solid;
            if (sEnumType == "Solid")
                eRetValue = DashStyleHelper.Solid;
            if (sEnumType == "Dash")
                eRetValue = DashStyleHelper.Dash;
            if (sEnumType == "DashDotDot")
                eRetValue = DashStyleHelper.DashDotDot;
            if (sEnumType == "Dot")
                eRetValue = DashStyleHelper.Dot;
            if (sEnumType == "DashDot")
                eRetValue = DashStyleHelper.DashDot;
            return eRetValue;
        }
        /// <summary>
        /// Maps plot style names to PlotStyle values with exact, case-sensitive matching; unmatched
        /// text returns Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle eRetValue = PlotStyle.Line;
            if (sEnumType == "Line")
                eRetValue = PlotStyle.Line;
            if (sEnumType == "Bar")
                eRetValue = PlotStyle.Bar;
            if (sEnumType == "Block")
                eRetValue = PlotStyle.Block;
            if (sEnumType == "Cross")
                eRetValue = PlotStyle.Cross;
            if (sEnumType == "Dot")
                eRetValue = PlotStyle.Dot;
            if (sEnumType == "Hash")
                eRetValue = PlotStyle.Hash;
            if (sEnumType == "HLine")
                eRetValue = PlotStyle.HLine;
            if (sEnumType == "Square")
                eRetValue = PlotStyle.Square;
            if (sEnumType == "TriangleDown")
                eRetValue = PlotStyle.TriangleDown;
            if (sEnumType == "TriangleLeft")
                eRetValue = PlotStyle.TriangleLeft;
            if (sEnumType == "TriangleRight")
                eRetValue = PlotStyle.TriangleRight;
            if (sEnumType == "TriangleUp")
                eRetValue = PlotStyle.TriangleUp;
            return eRetValue;
        }
        /// <summary>
        /// Maps the #AARRGGBB text that a SolidColorBrush's ToString produces, as written into the
        /// template, back to a named brush. Every test runs, so when two names share a literal, the
        /// later test wins. Unmatched text, including lowercase hex, returns Green.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush sBrushValue = Brushes.Green;
            if (sColor == "#FFF0F8FF")
                sBrushValue = Brushes.AliceBlue;
            if (sColor == "#FFFAEBD7")
                sBrushValue = Brushes.AntiqueWhite;
            if (sColor == "#FF00FFFF")
                sBrushValue = Brushes.Aqua;
            if (sColor == "#FF7FFFD4")
                sBrushValue = Brushes.Aquamarine;
            if (sColor == "#FFF0FFFF")
                sBrushValue = Brushes.Azure;
            if (sColor == "#FFF5F5DC")
                sBrushValue = Brushes.Beige;
            if (sColor == "#FFFFE4C4")
                sBrushValue = Brushes.Bisque;
            if (sColor == "#FF000000")
                sBrushValue = Brushes.Black;
            if (sColor == "#FFFFEBCD")
                sBrushValue = Brushes.BlanchedAlmond;
            if (sColor == "#FF0000FF")
                sBrushValue = Brushes.Blue;
            if (sColor == "#FF8A2BE2")
                sBrushValue = Brushes.BlueViolet;
            if (sColor == "#FFA52A2A")
                sBrushValue = Brushes.Brown;
            if (sColor == "#FFDEB887")
                sBrushValue = Brushes.BurlyWood;
            if (sColor == "#FF5F9EA0")
                sBrushValue = Brushes.CadetBlue;
            if (sColor == "#FF7FFF00")
                sBrushValue = Brushes.Chartreuse;
            if (sColor == "#FFD2691E")
                sBrushValue = Brushes.Chocolate;
            if (sColor == "#FFFF7F50")
                sBrushValue = Brushes.Coral;
            if (sColor == "#FF6495ED")
                sBrushValue = Brushes.CornflowerBlue;
            if (sColor == "#FFFFF8DC")
                sBrushValue = Brushes.Cornsilk;
            if (sColor == "#FFDC143C")
                sBrushValue = Brushes.Crimson;
            // Same literal as Aqua above; this later test overrides it, so that text gives Cyan.
            if (sColor == "#FF00FFFF")
                sBrushValue = Brushes.Cyan;
            if (sColor == "#FF00008B")
                sBrushValue = Brushes.DarkBlue;
            if (sColor == "#FF008B8B")
                sBrushValue = Brushes.DarkCyan;
            if (sColor == "#FFB8860B")
                sBrushValue = Brushes.DarkGoldenrod;
            if (sColor == "#FFA9A9A9")
                sBrushValue = Brushes.DarkGray;
            if (sColor == "#FF006400")
                sBrushValue = Brushes.DarkGreen;
            if (sColor == "#FFBDB76B")
                sBrushValue = Brushes.DarkKhaki;
            if (sColor == "#FF8B008B")
                sBrushValue = Brushes.DarkMagenta;
            if (sColor == "#FF556B2F")
                sBrushValue = Brushes.DarkOliveGreen;
            if (sColor == "#FFFF8C00")
                sBrushValue = Brushes.DarkOrange;
            if (sColor == "#FF9932CC")
                sBrushValue = Brushes.DarkOrchid;
            if (sColor == "#FF8B0000")
                sBrushValue = Brushes.DarkRed;
            if (sColor == "#FFE9967A")
                sBrushValue = Brushes.DarkSalmon;
            if (sColor == "#FF8FBC8F")
                sBrushValue = Brushes.DarkSeaGreen;
            if (sColor == "#FF483D8B")
                sBrushValue = Brushes.DarkSlateBlue;
            if (sColor == "#FF2F4F4F")
                sBrushValue = Brushes.DarkSlateGray;
            if (sColor == "#FF00CED1")
                sBrushValue = Brushes.DarkTurquoise;
            if (sColor == "#FF9400D3")
                sBrushValue = Brushes.DarkViolet;
            if (sColor == "#FFFF1493")
                sBrushValue = Brushes.DeepPink;
            if (sColor == "#FF00BFFF")
                sBrushValue = Brushes.DeepSkyBlue;
            if (sColor == "#FF696969")
                sBrushValue = Brushes.DimGray;
            if (sColor == "#FF1E90FF")
                sBrushValue = Brushes.DodgerBlue;
            if (sColor == "#FFB22222")
                sBrushValue = Brushes.Firebrick;
            if (sColor == "#FFFFFAF0")
                sBrushValue = Brushes.FloralWhite;
            if (sColor == "#FF228B22")
                sBrushValue = Brushes.ForestGreen;
            if (sColor == "#FFFF00FF")
                sBrushValue = Brushes.Fuchsia;
            if (sColor == "#FFDCDCDC")
                sBrushValue = Brushes.Gainsboro;
            if (sColor == "#FFF8F8FF")
                sBrushValue = Brushes.GhostWhite;
            if (sColor == "#FFFFD700")
                sBrushValue = Brushes.Gold;
            if (sColor == "#FFDAA520")
                sBrushValue = Brushes.Goldenrod;
            if (sColor == "#FF808080")
                sBrushValue = Brushes.Gray;
            if (sColor == "#FF008000")
                sBrushValue = Brushes.Green;
            if (sColor == "#FFADFF2F")
                sBrushValue = Brushes.GreenYellow;
            if (sColor == "#FFF0FFF0")
                sBrushValue = Brushes.Honeydew;
            if (sColor == "#FFFF69B4")
                sBrushValue = Brushes.HotPink;
            if (sColor == "#FFCD5C5C")
                sBrushValue = Brushes.IndianRed;
            if (sColor == "#FF4B0082")
                sBrushValue = Brushes.Indigo;
            if (sColor == "#FFFFFFF0")
                sBrushValue = Brushes.Ivory;
            if (sColor == "#FFF0E68C")
                sBrushValue = Brushes.Khaki;
            if (sColor == "#FFE6E6FA")
                sBrushValue = Brushes.Lavender;
            if (sColor == "#FFFFF0F5")
                sBrushValue = Brushes.LavenderBlush;
            if (sColor == "#FF7CFC00")
                sBrushValue = Brushes.LawnGreen;
            if (sColor == "#FFFFFACD")
                sBrushValue = Brushes.LemonChiffon;
            if (sColor == "#FFADD8E6")
                sBrushValue = Brushes.LightBlue;
            if (sColor == "#FFF08080")
                sBrushValue = Brushes.LightCoral;
            if (sColor == "#FFE0FFFF")
                sBrushValue = Brushes.LightCyan;
            if (sColor == "#FFFAFAD2")
                sBrushValue = Brushes.LightGoldenrodYellow;
            if (sColor == "#FFD3D3D3")
                sBrushValue = Brushes.LightGray;
            if (sColor == "#FF90EE90")
                sBrushValue = Brushes.LightGreen;
            if (sColor == "#FFFFB6C1")
                sBrushValue = Brushes.LightPink;
            if (sColor == "#FFFFA07A")
                sBrushValue = Brushes.LightSalmon;
            if (sColor == "#FF20B2AA")
                sBrushValue = Brushes.LightSeaGreen;
            if (sColor == "#FF87CEFA")
                sBrushValue = Brushes.LightSkyBlue;
            if (sColor == "#FF778899")
                sBrushValue = Brushes.LightSlateGray;
            if (sColor == "#FFB0C4DE")
                sBrushValue = Brushes.LightSteelBlue;
            if (sColor == "#FFFFFFE0")
                sBrushValue = Brushes.LightYellow;
            if (sColor == "#FF00FF00")
                sBrushValue = Brushes.Lime;
            if (sColor == "#FF32CD32")
                sBrushValue = Brushes.LimeGreen;
            if (sColor == "#FFFAF0E6")
                sBrushValue = Brushes.Linen;
            // Same literal as Fuchsia above; this later test overrides it, so that text gives
            // Magenta.
            if (sColor == "#FFFF00FF")
                sBrushValue = Brushes.Magenta;
            if (sColor == "#FF800000")
                sBrushValue = Brushes.Maroon;
            if (sColor == "#FF66CDAA")
                sBrushValue = Brushes.MediumAquamarine;
            if (sColor == "#FF0000CD")
                sBrushValue = Brushes.MediumBlue;
            if (sColor == "#FFBA55D3")
                sBrushValue = Brushes.MediumOrchid;
            if (sColor == "#FF9370DB")
                sBrushValue = Brushes.MediumPurple;
            if (sColor == "#FF3CB371")
                sBrushValue = Brushes.MediumSeaGreen;
            if (sColor == "#FF7B68EE")
                sBrushValue = Brushes.MediumSlateBlue;
            if (sColor == "#FF00FA9A")
                sBrushValue = Brushes.MediumSpringGreen;
            if (sColor == "#FF48D1CC")
                sBrushValue = Brushes.MediumTurquoise;
            if (sColor == "#FFC71585")
                sBrushValue = Brushes.MediumVioletRed;
            if (sColor == "#FF191970")
                sBrushValue = Brushes.MidnightBlue;
            if (sColor == "#FFF5FFFA")
                sBrushValue = Brushes.MintCream;
            if (sColor == "#FFFFE4E1")
                sBrushValue = Brushes.MistyRose;
            if (sColor == "#FFFFE4B5")
                sBrushValue = Brushes.Moccasin;
            if (sColor == "#FFFFDEAD")
                sBrushValue = Brushes.NavajoWhite;
            if (sColor == "#FF000080")
                sBrushValue = Brushes.Navy;
            if (sColor == "#FFFDF5E6")
                sBrushValue = Brushes.OldLace;
            if (sColor == "#FF808000")
                sBrushValue = Brushes.Olive;
            if (sColor == "#FF6B8E23")
                sBrushValue = Brushes.OliveDrab;
            if (sColor == "#FFFFA500")
                sBrushValue = Brushes.Orange;
            if (sColor == "#FFFF4500")
                sBrushValue = Brushes.OrangeRed;
            if (sColor == "#FFDA70D6")
                sBrushValue = Brushes.Orchid;
            if (sColor == "#FFEEE8AA")
                sBrushValue = Brushes.PaleGoldenrod;
            if (sColor == "#FF98FB98")
                sBrushValue = Brushes.PaleGreen;
            if (sColor == "#FFAFEEEE")
                sBrushValue = Brushes.PaleTurquoise;
            if (sColor == "#FFDB7093")
                sBrushValue = Brushes.PaleVioletRed;
            if (sColor == "#FFFFEFD5")
                sBrushValue = Brushes.PapayaWhip;
            if (sColor == "#FFFFDAB9")
                sBrushValue = Brushes.PeachPuff;
            if (sColor == "#FFCD853F")
                sBrushValue = Brushes.Peru;
            if (sColor == "#FFFFC0CB")
                sBrushValue = Brushes.Pink;
            if (sColor == "#FFDDA0DD")
                sBrushValue = Brushes.Plum;
            if (sColor == "#FFB0E0E6")
                sBrushValue = Brushes.PowderBlue;
            if (sColor == "#FF800080")
                sBrushValue = Brushes.Purple;
            if (sColor == "#FFFF0000")
                sBrushValue = Brushes.Red;
            if (sColor == "#FFBC8F8F")
                sBrushValue = Brushes.RosyBrown;
            if (sColor == "#FF4169E1")
                sBrushValue = Brushes.RoyalBlue;
            if (sColor == "#FF8B4513")
                sBrushValue = Brushes.SaddleBrown;
            if (sColor == "#FFFA8072")
                sBrushValue = Brushes.Salmon;
            if (sColor == "#FFF4A460")
                sBrushValue = Brushes.SandyBrown;
            if (sColor == "#FF2E8B57")
                sBrushValue = Brushes.SeaGreen;
            if (sColor == "#FFFFF5EE")
                sBrushValue = Brushes.SeaShell;
            if (sColor == "#FFA0522D")
                sBrushValue = Brushes.Sienna;
            if (sColor == "#FFC0C0C0")
                sBrushValue = Brushes.Silver;
            if (sColor == "#FF87CEEB")
                sBrushValue = Brushes.SkyBlue;
            if (sColor == "#FF6A5ACD")
                sBrushValue = Brushes.SlateBlue;
            if (sColor == "#FF708090")
                sBrushValue = Brushes.SlateGray;
            if (sColor == "#FFFFFAFA")
                sBrushValue = Brushes.Snow;
            if (sColor == "#FF00FF7F")
                sBrushValue = Brushes.SpringGreen;
            if (sColor == "#FF4682B4")
                sBrushValue = Brushes.SteelBlue;
            if (sColor == "#FFD2B48C")
                sBrushValue = Brushes.Tan;
            if (sColor == "#FF008080")
                sBrushValue = Brushes.Teal;
            if (sColor == "#FFD8BFD8")
                sBrushValue = Brushes.Thistle;
            if (sColor == "#FFFF6347")
                sBrushValue = Brushes.Tomato;
            if (sColor == "#00FFFFFF")
                sBrushValue = Brushes.Transparent;
            if (sColor == "#FF40E0D0")
                sBrushValue = Brushes.Turquoise;
            if (sColor == "#FFEE82EE")
                sBrushValue = Brushes.Violet;
            if (sColor == "#FFF5DEB3")
                sBrushValue = Brushes.Wheat;
            if (sColor == "#FFFFFFFF")
                sBrushValue = Brushes.White;
            if (sColor == "#FFF5F5F5")
                sBrushValue = Brushes.WhiteSmoke;
            if (sColor == "#FFFFFF00")
                sBrushValue = Brushes.Yellow;
            if (sColor == "#FF9ACD32")
                sBrushValue = Brushes.YellowGreen;

            // Holds the last matching brush, or Green when nothing matched.
            return sBrushValue;
        }
        /// <summary>
        /// Writes a single comma-separated line to
        /// %userprofile%\Documents\ABC123IndicatorTemplates\&lt;ReportName&gt;
        /// OBVIVAN_Square9.csv. The fields are, in order: short, long and entry brushes, line
        /// width, line style, mid line style, open, close and the midline flag. readParameters
        /// depends on this order.
        /// </summary>
        public void SaveTemplateParameters()
        {
            // %userprofile% expands to the current user's profile folder; readParameters builds
            // its path from the same base.
            string fileName0 = Environment.ExpandEnvironmentVariables("%userprofile%");

            string fileName1 = Path.Combine(fileName0, @"Documents\ABC123IndicatorTemplates");
            // The folder is created on the first save. readParameters does not create it and
            // reports a missing file instead.
            if (Directory.Exists(fileName1) == false)
            {
                Directory.CreateDirectory(fileName1);
            }

            // Must stay identical to the path built in readParameters, or saved templates will not
            // be found on load.
            string fileName = Path.Combine(fileName0, @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_Square9" + ".csv");
            string sTempStr = "";
            // Opening a StreamWriter on a path replaces any existing file, so each save keeps only
            // the latest settings.
            StreamWriter objSW = new StreamWriter(fileName);
            // Brushes and enums are written through their ToString text and the times through the
            // current culture's DateTime format. readParameters parses them back by position, so
            // the field order here and there must stay aligned.
            sTempStr = eShortBrushColor + "," + eLongBrushColor + "," + eTransparentBrushColor + "," + nLineWidth + "," + eLineStyle + "," + eMidLineStyle + "," + dMarketOpen + "," + dMarketClose + "," + bbDrawMidLineOnChart;
            objSW.WriteLine(sTempStr);
            objSW.Close();
        }
        /// <summary>
        /// Returns false and leaves every setting unchanged when the file is absent. Otherwise it
        /// reads the first line and overwrites nine fields by position. A short line or text that
        /// int.Parse, DateTime.Parse or bool.Parse cannot read throws after the earlier fields have
        /// already been assigned.
        /// </summary>
        public bool readParameters()
        {
            char[] delimiter = new char[] { ',' };
            string[] stringarray;
            string fileName0 = Environment.ExpandEnvironmentVariables("%userprofile%");
            string fileName = Path.Combine(fileName0, @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_Square9" + ".csv");
            if (File.Exists(fileName))
            {
                StreamReader objSR = new StreamReader(fileName);
                string strText = objSR.ReadLine();
                // RemoveEmptyEntries drops empty fields, so an empty field shifts every later
                // value one position to the left.
                stringarray = strText.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                eShortBrushColor = FindColor(stringarray[0]);
                eLongBrushColor = FindColor(stringarray[1]);
                eTransparentBrushColor = FindColor(stringarray[2]);
                // Assigned to the backing field, bypassing the LineWidth setter and its minimum of
                // 1.
                nLineWidth = int.Parse(stringarray[3]);
                eLineStyle = FindDashStyleValue(stringarray[4]);
                eMidLineStyle = FindDashStyleValue(stringarray[5]);
                // Parsed with the current culture; text written under a different culture's format
                // may not parse.
                dMarketOpen = DateTime.Parse(stringarray[6]);
                dMarketClose = DateTime.Parse(stringarray[7]);
                // bool.Parse accepts True or False in any letter case, matching the bool's
                // ToString output from the save.
                bbDrawMidLineOnChart = bool.Parse(stringarray[8]);
                objSR.Close();
                return true;
            }
            return false;
        }

    }
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already created through the helper methods below, one per input series.
		/// </summary>
		private OBVIVAN_Square9[] cacheOBVIVAN_Square9;
		/// <summary>
		/// Uses the calling script's own input series.
		/// </summary>
		public OBVIVAN_Square9 OBVIVAN_Square9()
		{
			return OBVIVAN_Square9(Input);
		}

		/// <summary>
		/// Returns a cached instance whose input equals the given series, and otherwise creates
		/// one, registers it through CacheIndicator and stores it in the cache array.
		/// </summary>
		public OBVIVAN_Square9 OBVIVAN_Square9(ISeries<double> input)
		{
			// Skips null slots and returns the first cached instance whose input matches.
			if (cacheOBVIVAN_Square9 != null)
				for (int idx = 0; idx < cacheOBVIVAN_Square9.Length; idx++)
					if (cacheOBVIVAN_Square9[idx] != null && cacheOBVIVAN_Square9[idx].EqualsInput(input))
						return cacheOBVIVAN_Square9[idx];
			return CacheIndicator<OBVIVAN_Square9>(new OBVIVAN_Square9(), input, ref cacheOBVIVAN_Square9);
		}
	}
}

#endregion
