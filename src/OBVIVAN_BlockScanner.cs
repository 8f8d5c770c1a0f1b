/*
 * Watches live ticks for sudden jumps in the running volume of the current bar and marks each jump
 * above a size threshold as a block at the bid, at the ask or between them. OnBarUpdate skips
 * historical bars and, once the data has loaded, calls ScanTickForBlock. That method compares
 * Volume[0] with the value kept from the previous tick, draws a line and a label for each block
 * and keeps a net signed total in contracts. In the Configure state the display settings can be
 * written to, or read back from, a one-line comma-separated template file, with FindColor and
 * FindDashStyleValue turning the saved text back into a brush and a dash style. readBlockSize
 * separately loads comma-separated block records from a per-instrument file into recordedList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Chart overlay indicator whose scanning state lives in instance fields kept between ticks, so
	/// ScanTickForBlock relies on being called once per update, in order.
	/// </summary>
	public class OBVIVAN_BlockScanner : Indicator
	{
    /// <summary>
    /// One recorded block: its bar number, its type (bid, ask or market), its time and its volume.
    /// </summary>
    public class ABC123SBlockInformation
    {
        /// <summary>
        /// Bar index, taken from the first column of a record file.
        /// </summary>
        public int BarNumber;
        public string VolumeType;
        /// <summary>
        /// Parsed from the third column with DateTime.Parse.
        /// </summary>
        public DateTime TimeStamp;
        public double Volume;
        /// <summary>
        /// Copies each argument into the matching field without checks; readBlockSize builds one of
        /// these per parsed line.
        /// </summary>
        public ABC123SBlockInformation(int nBarNumber, string sVolumeType, DateTime tTimeStamp, double dVolume)
        {
            BarNumber = nBarNumber;
            VolumeType = sVolumeType;
            TimeStamp = tTimeStamp;
            Volume = dVolume;
        }
    }

    /// <summary>
    /// Holds BarsPeriod.Value, copied in the Configure state; it is the numeric period of the
    /// chart's bar type and appears only in the record file name built by readBlockSize.
    /// </summary>
    private int tChartTimeFrameInMinutes = 1;
    /// <summary>
    /// Volume[0] as read on the current call: the running volume of the bar in progress.
    /// </summary>
    public double                 Volume0;
    /// <summary>
    /// Volume0 from the previous call, saved at the end of every ScanTickForBlock call whether or
    /// not a block was found; it starts at 0.
    /// </summary>
    public double                Volume1;
    /// <summary>
    /// Index used in the tags of the horizontal and vertical block lines. It cycles, so a new line
    /// with a reused tag replaces the old one instead of adding another; see the wrap-around in
    /// ScanTickForBlock for the exact sequence.
    /// </summary>
    public int                blocknumber;
    /// <summary>
    /// Net block volume: ask blocks add their size, bid blocks subtract it, and blocks at neither
    /// price leave it unchanged. Example: an 80-lot ask block followed by a 60-lot bid block leaves
    /// 20.
    /// </summary>
    public double contracts;
    /// <summary>
    /// Incremented once per drawn block and never reset.
    /// </summary>
    public int number;
    /// <summary>
    /// Set when the indicator reaches State.DataLoaded; OnBarUpdate does no scanning before that.
    /// </summary>
    private bool                bDataLoaded;
    /// <summary>
    /// Filled by readBlockSize, which clears it before adding the parsed records.
    /// </summary>
    List<ABC123SBlockInformation> recordedList = new List<ABC123SBlockInformation>();
    /// <summary>
    /// The tick-to-tick rise in bar volume must be strictly greater than this to count as a block.
    /// With 50, a rise of 51 counts and a rise of exactly 50 does not.
    /// </summary>
    private int nLargeBlockSize0 = 50;
    private int nMaxMajorLines   = 5;
    private System.Windows.Media.Brush eSwingTradeColor = System.Windows.Media.Brushes.Ivory; 
    private int nLineWidth = 1;
    /// <summary>
    /// Suffix for the text label tags. It is incremented after every label and never reset or
    /// wrapped, so each block keeps its own label on the chart, unlike the recycled line tags.
    /// </summary>
    private int nBid;
    /// <summary>
    /// False until the first qualifying volume jump after loading. That first jump only sets this
    /// flag and draws nothing.
    /// </summary>
    public bool bFirstTick = false;
    private NinjaTrader.Gui.DashStyleHelper    eLevel2LineStyle = NinjaTrader.Gui.DashStyleHelper.Solid;
    private bool bDisplayHorizontalLine = true;
    private bool bDisplayVerticalLine = false;
    /// <summary>
    /// Number of ticks above the block price at which its label is placed; the TickOffset setter
    /// keeps it at 0 or more.
    /// </summary>
    private int nTickOffset   = 3;
    private bool bSaveTemplate   = false;
    private bool bLoadTemplate   = false;
    /// <summary>
    /// Forms the first part of the template file name used by SaveTemplateParameters and
    /// readParameters.
    /// </summary>
    private string sReportName = "Block Scanner Report";

    
		/// <summary>
		/// Platform lifecycle callback; it handles the defaults, configuration and data-loaded
		/// states.
		/// </summary>
		protected override void OnStateChange()
		{
            
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_BlockScanner";
				// Per-tick calculation lets ScanTickForBlock see volume arrive in small steps
				// between calls. Computed only at bar close, each call would compare a whole
				// finished bar's volume with the previous bar's.
				Calculate									= Calculate.OnEachTick;
				// Block lines and labels are drawn on the price panel at traded prices.
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= false;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
                IsAutoScale                                 = false;
                string vendorName = "GarsaLio";
                string yourName = "ABC123Trader";
                string UserEmail = "register@vendor.example";
                string UserWebsite = "https://vendor.example";
                // Passes the strings above to the platform's vendor licensing call, together with
                // a callback that returns false.
                VendorLicense(yourName, vendorName, UserWebsite, UserEmail, () => false);

            }
			else if (State == State.Configure)
			{
                // Captured here for use in readBlockSize's file path.
                tChartTimeFrameInMinutes = BarsPeriod.Value;
                // Clears the display name assigned in SetDefaults.
                Name = "";
                
                // Saving runs before loading, so with both flags on, the current settings are
                // written and then read straight back from the same file. They stay as they were,
                // except for values that do not round-trip through text, such as a color FindColor
                // does not recognise, which comes back as Green.
                if (bSaveTemplate)
                {
                    SaveTemplateParameters();
                    
                }
                if (bLoadTemplate)
                {
                    // The return value is ignored; if the template file does not exist, the
                    // current settings stay as they are.
                    readParameters();
                    
                }
                
                
			}
            else if (State == State.DataLoaded)
            {
                // Gate read by OnBarUpdate. DataLoaded follows Configure, so any template loading
                // has finished before scanning can begin.
                bDataLoaded = true;
            }


        }



    /// <summary>
    /// Called by the platform for each bar update; with per-tick calculation that is once per
    /// incoming tick.
    /// </summary>
    protected override void OnBarUpdate()
		{
		
			
				// Historical bars are skipped, so blocks are found only in real-time data, and
				// Volume1 is first assigned on the first real-time update.
				if (State == State.Historical) return;
				
					
					if ( bDataLoaded )
					{
                    ScanTickForBlock();
                    }

                
		}
        






        /// <summary>
        /// Detects a block from the rise in the bar's running volume since the previous call, then
        /// classifies it by comparing the last price with the current bid and ask. Example with
        /// LargeBlockSize 50: Volume1 is 120 and a tick brings Volume[0] to 200, so the rise is 80
        /// &gt; 50 and an 80-lot block is drawn at Close[0]. When a new bar starts, Volume[0] falls
        /// back to the new bar's first volume, the difference is negative, and no block is reported
        /// for that tick.
        /// </summary>
        public void ScanTickForBlock()
        {
            Volume0 = Volume[0];
            // The threshold is tested against the difference, not the bar total, so volume that
            // builds up gradually over a bar never counts. Only the rise between two consecutive
            // calls does.
            if (Volume0 - Volume1 > nLargeBlockSize0)
            {
                // Volume1 starts at 0, so the first difference measured is all the volume the bar
                // had already accumulated. The first jump over the threshold only sets bFirstTick
                // and is not drawn; every later jump is.
                if (!bFirstTick)
                {
                    bFirstTick = true;
                }
                else
                {

                    // The trade price is compared with the current bid by exact double equality. A
                    // block at the bid counts as selling and takes the block size off the running total.
                    if (Close[0] == GetCurrentBid())
                    {
                        // Unlike the ask and market branches, this draws the horizontal line even
                        // when DisplayHorizontalLine is off, with a fixed dash style and width 2
                        // instead of Level2LineStyle and LineWidth. The vertical line below uses
                        // the same fixed style.
                        Draw.HorizontalLine(this, "block" + blocknumber.ToString(), false, Close[0], eSwingTradeColor, NinjaTrader.Gui.DashStyleHelper.Dash, 2);
                        // This subtracts the size of the block (Volume0 - Volume1), not the whole
                        // bar's running volume (Volume0).
                        contracts -= (Volume0 - Volume1);
                        // The label sits nTickOffset ticks above the price on the current bar.
                        // With TickSize 0.25 and offset 3 it is 0.75 above Close[0]. Its tag uses
                        // nBid, so labels are never replaced.
                        Draw.Text(this, "Block" + nBid, "BID: " + (Volume0 - Volume1).ToString(), 0, Close[0] + nTickOffset * TickSize);
                        nBid++;
                        if (bDisplayVerticalLine)
                        { Draw.VerticalLine(this, "vertical" + blocknumber.ToString(), Time[0], eSwingTradeColor, NinjaTrader.Gui.DashStyleHelper.Dash, 2); }
                    }

                    else if (Close[0] == GetCurrentAsk())
                    {
                        // A block at the ask counts as buying and adds the block size
                        // to the net total.
                        contracts += (Volume0 - Volume1);

                        // Drawn only when DisplayHorizontalLine is on. It reuses the tag of the
                        // line drawn at the same blocknumber in the previous cycle, replacing that
                        // older line.
                        if (bDisplayHorizontalLine)
                        { Draw.HorizontalLine(this, "block" + blocknumber.ToString(), false, Close[0], eSwingTradeColor, eLevel2LineStyle, nLineWidth); }
                        Draw.Text(this, "Block" + nBid, "ASK: " + (Volume0 - Volume1).ToString(), 0, Close[0] + nTickOffset * TickSize);
                        nBid++;
                        if (bDisplayVerticalLine)
                        {
                            // Marks the block's bar time with the user's line style and width.
                            Draw.VerticalLine(this, "vertical" + blocknumber.ToString(), Time[0], eSwingTradeColor, eLevel2LineStyle, nLineWidth, true);
                        }
                    }
                    else
                    {

                        // Reached when the price equals neither the bid nor the ask. The block is
                        // drawn like an ask block but leaves contracts unchanged.
                        if (bDisplayHorizontalLine)
                        { Draw.HorizontalLine(this, "block" + blocknumber.ToString(), false, Close[0], eSwingTradeColor, eLevel2LineStyle, nLineWidth); }
                        // Same label placement as the other branches, with the block size after a
                        // "Market" prefix.
                        Draw.Text(this, "Block" + nBid, "Market: " + (Volume0 - Volume1).ToString(), 0, Close[0] + nTickOffset * TickSize);
                        nBid++;
                        if (bDisplayVerticalLine)
                        {
                            Draw.VerticalLine(this, "vertical" + blocknumber.ToString(), Time[0], eSwingTradeColor, eLevel2LineStyle, nLineWidth, true);
                        }

                    }


                    number++;
                    // Wrap-around of the line tag index. With MaxMajorLines 5 and blocknumber
                    // starting at 0, the tags run block0, block1 … block5, then block1 … block5
                    // again, so block0 is drawn once and kept while five tags are recycled. With 0
                    // or a negative value the equality never holds after the first block, so the
                    // tags grow without limit and no line is ever replaced.
                    if (blocknumber == nMaxMajorLines)
                    {
                        blocknumber = 0;
                    }
                    blocknumber++;
                 }
            }
            // Runs on every call, including ticks with no block and the skipped first jump, so
            // each comparison is against the immediately preceding tick.
            Volume1 = Volume0;
        }


        /// <summary>
        /// Loads block records from a comma-separated file under the user's Documents folder into
        /// recordedList, replacing its contents; nothing happens if the file does not exist. Each
        /// line needs at least four fields, in this order: bar number, volume type, time, volume.
        /// Empty fields are dropped by the split, so an empty field shifts the later columns left.
        /// </summary>
        public void readBlockSize()
        {
            // The file name is a space, the instrument's full name, a space, the bar period value
            // and "Volume.csv", inside the RMTradeFiles folder. The reader below rebuilds the same
            // path.
            string path1 = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\RMTradeFiles\\ " + Instrument.FullName + " " + tChartTimeFrameInMinutes + "Volume.csv");

            if (System.IO.File.Exists(path1))
            {
                char[] delimiter = new char[] { ',' };
                string sLine;
                string[] split;
                int barNumber;
                string volumeType;
                DateTime tTime;
                double dVolume;
                var reader = new System.IO.StreamReader(System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\RMTradeFiles\\ " + Instrument.FullName + " " + tChartTimeFrameInMinutes + "Volume.csv"));

                // The first line is parsed separately from the loop below and is treated as a data
                // record, not a header.
                sLine = reader.ReadLine();
                // Cleared only after the file has been found and opened, so a missing file leaves
                // the earlier list in place.
                recordedList.Clear();
                split = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                barNumber = int.Parse(split[0]);
                volumeType = split[1];
                // DateTime.Parse and double.Parse use the current culture, so the file must use
                // that culture's date and decimal formats.
                tTime = DateTime.Parse(split[2]);
                dVolume = double.Parse(split[3]);

                recordedList.Add(new ABC123SBlockInformation(barNumber, volumeType, tTime, dVolume));
                // Reads until ReadLine returns null at end of file, parsing each remaining line
                // the same way as the first.
                while ((sLine = reader.ReadLine()) != null)
                {
                    split = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                    barNumber = int.Parse(split[0]);
                    volumeType = split[1];
                    tTime = DateTime.Parse(split[2]);
                    dVolume = double.Parse(split[3]);
                    recordedList.Add(new ABC123SBlockInformation(barNumber, volumeType, tTime, dVolume));
                }
                reader.Close();
            }

        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Large Block Size", GroupName = "Volume Blocks")]
        public int LargeBlockSize0
        {
            // No range check. With 0, any rise in volume between two calls is a block; a negative
            // value also counts calls with no rise at all.
            get
            { return nLargeBlockSize0; }
            set
            { nLargeBlockSize0 = value; }
        }




        /// <summary>
        /// How many line tags are recycled. See the wrap-around in ScanTickForBlock.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Number of Block Lines", GroupName = "Volume Blocks")]
        public int MaxMajorLines
        {
            // No range check. With 1, the tags go block0, then block1, and block1 is reused for
            // every later line.
            get
            { return nMaxMajorLines; }
            set
            { nMaxMajorLines = value; }
        }




        /// <summary>
        /// Brushes are kept out of XML serialization; the string property below carries the color
        /// instead.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Block Trade Color", Description = "", Order = 2, GroupName = "Parameters")]
        public System.Windows.Media.Brush SwingTradeColor
        {
            get { return eSwingTradeColor; }
            set { eSwingTradeColor = value; }
        }


        /// <summary>
        /// Hidden from the property grid; it converts between the brush and its text form with the
        /// platform's Serialize helpers.
        /// </summary>
        [Browsable(false)]
        public string eSwingTradeColorSerialize
        {
            get { return Serialize.BrushToString(eSwingTradeColor); }
            set { eSwingTradeColor = Serialize.StringToBrush(value); }
        }


        [Display(Name = "Line Width", Order = 4, GroupName = "Parameters")]
        public int LineWidth
        {
            get { return nLineWidth; }
            // Clamps to at least 1, so 0 or -3 becomes 1. readParameters writes the field directly
            // and bypasses this clamp.
            set { nLineWidth = Math.Max(1, value); }
        }


        /// <summary>
        /// Applies to the ask and market block lines; bid lines use a fixed dash style.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Parameters", Order = 3)]
        public NinjaTrader.Gui.DashStyleHelper Level2LineStyle
        {
            get
            { return eLevel2LineStyle; }
            set
            { eLevel2LineStyle = value; }
        }

        /// <summary>
        /// Checked only in the ask and market branches of ScanTickForBlock.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Horizontal Line", GroupName = "Parameters", Order = 0)]
        public bool DisplayHorizontalLine
        {
            get
            { return bDisplayHorizontalLine; }
            set
            { bDisplayHorizontalLine = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Vertical Line", GroupName = "Parameters", Order = 1)]
        public bool DisplayVerticalLine
        {
            // When on, each block also gets a vertical line at its bar time, tagged by blocknumber
            // like the horizontal lines and replaced in the same cycle.
            get
            { return bDisplayVerticalLine; }
            set
            { bDisplayVerticalLine = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Tick Offset", GroupName = "Parameters", Order = 8)]
        public int TickOffset
        {
            get { return nTickOffset; }
            // Clamps at 0, so labels are never placed below the block price. readParameters
            // bypasses this setter as well.
            set { nTickOffset = Math.Max(0, value); }
        }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        {
            // Read only in the Configure state, so it takes effect when the indicator is
            // configured, not while it runs. The flag is not cleared after saving.
            get
            { return bSaveTemplate; }
            set
            { bSaveTemplate = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        {
            // Like SaveTemplate, read in Configure. Loading replaces the eight saved settings
            // before any scanning starts.
            get
            { return bLoadTemplate; }
            set
            { bLoadTemplate = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
        [Browsable(false)]
        public string ReportName
        {
            // Hidden from the property grid; its value starts the template file name.
            get
            { return sReportName; }
            set
            { sReportName = value; }
        }


        /// <summary>
        /// Writes the current display settings as one comma-separated line to a file in the
        /// ABC123IndicatorTemplates folder under the user's Documents, creating the folder if
        /// needed and overwriting any earlier file of the same name. readParameters reads the
        /// fields back by position, so the order here and the order there must stay the same.
        /// </summary>
        public void SaveTemplateParameters()
        {

            // The folder path is built from the expanded user profile, and the writer below builds
            // the file path the same way.
            string sTemplateFolder = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");

            if (!System.IO.Directory.Exists(sTemplateFolder))
            {
                System.IO.Directory.CreateDirectory(sTemplateFolder);
            }

            string header = "";
            var writer = new System.IO.StreamWriter(System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BlockScanner.csv"));


            // Fields in order: block size, line count, color, line width, line style, horizontal
            // flag, vertical flag, tick offset. The brush becomes text through its ToString, which
            // for a solid color brush gives a hex string such as #FFFFFFF0 that FindColor can
            // match. Enums become their names and bools become True or False, which
            // FindDashStyleValue and bool.Parse accept.
            header = nLargeBlockSize0
            + "," + nMaxMajorLines
            + "," + eSwingTradeColor
            + "," + nLineWidth
            + "," + eLevel2LineStyle
            + "," + bDisplayHorizontalLine
            + "," + bDisplayVerticalLine
            + "," + nTickOffset;

           





            writer.WriteLine(header);
            writer.Close();
        }

        /// <summary>
        /// Reads the template file written by SaveTemplateParameters and assigns the eight values
        /// straight to the backing fields, so the LineWidth and TickOffset clamps are not applied.
        /// Returns true after reading and false when the file does not exist, in which case every
        /// setting stays unchanged.
        /// </summary>
        public bool readParameters()
        {

            string fileName = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BlockScanner.csv");
            if (System.IO.File.Exists(fileName))
            {
                char[] delimiter = new char[] { ',' };
                string ReadLine;
                string[] split;

                var reader = new System.IO.StreamReader(System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_BlockScanner.csv"));


                ReadLine = reader.ReadLine();


                // The line must hold at least eight non-empty fields. Extra fields are ignored,
                // and fewer make the indexing below throw.
                split = ReadLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                nLargeBlockSize0 = int.Parse(split[0]);
                nMaxMajorLines = int.Parse(split[1]);
                // A color string FindColor does not know becomes Green, and a style name
                // FindDashStyleValue does not know becomes Solid.
                eSwingTradeColor = FindColor(split[2]);
                nLineWidth = int.Parse(split[3]);
                eLevel2LineStyle = FindDashStyleValue(split[4]);
                bDisplayHorizontalLine = bool.Parse(split[5]);
                bDisplayVerticalLine = bool.Parse(split[6]);
                nTickOffset = int.Parse(split[7]);

                reader.Close();

                return true;
            }
            else
            {


                return false;
            }
        }



        /// <summary>
        /// Maps a dash style name to the enum through separate if statements. Any other text,
        /// including null, keeps the Solid default, and matching is case-sensitive, so "dash"
        /// returns Solid.
        /// </summary>
        public NinjaTrader.Gui.DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            NinjaTrader.Gui.DashStyleHelper eDashStyle = NinjaTrader.Gui.DashStyleHelper.Solid;
            if (sEnumType == "Solid")
            {
                eDashStyle = NinjaTrader.Gui.DashStyleHelper.Solid;
            }
            if (sEnumType == "Dash")
            {
                eDashStyle = NinjaTrader.Gui.DashStyleHelper.Dash;
            }
            if (sEnumType == "DashDotDot")
            {
                eDashStyle = NinjaTrader.Gui.DashStyleHelper.DashDotDot;
            }
            if (sEnumType == "Dot")
            {
                eDashStyle = NinjaTrader.Gui.DashStyleHelper.Dot;
            }
            if (sEnumType == "DashDot")
            {
                eDashStyle = NinjaTrader.Gui.DashStyleHelper.DashDot;
            }


            return eDashStyle;
        }

        /// <summary>
        /// Same pattern for plot style names. Twelve names are recognised, matched
        /// case-sensitively, and anything else returns Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle ePlotStyle = PlotStyle.Line;
            if (sEnumType == "Line")
            {
                ePlotStyle = PlotStyle.Line;
            }
            if (sEnumType == "Bar")
            {
                ePlotStyle = PlotStyle.Bar;
            }
            if (sEnumType == "Block")
            {
                ePlotStyle = PlotStyle.Block;
            }
            if (sEnumType == "Cross")
            {
                ePlotStyle = PlotStyle.Cross;
            }
            if (sEnumType == "Dot")
            {
                ePlotStyle = PlotStyle.Dot;
            }
            if (sEnumType == "Hash")
            {
                ePlotStyle = PlotStyle.Hash;
            }
            if (sEnumType == "HLine")
            {
                ePlotStyle = PlotStyle.HLine;
            }
            if (sEnumType == "Square")
            {
                ePlotStyle = PlotStyle.Square;
            }
            if (sEnumType == "TriangleDown")
            {
                ePlotStyle = PlotStyle.TriangleDown;
            }
            if (sEnumType == "TriangleLeft")
            {
                ePlotStyle = PlotStyle.TriangleLeft;
            }
            if (sEnumType == "TriangleRight")
            {
                ePlotStyle = PlotStyle.TriangleRight;
            }
            if (sEnumType == "TriangleUp")
            {
                ePlotStyle = PlotStyle.TriangleUp;
            }



            return ePlotStyle;
        }


        /// <summary>
        /// Maps a color string of the #AARRGGBB form with uppercase hex to a named brush; any other
        /// string returns Green. Every check runs rather than stopping at the first match, so when
        /// two names share a code the later one wins: #FF00FFFF returns Cyan, not Aqua, and
        /// #FFFF00FF returns Magenta, not Fuchsia. Lowercase hex, or a color with no name in this
        /// list, also comes back as Green.
        /// </summary>
        public System.Windows.Media.Brush FindColor(string sColor)
        {
            
          System.Windows.Media.Brush Colour = System.Windows.Media.Brushes.Green;

            if (sColor == "#FFF0F8FF")
            {
                Colour = System.Windows.Media.Brushes.AliceBlue;
            }
            if (sColor == "#FFFAEBD7")
            {
                Colour = System.Windows.Media.Brushes.AntiqueWhite;
            }
            if (sColor == "#FF00FFFF")
            {
                Colour = System.Windows.Media.Brushes.Aqua;
            }
            if (sColor == "#FF7FFFD4")
            {
                Colour = System.Windows.Media.Brushes.Aquamarine;
            }
            if (sColor == "#FFF0FFFF")
            {
                Colour = System.Windows.Media.Brushes.Azure;
            }
            if (sColor == "#FFF5F5DC")
            {
                Colour = System.Windows.Media.Brushes.Beige;
            }
            if (sColor == "#FFFFE4C4")
            {
                Colour = System.Windows.Media.Brushes.Bisque;
            }
            if (sColor == "#FF000000")
            {
                Colour = System.Windows.Media.Brushes.Black;
            }
            if (sColor == "#FFFFEBCD")
            {
                Colour = System.Windows.Media.Brushes.BlanchedAlmond;
            }
            if (sColor == "#FF0000FF")
            {
                Colour = System.Windows.Media.Brushes.Blue;
            }
            if (sColor == "#FF8A2BE2")
            {
                Colour = System.Windows.Media.Brushes.BlueViolet;
            }
            if (sColor == "#FFA52A2A")
            {
                Colour = System.Windows.Media.Brushes.Brown;
            }
            if (sColor == "#FFDEB887")
            {
                Colour = System.Windows.Media.Brushes.BurlyWood;
            }
            if (sColor == "#FF5F9EA0")
            {
                Colour = System.Windows.Media.Brushes.CadetBlue;
            }
            if (sColor == "#FF7FFF00")
            {
                Colour = System.Windows.Media.Brushes.Chartreuse;
            }
            if (sColor == "#FFD2691E")
            {
                Colour = System.Windows.Media.Brushes.Chocolate;
            }
            if (sColor == "#FFFF7F50")
            {
                Colour = System.Windows.Media.Brushes.Coral;
            }
            if (sColor == "#FF6495ED")
            {
                Colour = System.Windows.Media.Brushes.CornflowerBlue;
            }
            if (sColor == "#FFFFF8DC")
            {
                Colour = System.Windows.Media.Brushes.Cornsilk;
            }
            if (sColor == "#FFDC143C")
            {
                Colour = System.Windows.Media.Brushes.Crimson;
            }
            if (sColor == "#FF00FFFF")
            {
                Colour = System.Windows.Media.Brushes.Cyan;
            }
            if (sColor == "#FF00008B")
            {
                Colour = System.Windows.Media.Brushes.DarkBlue;
            }
            if (sColor == "#FF008B8B")
            {
                Colour = System.Windows.Media.Brushes.DarkCyan;
            }
            if (sColor == "#FFB8860B")
            {
                Colour = System.Windows.Media.Brushes.DarkGoldenrod;
            }
            if (sColor == "#FFA9A9A9")
            {
                Colour = System.Windows.Media.Brushes.DarkGray;
            }
            if (sColor == "#FF006400")
            {
                Colour = System.Windows.Media.Brushes.DarkGreen;
            }
            if (sColor == "#FFBDB76B")
            {
                Colour = System.Windows.Media.Brushes.DarkKhaki;
            }
            if (sColor == "#FF8B008B")
            {
                Colour = System.Windows.Media.Brushes.DarkMagenta;
            }
            if (sColor == "#FF556B2F")
            {
                Colour = System.Windows.Media.Brushes.DarkOliveGreen;
            }
            if (sColor == "#FFFF8C00")
            {
                Colour = System.Windows.Media.Brushes.DarkOrange;
            }
            if (sColor == "#FF9932CC")
            {
                Colour = System.Windows.Media.Brushes.DarkOrchid;
            }
            if (sColor == "#FF8B0000")
            {
                Colour = System.Windows.Media.Brushes.DarkRed;
            }
            if (sColor == "#FFE9967A")
            {
                Colour = System.Windows.Media.Brushes.DarkSalmon;
            }
            if (sColor == "#FF8FBC8F")
            {
                Colour = System.Windows.Media.Brushes.DarkSeaGreen;
            }
            if (sColor == "#FF483D8B")
            {
                Colour = System.Windows.Media.Brushes.DarkSlateBlue;
            }
            if (sColor == "#FF2F4F4F")
            {
                Colour = System.Windows.Media.Brushes.DarkSlateGray;
            }
            if (sColor == "#FF00CED1")
            {
                Colour = System.Windows.Media.Brushes.DarkTurquoise;
            }
            if (sColor == "#FF9400D3")
            {
                Colour = System.Windows.Media.Brushes.DarkViolet;
            }
            if (sColor == "#FFFF1493")
            {
                Colour = System.Windows.Media.Brushes.DeepPink;
            }
            if (sColor == "#FF00BFFF")
            {
                Colour = System.Windows.Media.Brushes.DeepSkyBlue;
            }
            if (sColor == "#FF696969")
            {
                Colour = System.Windows.Media.Brushes.DimGray;
            }
            if (sColor == "#FF1E90FF")
            {
                Colour = System.Windows.Media.Brushes.DodgerBlue;
            }
            if (sColor == "#FFB22222")
            {
                Colour = System.Windows.Media.Brushes.Firebrick;
            }
            if (sColor == "#FFFFFAF0")
            {
                Colour = System.Windows.Media.Brushes.FloralWhite;
            }
            if (sColor == "#FF228B22")
            {
                Colour = System.Windows.Media.Brushes.ForestGreen;
            }
            if (sColor == "#FFFF00FF")
            {
                Colour = System.Windows.Media.Brushes.Fuchsia;
            }
            if (sColor == "#FFDCDCDC")
            {
                Colour = System.Windows.Media.Brushes.Gainsboro;
            }
            if (sColor == "#FFF8F8FF")
            {
                Colour = System.Windows.Media.Brushes.GhostWhite;
            }
            if (sColor == "#FFFFD700")
            {
                Colour = System.Windows.Media.Brushes.Gold;
            }
            if (sColor == "#FFDAA520")
            {
                Colour = System.Windows.Media.Brushes.Goldenrod;
            }
            if (sColor == "#FF808080")
            {
                Colour = System.Windows.Media.Brushes.Gray;
            }
            if (sColor == "#FF008000")
            {
                Colour = System.Windows.Media.Brushes.Green;
            }
            if (sColor == "#FFADFF2F")
            {
                Colour = System.Windows.Media.Brushes.GreenYellow;
            }
            if (sColor == "#FFF0FFF0")
            {
                Colour = System.Windows.Media.Brushes.Honeydew;
            }
            if (sColor == "#FFFF69B4")
            {
                Colour = System.Windows.Media.Brushes.HotPink;
            }
            if (sColor == "#FFCD5C5C")
            {
                Colour = System.Windows.Media.Brushes.IndianRed;
            }
            if (sColor == "#FF4B0082")
            {
                Colour = System.Windows.Media.Brushes.Indigo;
            }
            if (sColor == "#FFFFFFF0")
            {
                Colour = System.Windows.Media.Brushes.Ivory;
            }
            if (sColor == "#FFF0E68C")
            {
                Colour = System.Windows.Media.Brushes.Khaki;
            }
            if (sColor == "#FFE6E6FA")
            {
                Colour = System.Windows.Media.Brushes.Lavender;
            }
            if (sColor == "#FFFFF0F5")
            {
                Colour = System.Windows.Media.Brushes.LavenderBlush;
            }
            if (sColor == "#FF7CFC00")
            {
                Colour = System.Windows.Media.Brushes.LawnGreen;
            }
            if (sColor == "#FFFFFACD")
            {
                Colour = System.Windows.Media.Brushes.LemonChiffon;
            }
            if (sColor == "#FFADD8E6")
            {
                Colour = System.Windows.Media.Brushes.LightBlue;
            }
            if (sColor == "#FFF08080")
            {
                Colour = System.Windows.Media.Brushes.LightCoral;
            }
            if (sColor == "#FFE0FFFF")
            {
                Colour = System.Windows.Media.Brushes.LightCyan;
            }
            if (sColor == "#FFFAFAD2")
            {
                Colour = System.Windows.Media.Brushes.LightGoldenrodYellow;
            }
            if (sColor == "#FFD3D3D3")
            {
                Colour = System.Windows.Media.Brushes.LightGray;
            }
            if (sColor == "#FF90EE90")
            {
                Colour = System.Windows.Media.Brushes.LightGreen;
            }
            if (sColor == "#FFFFB6C1")
            {
                Colour = System.Windows.Media.Brushes.LightPink;
            }
            if (sColor == "#FFFFA07A")
            {
                Colour = System.Windows.Media.Brushes.LightSalmon;
            }
            if (sColor == "#FF20B2AA")
            {
                Colour = System.Windows.Media.Brushes.LightSeaGreen;
            }
            if (sColor == "#FF87CEFA")
            {
                Colour = System.Windows.Media.Brushes.LightSkyBlue;
            }
            if (sColor == "#FF778899")
            {
                Colour = System.Windows.Media.Brushes.LightSlateGray;
            }
            if (sColor == "#FFB0C4DE")
            {
                Colour = System.Windows.Media.Brushes.LightSteelBlue;
            }
            if (sColor == "#FFFFFFE0")
            {
                Colour = System.Windows.Media.Brushes.LightYellow;
            }
            if (sColor == "#FF00FF00")
            {
                Colour = System.Windows.Media.Brushes.Lime;
            }
            if (sColor == "#FF32CD32")
            {
                Colour = System.Windows.Media.Brushes.LimeGreen;
            }
            if (sColor == "#FFFAF0E6")
            {
                Colour = System.Windows.Media.Brushes.Linen;
            }
            if (sColor == "#FFFF00FF")
            {
                Colour = System.Windows.Media.Brushes.Magenta;
            }
            if (sColor == "#FF800000")
            {
                Colour = System.Windows.Media.Brushes.Maroon;
            }
            if (sColor == "#FF66CDAA")
            {
                Colour = System.Windows.Media.Brushes.MediumAquamarine;
            }
            if (sColor == "#FF0000CD")
            {
                Colour = System.Windows.Media.Brushes.MediumBlue;
            }
            if (sColor == "#FFBA55D3")
            {
                Colour = System.Windows.Media.Brushes.MediumOrchid;
            }
            if (sColor == "#FF9370DB")
            {
                Colour = System.Windows.Media.Brushes.MediumPurple;
            }
            if (sColor == "#FF3CB371")
            {
                Colour = System.Windows.Media.Brushes.MediumSeaGreen;
            }
            if (sColor == "#FF7B68EE")
            {
                Colour = System.Windows.Media.Brushes.MediumSlateBlue;
            }
            if (sColor == "#FF00FA9A")
            {
                Colour = System.Windows.Media.Brushes.MediumSpringGreen;
            }
            if (sColor == "#FF48D1CC")
            {
                Colour = System.Windows.Media.Brushes.MediumTurquoise;
            }
            if (sColor == "#FFC71585")
            {
                Colour = System.Windows.Media.Brushes.MediumVioletRed;
            }
            if (sColor == "#FF191970")
            {
                Colour = System.Windows.Media.Brushes.MidnightBlue;
            }
            if (sColor == "#FFF5FFFA")
            {
                Colour = System.Windows.Media.Brushes.MintCream;
            }
            if (sColor == "#FFFFE4E1")
            {
                Colour = System.Windows.Media.Brushes.MistyRose;
            }
            if (sColor == "#FFFFE4B5")
            {
                Colour = System.Windows.Media.Brushes.Moccasin;
            }
            if (sColor == "#FFFFDEAD")
            {
                Colour = System.Windows.Media.Brushes.NavajoWhite;
            }
            if (sColor == "#FF000080")
            {
                Colour = System.Windows.Media.Brushes.Navy;
            }
            if (sColor == "#FFFDF5E6")
            {
                Colour = System.Windows.Media.Brushes.OldLace;
            }
            if (sColor == "#FF808000")
            {
                Colour = System.Windows.Media.Brushes.Olive;
            }
            if (sColor == "#FF6B8E23")
            {
                Colour = System.Windows.Media.Brushes.OliveDrab;
            }
            if (sColor == "#FFFFA500")
            {
                Colour = System.Windows.Media.Brushes.Orange;
            }
            if (sColor == "#FFFF4500")
            {
                Colour = System.Windows.Media.Brushes.OrangeRed;
            }
            if (sColor == "#FFDA70D6")
            {
                Colour = System.Windows.Media.Brushes.Orchid;
            }
            if (sColor == "#FFEEE8AA")
            {
                Colour = System.Windows.Media.Brushes.PaleGoldenrod;
            }
            if (sColor == "#FF98FB98")
            {
                Colour = System.Windows.Media.Brushes.PaleGreen;
            }
            if (sColor == "#FFAFEEEE")
            {
                Colour = System.Windows.Media.Brushes.PaleTurquoise;
            }
            if (sColor == "#FFDB7093")
            {
                Colour = System.Windows.Media.Brushes.PaleVioletRed;
            }
            if (sColor == "#FFFFEFD5")
            {
                Colour = System.Windows.Media.Brushes.PapayaWhip;
            }
            if (sColor == "#FFFFDAB9")
            {
                Colour = System.Windows.Media.Brushes.PeachPuff;
            }
            if (sColor == "#FFCD853F")
            {
                Colour = System.Windows.Media.Brushes.Peru;
            }
            if (sColor == "#FFFFC0CB")
            {
                Colour = System.Windows.Media.Brushes.Pink;
            }
            if (sColor == "#FFDDA0DD")
            {
                Colour = System.Windows.Media.Brushes.Plum;
            }
            if (sColor == "#FFB0E0E6")
            {
                Colour = System.Windows.Media.Brushes.PowderBlue;
            }
            if (sColor == "#FF800080")
            {
                Colour = System.Windows.Media.Brushes.Purple;
            }
            if (sColor == "#FFFF0000")
            {
                Colour = System.Windows.Media.Brushes.Red;
            }
            if (sColor == "#FFBC8F8F")
            {
                Colour = System.Windows.Media.Brushes.RosyBrown;
            }
            if (sColor == "#FF4169E1")
            {
                Colour = System.Windows.Media.Brushes.RoyalBlue;
            }
            if (sColor == "#FF8B4513")
            {
                Colour = System.Windows.Media.Brushes.SaddleBrown;
            }
            if (sColor == "#FFFA8072")
            {
                Colour = System.Windows.Media.Brushes.Salmon;
            }
            if (sColor == "#FFF4A460")
            {
                Colour = System.Windows.Media.Brushes.SandyBrown;
            }
            if (sColor == "#FF2E8B57")
            {
                Colour = System.Windows.Media.Brushes.SeaGreen;
            }
            if (sColor == "#FFFFF5EE")
            {
                Colour = System.Windows.Media.Brushes.SeaShell;
            }
            if (sColor == "#FFA0522D")
            {
                Colour = System.Windows.Media.Brushes.Sienna;
            }
            if (sColor == "#FFC0C0C0")
            {
                Colour = System.Windows.Media.Brushes.Silver;
            }
            if (sColor == "#FF87CEEB")
            {
                Colour = System.Windows.Media.Brushes.SkyBlue;
            }
            if (sColor == "#FF6A5ACD")
            {
                Colour = System.Windows.Media.Brushes.SlateBlue;
            }
            if (sColor == "#FF708090")
            {
                Colour = System.Windows.Media.Brushes.SlateGray;
            }
            if (sColor == "#FFFFFAFA")
            {
                Colour = System.Windows.Media.Brushes.Snow;
            }
            if (sColor == "#FF00FF7F")
            {
                Colour = System.Windows.Media.Brushes.SpringGreen;
            }
            if (sColor == "#FF4682B4")
            {
                Colour = System.Windows.Media.Brushes.SteelBlue;
            }
            if (sColor == "#FFD2B48C")
            {
                Colour = System.Windows.Media.Brushes.Tan;
            }
            if (sColor == "#FF008080")
            {
                Colour = System.Windows.Media.Brushes.Teal;
            }
            if (sColor == "#FFD8BFD8")
            {
                Colour = System.Windows.Media.Brushes.Thistle;
            }
            if (sColor == "#FFFF6347")
            {
                Colour = System.Windows.Media.Brushes.Tomato;
            }
            // The one entry with a zero alpha byte, so a brush saved as Transparent comes back as
            // Transparent.
            if (sColor == "#00FFFFFF")
            {
                Colour = System.Windows.Media.Brushes.Transparent;
            }
            if (sColor == "#FF40E0D0")
            {
                Colour = System.Windows.Media.Brushes.Turquoise;
            }
            if (sColor == "#FFEE82EE")
            {
                Colour = System.Windows.Media.Brushes.Violet;
            }
            if (sColor == "#FFF5DEB3")
            {
                Colour = System.Windows.Media.Brushes.Wheat;
            }
            if (sColor == "#FFFFFFFF")
            {
                Colour = System.Windows.Media.Brushes.White;
            }
            if (sColor == "#FFF5F5F5")
            {
                Colour = System.Windows.Media.Brushes.WhiteSmoke;
            }
            if (sColor == "#FFFFFF00")
            {
                Colour = System.Windows.Media.Brushes.Yellow;
            }
            if (sColor == "#FF9ACD32")
            {
                Colour = System.Windows.Media.Brushes.YellowGreen;
            }
            return Colour;

        }


    }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances created through the methods below, searched before a new one is made.
		/// </summary>
		private OBVIVAN_BlockScanner[] cacheOBVIVAN_BlockScanner;
		public OBVIVAN_BlockScanner OBVIVAN_BlockScanner()
		{
			// Uses the calling script's own Input series.
			return OBVIVAN_BlockScanner(Input);
		}

		public OBVIVAN_BlockScanner OBVIVAN_BlockScanner(ISeries<double> input)
		{
			// Returns a cached instance whose input matches, so repeated calls with the same input
			// share one indicator and its scanning state.
			if (cacheOBVIVAN_BlockScanner != null)
				for (int idx = 0; idx < cacheOBVIVAN_BlockScanner.Length; idx++)
					if (cacheOBVIVAN_BlockScanner[idx] != null && cacheOBVIVAN_BlockScanner[idx].EqualsInput(input))
						return cacheOBVIVAN_BlockScanner[idx];
			// With no match, CacheIndicator creates a new instance and registers it in the cache
			// array.
			return CacheIndicator<OBVIVAN_BlockScanner>(new OBVIVAN_BlockScanner(), input, ref cacheOBVIVAN_BlockScanner);
		}
	}
}

#endregion
