/*
 * Tracks a trailing price range on the chart and marks two thin horizontal zones, a sweet spot and
 * a deeper retrace level, set a number of ticks back from the latest range extreme. OnBarUpdate
 * seeds a direction once from the close against a 50-period EMA. On the other bars it extends the
 * range when price makes a new extreme in the current direction, or flips direction when price
 * breaks the opposite edge, which always sits 48 ticks from the extreme. Each extension or flip
 * redraws two rectangles under fixed tags. Settings can be saved to and loaded from a one-line
 * comma-separated file, as chosen by two flags checked in Configure.
 */
#region Using declarations
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Globalization;
#endregion

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Puts the Template group, with the save and load switches, ahead of the parameter groups in
    /// the property grid.
    /// </summary>
    [CategoryOrder("Template", 0)]
    public class OBVIVAN_BounceBack : Indicator
    {
        #region Global Variables
        /// <summary>
        /// Upper edge of the tracked range; in an uptrend it is the highest high seen since the
        /// range last moved.
        /// </summary>
        private double dRangeHighValue = 0.0;
        /// <summary>
        /// Lower edge of the tracked range; in a downtrend it is the lowest low, otherwise it is
        /// the high minus 48 ticks.
        /// </summary>
        private double dRangeLowValue = 0.0;
        /// <summary>
        /// Set together with bUpTrend so that exactly one of the two is true after seeding or after
        /// any flip.
        /// </summary>
        private bool bDownTrend = false;
        private double dLastHigh = 0.0;
        private double dLastLow = 0.0;
        /// <summary>
        /// Centre price of the sweet-spot rectangle, SweetValue ticks back from the extreme that
        /// last moved the range.
        /// </summary>
        private double dSweetSpotValue = 0.0;
        /// <summary>
        /// Centre price of the retrace rectangle, RetraceValue ticks back from the same extreme, so
        /// further away with the default 38 against 21.
        /// </summary>
        private double dRetraceSpotValue = 0.0;
        /// <summary>
        /// Checked only in Configure; when true the current settings are written out before any bar
        /// is processed.
        /// </summary>
        private bool bSaveTemplate = false;
        /// <summary>
        /// Checked in Configure after the save flag, so with both set the file just written is read
        /// straight back and the values do not change.
        /// </summary>
        private bool bLoadTemplate = false;
        
        #endregion
        /// <summary>
        /// Sets the display defaults in SetDefaults and runs the template file work in Configure,
        /// which comes after the user's property values have been applied.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == NinjaTrader.NinjaScript.State.SetDefaults)
            {
                Description	= @"Enter the description for your new custom Indicator here.";
                Name = "OBVIVAN_BounceBack";
                // Bars are handled only once they close, so High[0], Low[0] and Time[0] below
                // always belong to a finished bar.
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                PaintPriceMarkers = true;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;
                IsSuspendedWhileInactive = true;
                // The zone rectangles are drawn with auto-scale off, so they do not stretch the
                // price axis when they lie outside the visible bars.
                IsAutoScale = false;
                #region VendorLicense

                string sVendorName	= @"GarsaLio";
                string sProductName	= @"ABC123Trader";
                string sCustomerEmail= @"register@vendor.example";
                string sWebSite =    @"https://www.vendor.example";

                // Registers licensing for this indicator with the platform, using the strings
                // above, while defaults are being set.
                VendorLicense(sProductName, sVendorName, sWebSite, sCustomerEmail);

                #endregion
            }
            else if (State == NinjaTrader.NinjaScript.State.Configure)
            {
                // Clears the Name that SetDefaults assigned once the indicator reaches Configure.
                this.Name = "";
                if (bSaveTemplate)
                {
                    #region SaveTemplateParameters

                    SaveTemplateParameters();
                    #endregion
                }
                if (bLoadTemplate)
                {
                    #region readParameters
                    readParameters();
                    #endregion
                }
            }
        }

        /// <summary>
        /// Because nothing in this method checks the bar count beyond the seed test, the tracking
        /// branch also runs from the very first bar. There the range starts at zero and bUpTrend
        /// starts true, so the first bar's high always opens an uptrend range.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // Seeding happens once, on the second-to-last bar of the history. Every other bar,
            // including all earlier history and the realtime bars, goes through the
            // trend-tracking branch below instead.
            if (CurrentBar == (Bars.Count - 2) && bFirstCandle)
            {
                if (bFirstCandle)
                {
                    bFirstCandle = false;
                    // A close above the 50-period EMA seeds an uptrend with the range hanging 48
                    // ticks below the high; otherwise it seeds a downtrend with the range 48 ticks
                    // above the low. Nothing is drawn here, so the first rectangles after seeding
                    // appear only when a later bar extends or breaks the range.
                    if (Close[0] > EMA(50)[0])
                    {
                        dRangeHighValue = High[0];
                        // Example with TickSize 0.25 and High 100: the lower edge is 100 - 48 *
                        // 0.25 = 88, so a later low under 88 flips the trend.
                        dRangeLowValue = High[0] - (48* TickSize);
                        bUpTrend = true;
                        bDownTrend = false;
                    }
                    else
                    {
                        dRangeHighValue = Low[0] + (48 * TickSize);
                        dRangeLowValue = Low[0];
                        bDownTrend = true;
                        bUpTrend = false;
                    }
                }
            }
            else
            {
                if (bUpTrend)
                {
                    // A new high moves the whole range up with it, so in an uptrend the flip level
                    // trails 48 ticks under the highest high.
                    if (High[0] > dRangeHighValue)
                    {
                        dRangeHighValue = High[0];
                        dRangeLowValue = High[0] - (48 * TickSize);
                        // Example with TickSize 0.25, High 100 and the defaults 21 and 38: the
                        // sweet spot is 100 - 5.25 = 94.75 and the retrace spot is 100 - 9.5 =
                        // 90.5.
                        dSweetSpotValue = High[0] - (SweetValue * TickSize);
                        dRetraceSpotValue = High[0] - (RetraceValue * TickSize);
                        // Each box spans one tick above and below its level, 94.75 giving 95.00 to
                        // 94.50, and runs 60 minutes from the bar time whatever the bar period.
                        // Reusing the tag replaces the previous box, so only one sweet-spot box
                        // exists at a time.
                        Draw.Rectangle(this, "SweetSpot", false, Time[0], dSweetSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dSweetSpotValue - (1 * TickSize), pUptTrendColor, pUptTrendColor, nBackGroundOpacity);
                        Draw.Rectangle(this, "RetraceSpot", false, Time[0], dRetraceSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dRetraceSpotValue - (1 * TickSize), pRetraceUpTrendColor, pRetraceUpTrendColor, nBackGroundOpacity);
                    }
                    // Tested after the extension above, so on a bar that made a new high the lower
                    // edge has already moved up to that high minus 48 ticks. A bar whose range is
                    // wider than 48 ticks can therefore extend and flip on the same bar.
                    if (Low[0] < dRangeLowValue)
                    {
                        bUpTrend = false;
                        bDownTrend = true;
                        // On a flip the range is rebuilt from this bar's low, 48 ticks upward, and
                        // both zones now sit above the low in the downtrend colours.
                        dRangeLowValue = Low[0];
                        dRangeHighValue = Low[0] + (48 * TickSize);
                        dSweetSpotValue = Low[0] + (SweetValue * TickSize);
                        dRetraceSpotValue = Low[0] + (RetraceValue * TickSize);
                        Draw.Rectangle(this, "SweetSpot", false, Time[0], dSweetSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dSweetSpotValue - (1 * TickSize), pDownTrendColor, pDownTrendColor, nBackGroundOpacity);
                        Draw.Rectangle(this, "RetraceSpot", false, Time[0], dRetraceSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dRetraceSpotValue - (1 * TickSize), pRetraceDownTrendColor, pRetraceDownTrendColor, nBackGroundOpacity);
                    }
                }
                // This is a separate if rather than an else. A bar that has just flipped to down
                // above is checked again here, and if its high is more than 48 ticks over its low
                // it flips straight back to up.
                if (bDownTrend)
                {
                    if (Low[0] < dRangeLowValue)
                    {
                        // In a downtrend each new low drags the range down, keeping the flip level
                        // 48 ticks above the lowest low.
                        dRangeLowValue = Low[0];
                        dRangeHighValue = Low[0] + (48 * TickSize);
                        dSweetSpotValue = Low[0] + (SweetValue * TickSize);
                        dRetraceSpotValue = Low[0] + (RetraceValue * TickSize);
                        Draw.Rectangle(this, "SweetSpot", false, Time[0], dSweetSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dSweetSpotValue - (1 * TickSize), pDownTrendColor, pDownTrendColor, nBackGroundOpacity);
                        Draw.Rectangle(this, "RetraceSpot", false, Time[0], dRetraceSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dRetraceSpotValue - (1 * TickSize), pRetraceDownTrendColor, pRetraceDownTrendColor, nBackGroundOpacity);
                    }
                    // A high above the upper edge, which is the low plus 48 ticks, ends the
                    // downtrend. The zones are redrawn below the new high in the uptrend colours
                    // before the flags change.
                    if (High[0] > dRangeHighValue)
                    {
                        dRangeHighValue = High[0];
                        dRangeLowValue = High[0] - (48 * TickSize);
                        dSweetSpotValue = High[0] - (SweetValue * TickSize);
                        dRetraceSpotValue = High[0] - (RetraceValue * TickSize);
                        Draw.Rectangle(this, "SweetSpot", false, Time[0], dSweetSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dSweetSpotValue - (1 * TickSize), pUptTrendColor, pUptTrendColor, nBackGroundOpacity);
                        Draw.Rectangle(this, "RetraceSpot", false, Time[0], dRetraceSpotValue + (1 * TickSize), Time[0].AddMinutes(60), dRetraceSpotValue - (1 * TickSize), pRetraceUpTrendColor, pRetraceUpTrendColor, nBackGroundOpacity);
                        bUpTrend = true;
                        bDownTrend = false;
                    }
                }
            }
        }

        #region Properties

        /// <summary>
        /// The setter clamps to at least 1, so an entry of 0 or below becomes 1 tick. A fractional
        /// tick count is kept as entered.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Sweet Spot in Ticks", GroupName = "Sweet Spot Parameters", Order = 5)]
        public double SweetValue
        {
            get { return dSweetValue; }
            set { dSweetValue = Math.Max(1, value); }
        }

        /// <summary>
        /// The brush itself is left out of XML; the hidden string property below carries it through
        /// save and restore of the workspace.
        /// </summary>
        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Uptrend Color", GroupName = "Sweet Spot Parameters", Order = 2)]
        public Brush UptTrendColor
        {
            get { return pUptTrendColor; }
            set { pUptTrendColor = value; }
        }
        [Browsable(false)]
        public string pUptTrendColorSerialize
        {
            // Converts the brush to and from text through the platform's Serialize helpers, so the
            // chosen colour survives a workspace reload.
            get { return Serialize.BrushToString(pUptTrendColor); }
            set { pUptTrendColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Downtrend Color", GroupName = "Sweet Spot Parameters", Order = 3)]
        public Brush DownTrendColor
        {
            get { return pDownTrendColor; }
            set { pDownTrendColor = value; }
        }
        [Browsable(false)]
        public string pDownTrendColorSerialize
        {
            get { return Serialize.BrushToString(pDownTrendColor); }
            set { pDownTrendColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Sweet Spot Parameters", Order = 4)]
        public int BackGroundOpacity
        {
            get { return nBackGroundOpacity; }
            // Only negative values are clamped, to 0. The value is passed unchanged as the opacity
            // argument of every rectangle.
            set { nBackGroundOpacity = Math.Max(0, value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Deep Retrace in Ticks", GroupName = "Deep Retrace Spot Parameters", Order = 5)]
        public double RetraceValue
        {
            get { return dRetraceValue; }
            // Clamped to at least 1 tick like SweetValue; it only takes effect when the range next
            // moves and the rectangles are redrawn.
            set { dRetraceValue = Math.Max(1, value); }
        }

        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Uptrend Color", GroupName = "Deep Retrace Spot Parameters", Order = 2)]
        public Brush RetraceUpTrendColor
        {
            get { return pRetraceUpTrendColor; }
            set { pRetraceUpTrendColor = value; }
        }
        [Browsable(false)]
        public string RetraceUpTrendColorSerialize
        {
            // Goes through the RetraceUpTrendColor property rather than the field; the property
            // does nothing else, so the effect is the same.
            get { return Serialize.BrushToString(RetraceUpTrendColor); }
            set { RetraceUpTrendColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Downtrend Color", GroupName = "Deep Retrace Spot Parameters", Order = 3)]
        public Brush RetraceDownTrendColor
        {
            get { return pRetraceDownTrendColor; }
            set { pRetraceDownTrendColor = value; }
        }
        [Browsable(false)]
        public string pRetraceDownTrendColorSerialize
        {
            get { return Serialize.BrushToString(pRetraceDownTrendColor); }
            set { pRetraceDownTrendColor = Serialize.StringToBrush(value); }
        }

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
        /// Hidden from the grid, but its value forms the start of the template file name, so the
        /// default gives "OBVIVAN_BounceBack Report OBVIVAN_BounceBack.csv".
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
        public string ReportName
        {
            get { return sReportName; }
            set	{ sReportName = value; }
        }
        #endregion
        #region Variables

        /// <summary>
        /// Cleared on the seed bar so that the seeding branch of OnBarUpdate runs at most once per
        /// instance.
        /// </summary>
        private bool bFirstCandle = true;
        /// <summary>
        /// Starts true so the tracking branch treats the bars before seeding as an uptrend.
        /// </summary>
        private bool bUpTrend = true;
        private double dSweetValue = 21;
        private Brush pUptTrendColor = Brushes.Green;
        private Brush pDownTrendColor = Brushes.Red;
        private int nBackGroundOpacity = 10;
        private double dRetraceValue = 38;
        private Brush pRetraceUpTrendColor = Brushes.Yellow;
        private Brush pRetraceDownTrendColor = Brushes.Pink;
        private string sReportName = "OBVIVAN_BounceBack Report";
        #endregion
        /// <summary>
        /// Writes a single line with seven comma-separated values in the order sweet ticks, sweet
        /// up colour, sweet down colour, opacity, retrace ticks, retrace up colour, retrace down
        /// colour. readParameters depends on exactly this order.
        /// </summary>
        public void SaveTemplateParameters()
        {
            // Resolves to Documents\ABC123IndicatorTemplates under the user profile and creates
            // the folder on first use.
            string folderPath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
            if (!Directory.Exists(folderPath)){ Directory.CreateDirectory(folderPath); }
            string sReportOut = "";
            // This StreamWriter constructor replaces any existing file of the same name, so each
            // save overwrites the previous template.
            StreamWriter SaveFile = new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BounceBack.csv"));
            // The doubles use the invariant culture so a decimal comma cannot add extra fields to
            // the line. Each brush is written through its ToString, which for a solid colour brush
            // is an #AARRGGBB string in the form FindColor compares against.
            sReportOut = dSweetValue.ToString(CultureInfo.InvariantCulture) + "," + pUptTrendColor + "," + pDownTrendColor + "," + nBackGroundOpacity + "," + dRetraceValue.ToString(CultureInfo.InvariantCulture) + "," + pRetraceUpTrendColor + "," + pRetraceDownTrendColor;
            SaveFile.WriteLine(sReportOut);
            SaveFile.Close();
        }
        /// <summary>
        /// Returns false and leaves every setting untouched when no file exists for the current
        /// ReportName; otherwise it loads the first line and returns true.
        /// </summary>
        public bool readParameters()
        {
            char[] separators = new char[] { ','};
            string[] parts;
            if (File.Exists(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BounceBack.csv")) == true)
            {
                StreamReader reader = new StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BounceBack.csv"));
                string sMyLine = reader.ReadLine();
                // Empty fields are dropped by the split, so a value missing between two commas
                // shifts the later fields down one place. A line with fewer than seven fields
                // makes the indexing below throw.
                parts = sMyLine.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                // Values go straight into the fields and skip the property setters, so the lower
                // bounds of 1 and 0 are not applied to loaded numbers.
                dSweetValue = double.Parse(parts[0], CultureInfo.InvariantCulture);
                pUptTrendColor = FindColor(parts[1]);
                pDownTrendColor = FindColor(parts[2]);
                // Parsed with the current culture, unlike the two doubles; the saved value is an
                // integer, so this only matters for unusual number formats.
                nBackGroundOpacity = int.Parse(parts[3]);
                dRetraceValue = double.Parse(parts[4], CultureInfo.InvariantCulture);
                pRetraceUpTrendColor = FindColor(parts[5]);
                pRetraceDownTrendColor = FindColor(parts[6]);
                reader.Close();
                return true;
            }
            else { return false; }
        }
        /// <summary>
        /// Maps a dash style name to the enum by exact, case-sensitive match; any other text,
        /// including null, gives Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            NinjaTrader.Gui.DashStyleHelper pOut = NinjaTrader.Gui.DashStyleHelper.Solid;
            if (sEnumType == "Solid") { pOut = NinjaTrader.Gui.DashStyleHelper.Solid; }
            if (sEnumType == "Dash") { pOut = NinjaTrader.Gui.DashStyleHelper.Dash; }
            if (sEnumType == "DashDotDot") { pOut = NinjaTrader.Gui.DashStyleHelper.DashDotDot; }
            if (sEnumType == "Dot") { pOut = NinjaTrader.Gui.DashStyleHelper.Dot; }
            if (sEnumType == "DashDot") { pOut = NinjaTrader.Gui.DashStyleHelper.DashDot; }
            return pOut;
        }
        /// <summary>
        /// Maps a plot style name to the enum the same way; an unknown name gives Line.
        /// </summary>
        public NinjaTrader.NinjaScript.PlotStyle FindPlotStyleValue(string sEnumType)
        {
            NinjaTrader.NinjaScript.PlotStyle pOut = NinjaTrader.NinjaScript.PlotStyle.Line;
            if (sEnumType == "Line") { pOut = NinjaTrader.NinjaScript.PlotStyle.Line; }
            if (sEnumType == "Bar") { pOut = NinjaTrader.NinjaScript.PlotStyle.Bar; }
            if (sEnumType == "Block") { pOut = NinjaTrader.NinjaScript.PlotStyle.Block; }
            if (sEnumType == "Cross") { pOut = NinjaTrader.NinjaScript.PlotStyle.Cross; }
            if (sEnumType == "Dot") { pOut = NinjaTrader.NinjaScript.PlotStyle.Dot; }
            if (sEnumType == "Hash") { pOut = NinjaTrader.NinjaScript.PlotStyle.Hash; }
            if (sEnumType == "HLine") { pOut = NinjaTrader.NinjaScript.PlotStyle.HLine; }
            if (sEnumType == "Square") { pOut = NinjaTrader.NinjaScript.PlotStyle.Square; }
            if (sEnumType == "TriangleDown") { pOut = NinjaTrader.NinjaScript.PlotStyle.TriangleDown; }
            if (sEnumType == "TriangleLeft") { pOut = NinjaTrader.NinjaScript.PlotStyle.TriangleLeft; }
            if (sEnumType == "TriangleRight") { pOut = NinjaTrader.NinjaScript.PlotStyle.TriangleRight; }
            if (sEnumType == "TriangleUp") { pOut = NinjaTrader.NinjaScript.PlotStyle.TriangleUp; }
            return pOut;
        }
        /// <summary>
        /// Turns an #AARRGGBB string back into one of the named WPF brushes. Every comparison runs
        /// because none of them is an else, so when two names share a value the later line wins.
        /// Matching is exact and case-sensitive, so lowercase hex or any colour that is not a named
        /// brush comes back as Green.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            // Green is the fallback for any string that matches none of the entries below.
            Brush pColor = Brushes.Green;
            if (sColor == "#FFF0F8FF") { pColor = Brushes.AliceBlue; }
            if (sColor == "#FFFAEBD7") { pColor = Brushes.AntiqueWhite; }
            if (sColor == "#FF00FFFF") { pColor = Brushes.Aqua; }
            if (sColor == "#FF7FFFD4") { pColor = Brushes.Aquamarine; }
            if (sColor == "#FFF0FFFF") { pColor = Brushes.Azure; }
            if (sColor == "#FFF5F5DC") { pColor = Brushes.Beige; }
            if (sColor == "#FFFFE4C4") { pColor = Brushes.Bisque; }
            if (sColor == "#FF000000") { pColor = Brushes.Black; }
            if (sColor == "#FFFFEBCD") { pColor = Brushes.BlanchedAlmond; }
            if (sColor == "#FF0000FF") { pColor = Brushes.Blue; }
            if (sColor == "#FF8A2BE2") { pColor = Brushes.BlueViolet; }
            if (sColor == "#FFA52A2A") { pColor = Brushes.Brown; }
            if (sColor == "#FFDEB887") { pColor = Brushes.BurlyWood; }
            if (sColor == "#FF5F9EA0") { pColor = Brushes.CadetBlue; }
            if (sColor == "#FF7FFF00") { pColor = Brushes.Chartreuse; }
            if (sColor == "#FFD2691E") { pColor = Brushes.Chocolate; }
            if (sColor == "#FFFF7F50") { pColor = Brushes.Coral; }
            if (sColor == "#FF6495ED") { pColor = Brushes.CornflowerBlue; }
            if (sColor == "#FFFFF8DC") { pColor = Brushes.Cornsilk; }
            if (sColor == "#FFDC143C") { pColor = Brushes.Crimson; }
            if (sColor == "#FF00FFFF") { pColor = Brushes.Cyan; }
            if (sColor == "#FF00008B") { pColor = Brushes.DarkBlue; }
            if (sColor == "#FF008B8B") { pColor = Brushes.DarkCyan; }
            if (sColor == "#FFB8860B") { pColor = Brushes.DarkGoldenrod; }
            if (sColor == "#FFA9A9A9") { pColor = Brushes.DarkGray; }
            if (sColor == "#FF006400") { pColor = Brushes.DarkGreen; }
            if (sColor == "#FFBDB76B") { pColor = Brushes.DarkKhaki; }
            if (sColor == "#FF8B008B") { pColor = Brushes.DarkMagenta; }
            if (sColor == "#FF556B2F") { pColor = Brushes.DarkOliveGreen; }
            if (sColor == "#FFFF8C00") { pColor = Brushes.DarkOrange; }
            if (sColor == "#FF9932CC") { pColor = Brushes.DarkOrchid; }
            if (sColor == "#FF8B0000") { pColor = Brushes.DarkRed; }
            if (sColor == "#FFE9967A") { pColor = Brushes.DarkSalmon; }
            if (sColor == "#FF8FBC8F") { pColor = Brushes.DarkSeaGreen; }
            if (sColor == "#FF483D8B") { pColor = Brushes.DarkSlateBlue; }
            if (sColor == "#FF2F4F4F") { pColor = Brushes.DarkSlateGray; }
            if (sColor == "#FF00CED1") { pColor = Brushes.DarkTurquoise; }
            if (sColor == "#FF9400D3") { pColor = Brushes.DarkViolet; }
            if (sColor == "#FFFF1493") { pColor = Brushes.DeepPink; }
            if (sColor == "#FF00BFFF") { pColor = Brushes.DeepSkyBlue; }
            if (sColor == "#FF696969") { pColor = Brushes.DimGray; }
            if (sColor == "#FF1E90FF") { pColor = Brushes.DodgerBlue; }
            if (sColor == "#FFB22222") { pColor = Brushes.Firebrick; }
            if (sColor == "#FFFFFAF0") { pColor = Brushes.FloralWhite; }
            if (sColor == "#FF228B22") { pColor = Brushes.ForestGreen; }
            if (sColor == "#FFFF00FF") { pColor = Brushes.Fuchsia; }
            if (sColor == "#FFDCDCDC") { pColor = Brushes.Gainsboro; }
            if (sColor == "#FFF8F8FF") { pColor = Brushes.GhostWhite; }
            if (sColor == "#FFFFD700") { pColor = Brushes.Gold; }
            if (sColor == "#FFDAA520") { pColor = Brushes.Goldenrod; }
            if (sColor == "#FF808080") { pColor = Brushes.Gray; }
            if (sColor == "#FF008000") { pColor = Brushes.Green; }
            if (sColor == "#FFADFF2F") { pColor = Brushes.GreenYellow; }
            if (sColor == "#FFF0FFF0") { pColor = Brushes.Honeydew; }
            if (sColor == "#FFFF69B4") { pColor = Brushes.HotPink; }
            if (sColor == "#FFCD5C5C") { pColor = Brushes.IndianRed; }
            if (sColor == "#FF4B0082") { pColor = Brushes.Indigo; }
            if (sColor == "#FFFFFFF0") { pColor = Brushes.Ivory; }
            if (sColor == "#FFF0E68C") { pColor = Brushes.Khaki; }
            if (sColor == "#FFE6E6FA") { pColor = Brushes.Lavender; }
            if (sColor == "#FFFFF0F5") { pColor = Brushes.LavenderBlush; }
            if (sColor == "#FF7CFC00") { pColor = Brushes.LawnGreen; }
            if (sColor == "#FFFFFACD") { pColor = Brushes.LemonChiffon; }
            if (sColor == "#FFADD8E6") { pColor = Brushes.LightBlue; }
            if (sColor == "#FFF08080") { pColor = Brushes.LightCoral; }
            if (sColor == "#FFE0FFFF") { pColor = Brushes.LightCyan; }
            if (sColor == "#FFFAFAD2") { pColor = Brushes.LightGoldenrodYellow; }
            if (sColor == "#FFD3D3D3") { pColor = Brushes.LightGray; }
            if (sColor == "#FF90EE90") { pColor = Brushes.LightGreen; }
            if (sColor == "#FFFFB6C1") { pColor = Brushes.LightPink; }
            if (sColor == "#FFFFA07A") { pColor = Brushes.LightSalmon; }
            if (sColor == "#FF20B2AA") { pColor = Brushes.LightSeaGreen; }
            if (sColor == "#FF87CEFA") { pColor = Brushes.LightSkyBlue; }
            if (sColor == "#FF778899") { pColor = Brushes.LightSlateGray; }
            if (sColor == "#FFB0C4DE") { pColor = Brushes.LightSteelBlue; }
            if (sColor == "#FFFFFFE0") { pColor = Brushes.LightYellow; }
            if (sColor == "#FF00FF00") { pColor = Brushes.Lime; }
            if (sColor == "#FF32CD32") { pColor = Brushes.LimeGreen; }
            if (sColor == "#FFFAF0E6") { pColor = Brushes.Linen; }
            if (sColor == "#FFFF00FF") { pColor = Brushes.Magenta; }
            if (sColor == "#FF800000") { pColor = Brushes.Maroon; }
            if (sColor == "#FF66CDAA") { pColor = Brushes.MediumAquamarine; }
            if (sColor == "#FF0000CD") { pColor = Brushes.MediumBlue; }
            if (sColor == "#FFBA55D3") { pColor = Brushes.MediumOrchid; }
            if (sColor == "#FF9370DB") { pColor = Brushes.MediumPurple; }
            if (sColor == "#FF3CB371") { pColor = Brushes.MediumSeaGreen; }
            if (sColor == "#FF7B68EE") { pColor = Brushes.MediumSlateBlue; }
            if (sColor == "#FF00FA9A") { pColor = Brushes.MediumSpringGreen; }
            if (sColor == "#FF48D1CC") { pColor = Brushes.MediumTurquoise; }
            if (sColor == "#FFC71585") { pColor = Brushes.MediumVioletRed; }
            if (sColor == "#FF191970") { pColor = Brushes.MidnightBlue; }
            if (sColor == "#FFF5FFFA") { pColor = Brushes.MintCream; }
            if (sColor == "#FFFFE4E1") { pColor = Brushes.MistyRose; }
            if (sColor == "#FFFFE4B5") { pColor = Brushes.Moccasin; }
            if (sColor == "#FFFFDEAD") { pColor = Brushes.NavajoWhite; }
            if (sColor == "#FF000080") { pColor = Brushes.Navy; }
            if (sColor == "#FFFDF5E6") { pColor = Brushes.OldLace; }
            if (sColor == "#FF808000") { pColor = Brushes.Olive; }
            if (sColor == "#FF6B8E23") { pColor = Brushes.OliveDrab; }
            if (sColor == "#FFFFA500") { pColor = Brushes.Orange; }
            if (sColor == "#FFFF4500") { pColor = Brushes.OrangeRed; }
            if (sColor == "#FFDA70D6") { pColor = Brushes.Orchid; }
            if (sColor == "#FFEEE8AA") { pColor = Brushes.PaleGoldenrod; }
            if (sColor == "#FF98FB98") { pColor = Brushes.PaleGreen; }
            if (sColor == "#FFAFEEEE") { pColor = Brushes.PaleTurquoise; }
            if (sColor == "#FFDB7093") { pColor = Brushes.PaleVioletRed; }
            if (sColor == "#FFFFEFD5") { pColor = Brushes.PapayaWhip; }
            if (sColor == "#FFFFDAB9") { pColor = Brushes.PeachPuff; }
            if (sColor == "#FFCD853F") { pColor = Brushes.Peru; }
            if (sColor == "#FFFFC0CB") { pColor = Brushes.Pink; }
            if (sColor == "#FFDDA0DD") { pColor = Brushes.Plum; }
            if (sColor == "#FFB0E0E6") { pColor = Brushes.PowderBlue; }
            if (sColor == "#FF800080") { pColor = Brushes.Purple; }
            if (sColor == "#FFFF0000") { pColor = Brushes.Red; }
            if (sColor == "#FFBC8F8F") { pColor = Brushes.RosyBrown; }
            if (sColor == "#FF4169E1") { pColor = Brushes.RoyalBlue; }
            if (sColor == "#FF8B4513") { pColor = Brushes.SaddleBrown; }
            if (sColor == "#FFFA8072") { pColor = Brushes.Salmon; }
            if (sColor == "#FFF4A460") { pColor = Brushes.SandyBrown; }
            if (sColor == "#FF2E8B57") { pColor = Brushes.SeaGreen; }
            if (sColor == "#FFFFF5EE") { pColor = Brushes.SeaShell; }
            if (sColor == "#FFA0522D") { pColor = Brushes.Sienna; }
            if (sColor == "#FFC0C0C0") { pColor = Brushes.Silver; }
            if (sColor == "#FF87CEEB") { pColor = Brushes.SkyBlue; }
            if (sColor == "#FF6A5ACD") { pColor = Brushes.SlateBlue; }
            if (sColor == "#FF708090") { pColor = Brushes.SlateGray; }
            if (sColor == "#FFFFFAFA") { pColor = Brushes.Snow; }
            if (sColor == "#FF00FF7F") { pColor = Brushes.SpringGreen; }
            if (sColor == "#FF4682B4") { pColor = Brushes.SteelBlue; }
            if (sColor == "#FFD2B48C") { pColor = Brushes.Tan; }
            if (sColor == "#FF008080") { pColor = Brushes.Teal; }
            if (sColor == "#FFD8BFD8") { pColor = Brushes.Thistle; }
            if (sColor == "#FFFF6347") { pColor = Brushes.Tomato; }
            if (sColor == "#00FFFFFF") { pColor = Brushes.Transparent; }
            if (sColor == "#FF40E0D0") { pColor = Brushes.Turquoise; }
            if (sColor == "#FFEE82EE") { pColor = Brushes.Violet; }
            if (sColor == "#FFF5DEB3") { pColor = Brushes.Wheat; }
            if (sColor == "#FFFFFFFF") { pColor = Brushes.White; }
            if (sColor == "#FFF5F5F5") { pColor = Brushes.WhiteSmoke; }
            if (sColor == "#FFFFFF00") { pColor = Brushes.Yellow; }
            if (sColor == "#FF9ACD32") { pColor = Brushes.YellowGreen; }
            return pColor;
        }

    }
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Cached instances, one per distinct input series, shared by every call made through the
		/// factory methods below.
		/// </summary>
		private OBVIVAN_BounceBack[] cacheOBVIVAN_BounceBack;
		/// <summary>
		/// Builds the indicator on the calling script's own Input series.
		/// </summary>
		public OBVIVAN_BounceBack OBVIVAN_BounceBack()
		{
			return OBVIVAN_BounceBack(Input);
		}

		public OBVIVAN_BounceBack OBVIVAN_BounceBack(ISeries<double> input)
		{
			// Returns an existing instance whose input matches; otherwise CacheIndicator creates
			// one and adds it to the cache array.
			if (cacheOBVIVAN_BounceBack != null)
				for (int idx = 0; idx < cacheOBVIVAN_BounceBack.Length; idx++)
					if (cacheOBVIVAN_BounceBack[idx] != null &&  cacheOBVIVAN_BounceBack[idx].EqualsInput(input))
						return cacheOBVIVAN_BounceBack[idx];
			return CacheIndicator<OBVIVAN_BounceBack>(new OBVIVAN_BounceBack(), input, ref cacheOBVIVAN_BounceBack);
		}
	}
}

#endregion
