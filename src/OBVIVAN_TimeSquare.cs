/*
 * Draws time-boxed range rectangles on the price panel. A new block opens on any bar whose minute
 * is 0 or equals the pending boundary minute. While a block is open, its rectangle is redrawn each
 * bar to span the highest high and lowest low since it opened, and a second rectangle shades the
 * upper half of that range. OnBarUpdate keeps its running state in fields between bar calls: the
 * range, the start time, the box counter and the next boundary minute. Template save and load
 * write and read one comma-separated line in a folder under the user's Documents, and FindColor
 * turns the stored brush text back into named brushes.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using System.IO;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader;
using NinjaTrader.Custom;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Puts the Template property group first in the indicator's property grid.
    /// </summary>
    [CategoryOrder("Template", 0)]
	public class OBVIVAN_TimeSquare : Indicator
	{
		/// <summary>
		/// Defaults are set once in SetDefaults. In DataLoaded the optional template file work runs
		/// first and the boundary state is seeded afterwards, so a spacing read from a template is
		/// the one used for the first boundary.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_TimeSquare";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				
				IsSuspendedWhileInactive					= true;
				
				var NTname = "GarsaLio";
				var NTAuthor = "ABC123Trader";
				var NTemail = "register@vendor.example";
				var NTwebsite = "https://www.vendor.example";
				VendorLicense(NTAuthor, NTname, NTwebsite, NTemail);
			}
			else if (State == State.DataLoaded){
				// Save runs before load, so when both boxes are ticked the current settings are
				// written and then read straight back, leaving them unchanged.
				if (bSaveTemplate) SaveTemplateParameters();
				if (bLoadTemplate) readParameters();
				Name = "";
				// Seeds the first non-zero boundary minute; with the default spacing of 30 the
				// first boundaries are minute 0 and minute 30.
				nCurrentMinuteCheck = nMinuteSpacing; 
			}
		}


		/// <summary>
		/// Runs once per closed bar. A boundary bar starts a new block and bumps nCount, so the
		/// next block's rectangles get fresh tags. Every other bar widens the stored range and
		/// redraws the current block under its existing tags.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// Bar 0 seeds the range and start time even when it is not on a boundary, so bars
			// before the first boundary are boxed under the tags built from nCount 0.
			if (CurrentBar == 0){
				dHigh = High[0];
				dLow = Low[0];
				tStartTime = Time[0];
			}
			
			// No drawing on bar 0; drawing starts with the next bar, which either extends the
			// seeded range or opens a block.
			if (CurrentBar < 1) return;
			
			// Example with spacing 20: a bar at 10:00 opens a block and sets the check to 20,
			// 10:20 sets it to 40, 10:40 gives 60, which wraps back to 20, and 11:00 opens a block
			// through the minute-0 test.
			if (Time[0].Minute == 0 || Time[0].Minute == nCurrentMinuteCheck) {
				dHigh = High[0];
				dLow = Low[0];
				// Seconds are dropped so the box's left edge sits on a whole minute.
				tStartTime = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, Time[0].Hour, Time[0].Minute, 00);
				nCount++;
				// When boundary bars come one after another, only the first draws a one-bar box;
				// later ones still reset the range and increment nCount until a non-boundary bar
				// clears bDrawn.
				if (!bDrawn) {
					// Lower rectangle spans the full low-to-high range of the block so far.
					Draw.Rectangle(this, "Box" + nCount.ToString(), false, tStartTime, dLow, Time[0], dHigh, eBox1Color, eBox1Color, nBox1Opacity);
					// Upper rectangle runs from the high down to the midpoint; for example high
					// 105 and low 95 shade 105 to 100.
					Draw.Rectangle(this, "BoxA" + nCount.ToString(), false, tStartTime, dHigh, Time[0], (dHigh + dLow)/2, eBox2Color, eBox2Color, nBox1Opacity);
					bDrawn = true;
				}
				// The step must come after the drawing so the next boundary is one spacing after
				// this bar's minute, also when the block opened at minute 0. Wrapping to the spacing
				// rather than to 0 is correct because minute 0 is always tested separately.
				nCurrentMinuteCheck = Time[0].Minute + nMinuteSpacing;
				if (nCurrentMinuteCheck >= 60) nCurrentMinuteCheck = nMinuteSpacing;
			}else {
				// A non-boundary bar allows the next boundary bar to draw its opening box again.
				bDrawn = false;
				if (High[0] > dHigh) dHigh = High[0];
				if (Low[0] < dLow) dLow = Low[0];
				// Reusing the block's tags makes the platform update the existing rectangles
				// instead of adding new ones, so each block ends as one pair stretched to the
				// latest bar's time.
				Draw.Rectangle(this, "Box" + nCount.ToString(), false, tStartTime, dLow, Time[0], dHigh, eBox1Color, eBox1Color, nBox1Opacity);
				Draw.Rectangle(this, "BoxA" + nCount.ToString(), false, tStartTime, dHigh, Time[0], (dHigh + dLow)/2, eBox2Color, eBox2Color, nBox1Opacity);
			}
		}
		
		#region Properties
		/// <summary>
		/// Values below 1 are raised to 1, so the boundary step is always at least one minute.
		/// </summary>
		[Display(Name="Spacing in Minutes", Order=0, GroupName="Box")]
		public int MinuteSpacing
		{
			get { return nMinuteSpacing; }
			set { nMinuteSpacing = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Brushes are kept out of XML; the hidden string property next to it carries the colour
		/// through serialization instead.
		/// </summary>
		[XmlIgnore]
		[Display(Name=" Bottom Box  Color", Description="", Order=1, GroupName="Box")]
		public Brush Box1Color
		{ get { return eBox1Color; } set { eBox1Color = value; } }
		[Browsable(false)]
		public string Box1ColorSerialize
		{ get { return Serialize.BrushToString(eBox1Color); } set { eBox1Color = Serialize.StringToBrush(value); } }
		
		[XmlIgnore]
		[Display(Name="Upper Box  Color", Description="", Order=1, GroupName="Box")]
		public Brush Box2Color
		{ get { return eBox2Color; } set { eBox2Color = value; } }
		[Browsable(false)]
		public string eBox2ColorSerialize
		{ get { return Serialize.BrushToString(eBox2Color); } set { eBox2Color = Serialize.StringToBrush(value); } }
		
		/// <summary>
		/// Only the lower bound is enforced. The same opacity is passed to both rectangles.
		/// </summary>
		[Display(Name="Box  Opacity (0 - 100)", Order=4, GroupName="Box")]
		public int Box1Opacity
		{
			get { return nBox1Opacity; }
			set { nBox1Opacity = Math.Max(0, value); }
		}
		
		#endregion
		#region  >>>>>>>>>>>>>_____FOR TEMPLATE SAVE/LOAD____________<<<<<<<<<<<<<<
		/// <summary>
		/// Read in DataLoaded; when true, the current settings are written to the template file.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
        {
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }
        /// <summary>
        /// Read in DataLoaded; when true, settings are replaced from the template file if one
        /// exists.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
        {
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }
        /// <summary>
        /// Hidden from the grid; its value forms the first part of the template file name, so
        /// different names keep separate templates.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName = "Template", Order = 3)]
		[Browsable(false)]
		public string ReportName
        {
            get { return sReportName; }
            set { sReportName = value; }
        }

	 	#region  >>>>>>>>>>>>>>>>>>>>>>>>> template save <<<<<<<<<<<<<<<<<<<<<<<<<<<

		/// <summary>
		/// Builds the template path from the user profile, ReportName and a fixed suffix, then
		/// writes a single line.
		/// </summary>
		public void  SaveTemplateParameters()
		{
			var folderPath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			// Creates the template folder on first save so the writer can open its file.
			if (!System.IO.Directory.Exists(folderPath)) System.IO.Directory.CreateDirectory(folderPath);

			string sFile = "";

			// Opening the writer with just a path replaces any earlier file of the same name.
			System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\"+ReportName+" OBVIVAN_TimeSquare.csv")); // save this indicator's paramters in csv

			// Field order is spacing, lower colour, opacity, upper colour; readParameters reads by
			// position, so the two must stay in step. Brushes are written as their text form,
			// which FindColor matches as ARGB hex.
			sFile =nMinuteSpacing+","+
					  eBox1Color+","+
					 nBox1Opacity+","+
					 eBox2Color;
		    
			file.WriteLine(sFile);
            file.Close();
		}
		/// <summary>
		/// Returns false and changes nothing when no file exists for the current ReportName.
		/// Otherwise it overwrites the four settings from the first line and returns true.
		/// </summary>
		public bool readParameters()
		{
            string[] sValues;
            char[] delimiterChars = {','};

			string sTemplatePath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\"+ReportName+" OBVIVAN_TimeSquare.csv");
			if (System.IO.File.Exists(sTemplatePath)){
			System.IO.StreamReader file = new System.IO.StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\"+ReportName+" OBVIVAN_TimeSquare.csv"));

            string line =  file.ReadLine();//only one row
            // Empty fields are dropped, so a doubled comma shifts the later values to lower
            // indices.
            sValues = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

							
			// Assigns the fields directly, so the clamps in MinuteSpacing and Box1Opacity are not
			// applied to loaded values.
			nMinuteSpacing =  int.Parse(sValues[0]);
			eBox1Color =  FindColor(sValues[1]);
			nBox1Opacity =  int.Parse(sValues[2]);
			eBox2Color =  FindColor(sValues[3]);
			
			file.Close();
            return true;
			}
			return false;
		}
		
		/// <summary>
		/// Case-sensitive exact match on the style name; any other text, including null, gives
		/// Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper dStyle = DashStyleHelper.Solid;
			if(sEnumType =="Solid") dStyle = DashStyleHelper.Solid;
			if(sEnumType =="Dash") dStyle = DashStyleHelper.Dash;
			if(sEnumType =="DashDotDot") dStyle = DashStyleHelper.DashDotDot;
			if(sEnumType =="Dot") dStyle = DashStyleHelper.Dot;
			if(sEnumType =="DashDot") dStyle = DashStyleHelper.DashDot;
			return dStyle;
		}
		
		/// <summary>
		/// Same pattern as the dash-style lookup; any unrecognised name gives Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle pStyle = PlotStyle.Line;
			if(sEnumType =="Line") pStyle = PlotStyle.Line;
			if(sEnumType =="Bar") pStyle = PlotStyle.Bar;
			if(sEnumType =="Block") pStyle = PlotStyle.Block;
			if(sEnumType =="Cross") pStyle = PlotStyle.Cross;
			if(sEnumType =="Dot") pStyle = PlotStyle.Dot;
			if(sEnumType =="Hash") pStyle = PlotStyle.Hash;
			if(sEnumType =="HLine") pStyle = PlotStyle.HLine;
			if(sEnumType =="Square") pStyle = PlotStyle.Square;
			if(sEnumType =="TriangleDown") pStyle = PlotStyle.TriangleDown;
			if(sEnumType =="TriangleLeft") pStyle = PlotStyle.TriangleLeft;
			if(sEnumType =="TriangleRight") pStyle = PlotStyle.TriangleRight;
			if(sEnumType =="TriangleUp") pStyle = PlotStyle.TriangleUp;
			return pStyle;
		}

        /// <summary>
        /// Compares the text against ARGB hex strings and returns the matching named brush; text
        /// with no match gives Green. Every test runs, so for a string listed twice the later entry
        /// wins.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush bRet = Brushes.Green;
            if (sColor == "#FFF0F8FF") bRet = Brushes.AliceBlue;
            if (sColor == "#FFFAEBD7") bRet = Brushes.AntiqueWhite;
            if (sColor == "#FF00FFFF") bRet = Brushes.Aqua;
            if (sColor == "#FF7FFFD4") bRet = Brushes.Aquamarine;
            if (sColor == "#FFF0FFFF") bRet = Brushes.Azure;
            if (sColor == "#FFF5F5DC") bRet = Brushes.Beige;
            if (sColor == "#FFFFE4C4") bRet = Brushes.Bisque;
            if (sColor == "#FF000000") bRet = Brushes.Black;
            if (sColor == "#FFFFEBCD") bRet = Brushes.BlanchedAlmond;
            if (sColor == "#FF0000FF") bRet = Brushes.Blue;
            if (sColor == "#FF8A2BE2") bRet = Brushes.BlueViolet;
            if (sColor == "#FFA52A2A") bRet = Brushes.Brown;
            if (sColor == "#FFDEB887") bRet = Brushes.BurlyWood;
            if (sColor == "#FF5F9EA0") bRet = Brushes.CadetBlue;
            if (sColor == "#FF7FFF00") bRet = Brushes.Chartreuse;
            if (sColor == "#FFD2691E") bRet = Brushes.Chocolate;
            if (sColor == "#FFFF7F50") bRet = Brushes.Coral;
            if (sColor == "#FF6495ED") bRet = Brushes.CornflowerBlue;
            if (sColor == "#FFFFF8DC") bRet = Brushes.Cornsilk;
            if (sColor == "#FFDC143C") bRet = Brushes.Crimson;
            // Repeats the hex string tested for Aqua; being later, this line decides the result
            // for that string.
            if (sColor == "#FF00FFFF") bRet = Brushes.Cyan;
            if (sColor == "#FF00008B") bRet = Brushes.DarkBlue;
            if (sColor == "#FF008B8B") bRet = Brushes.DarkCyan;
            if (sColor == "#FFB8860B") bRet = Brushes.DarkGoldenrod;
            if (sColor == "#FFA9A9A9") bRet = Brushes.DarkGray;
            if (sColor == "#FF006400") bRet = Brushes.DarkGreen;
            if (sColor == "#FFBDB76B") bRet = Brushes.DarkKhaki;
            if (sColor == "#FF8B008B") bRet = Brushes.DarkMagenta;
            if (sColor == "#FF556B2F") bRet = Brushes.DarkOliveGreen;
            if (sColor == "#FFFF8C00") bRet = Brushes.DarkOrange;
            if (sColor == "#FF9932CC") bRet = Brushes.DarkOrchid;
            if (sColor == "#FF8B0000") bRet = Brushes.DarkRed;
            if (sColor == "#FFE9967A") bRet = Brushes.DarkSalmon;
            if (sColor == "#FF8FBC8F") bRet = Brushes.DarkSeaGreen;
            if (sColor == "#FF483D8B") bRet = Brushes.DarkSlateBlue;
            if (sColor == "#FF2F4F4F") bRet = Brushes.DarkSlateGray;
            if (sColor == "#FF00CED1") bRet = Brushes.DarkTurquoise;
            if (sColor == "#FF9400D3") bRet = Brushes.DarkViolet;
            if (sColor == "#FFFF1493") bRet = Brushes.DeepPink;
            if (sColor == "#FF00BFFF") bRet = Brushes.DeepSkyBlue;
            if (sColor == "#FF696969") bRet = Brushes.DimGray;
            if (sColor == "#FF1E90FF") bRet = Brushes.DodgerBlue;
            if (sColor == "#FFB22222") bRet = Brushes.Firebrick;
            if (sColor == "#FFFFFAF0") bRet = Brushes.FloralWhite;
            if (sColor == "#FF228B22") bRet = Brushes.ForestGreen;
            if (sColor == "#FFFF00FF") bRet = Brushes.Fuchsia;
            if (sColor == "#FFDCDCDC") bRet = Brushes.Gainsboro;
            if (sColor == "#FFF8F8FF") bRet = Brushes.GhostWhite;
            if (sColor == "#FFFFD700") bRet = Brushes.Gold;
            if (sColor == "#FFDAA520") bRet = Brushes.Goldenrod;
            if (sColor == "#FF808080") bRet = Brushes.Gray;
            if (sColor == "#FF008000") bRet = Brushes.Green;
            if (sColor == "#FFADFF2F") bRet = Brushes.GreenYellow;
            if (sColor == "#FFF0FFF0") bRet = Brushes.Honeydew;
            if (sColor == "#FFFF69B4") bRet = Brushes.HotPink;
            if (sColor == "#FFCD5C5C") bRet = Brushes.IndianRed;
            if (sColor == "#FF4B0082") bRet = Brushes.Indigo;
            if (sColor == "#FFFFFFF0") bRet = Brushes.Ivory;
            if (sColor == "#FFF0E68C") bRet = Brushes.Khaki;
            if (sColor == "#FFE6E6FA") bRet = Brushes.Lavender;
            if (sColor == "#FFFFF0F5") bRet = Brushes.LavenderBlush;
            if (sColor == "#FF7CFC00") bRet = Brushes.LawnGreen;
            if (sColor == "#FFFFFACD") bRet = Brushes.LemonChiffon;
            if (sColor == "#FFADD8E6") bRet = Brushes.LightBlue;
            if (sColor == "#FFF08080") bRet = Brushes.LightCoral;
            if (sColor == "#FFE0FFFF") bRet = Brushes.LightCyan;
            if (sColor == "#FFFAFAD2") bRet = Brushes.LightGoldenrodYellow;
            if (sColor == "#FFD3D3D3") bRet = Brushes.LightGray;
            if (sColor == "#FF90EE90") bRet = Brushes.LightGreen;
            if (sColor == "#FFFFB6C1") bRet = Brushes.LightPink;
            if (sColor == "#FFFFA07A") bRet = Brushes.LightSalmon;
            if (sColor == "#FF20B2AA") bRet = Brushes.LightSeaGreen;
            if (sColor == "#FF87CEFA") bRet = Brushes.LightSkyBlue;
            if (sColor == "#FF778899") bRet = Brushes.LightSlateGray;
            if (sColor == "#FFB0C4DE") bRet = Brushes.LightSteelBlue;
            if (sColor == "#FFFFFFE0") bRet = Brushes.LightYellow;
            if (sColor == "#FF00FF00") bRet = Brushes.Lime;
            if (sColor == "#FF32CD32") bRet = Brushes.LimeGreen;
            if (sColor == "#FFFAF0E6") bRet = Brushes.Linen;
            // Repeats the hex string tested for Fuchsia; being later, this line decides the result
            // for that string.
            if (sColor == "#FFFF00FF") bRet = Brushes.Magenta;
            if (sColor == "#FF800000") bRet = Brushes.Maroon;
            if (sColor == "#FF66CDAA") bRet = Brushes.MediumAquamarine;
            if (sColor == "#FF0000CD") bRet = Brushes.MediumBlue;
            if (sColor == "#FFBA55D3") bRet = Brushes.MediumOrchid;
            if (sColor == "#FF9370DB") bRet = Brushes.MediumPurple;
            if (sColor == "#FF3CB371") bRet = Brushes.MediumSeaGreen;
            if (sColor == "#FF7B68EE") bRet = Brushes.MediumSlateBlue;
            if (sColor == "#FF00FA9A") bRet = Brushes.MediumSpringGreen;
            if (sColor == "#FF48D1CC") bRet = Brushes.MediumTurquoise;
            if (sColor == "#FFC71585") bRet = Brushes.MediumVioletRed;
            if (sColor == "#FF191970") bRet = Brushes.MidnightBlue;
            if (sColor == "#FFF5FFFA") bRet = Brushes.MintCream;
            if (sColor == "#FFFFE4E1") bRet = Brushes.MistyRose;
            if (sColor == "#FFFFE4B5") bRet = Brushes.Moccasin;
            if (sColor == "#FFFFDEAD") bRet = Brushes.NavajoWhite;
            if (sColor == "#FF000080") bRet = Brushes.Navy;
            if (sColor == "#FFFDF5E6") bRet = Brushes.OldLace;
            if (sColor == "#FF808000") bRet = Brushes.Olive;
            if (sColor == "#FF6B8E23") bRet = Brushes.OliveDrab;
            if (sColor == "#FFFFA500") bRet = Brushes.Orange;
            if (sColor == "#FFFF4500") bRet = Brushes.OrangeRed;
            if (sColor == "#FFDA70D6") bRet = Brushes.Orchid;
            if (sColor == "#FFEEE8AA") bRet = Brushes.PaleGoldenrod;
            if (sColor == "#FF98FB98") bRet = Brushes.PaleGreen;
            if (sColor == "#FFAFEEEE") bRet = Brushes.PaleTurquoise;
            if (sColor == "#FFDB7093") bRet = Brushes.PaleVioletRed;
            if (sColor == "#FFFFEFD5") bRet = Brushes.PapayaWhip;
            if (sColor == "#FFFFDAB9") bRet = Brushes.PeachPuff;
            if (sColor == "#FFCD853F") bRet = Brushes.Peru;
            if (sColor == "#FFFFC0CB") bRet = Brushes.Pink;
            if (sColor == "#FFDDA0DD") bRet = Brushes.Plum;
            if (sColor == "#FFB0E0E6") bRet = Brushes.PowderBlue;
            if (sColor == "#FF800080") bRet = Brushes.Purple;
            if (sColor == "#FFFF0000") bRet = Brushes.Red;
            if (sColor == "#FFBC8F8F") bRet = Brushes.RosyBrown;
            if (sColor == "#FF4169E1") bRet = Brushes.RoyalBlue;
            if (sColor == "#FF8B4513") bRet = Brushes.SaddleBrown;
            if (sColor == "#FFFA8072") bRet = Brushes.Salmon;
            if (sColor == "#FFF4A460") bRet = Brushes.SandyBrown;
            if (sColor == "#FF2E8B57") bRet = Brushes.SeaGreen;
            if (sColor == "#FFFFF5EE") bRet = Brushes.SeaShell;
            if (sColor == "#FFA0522D") bRet = Brushes.Sienna;
            if (sColor == "#FFC0C0C0") bRet = Brushes.Silver;
            if (sColor == "#FF87CEEB") bRet = Brushes.SkyBlue;
            if (sColor == "#FF6A5ACD") bRet = Brushes.SlateBlue;
            if (sColor == "#FF708090") bRet = Brushes.SlateGray;
            if (sColor == "#FFFFFAFA") bRet = Brushes.Snow;
            if (sColor == "#FF00FF7F") bRet = Brushes.SpringGreen;
            if (sColor == "#FF4682B4") bRet = Brushes.SteelBlue;
            if (sColor == "#FFD2B48C") bRet = Brushes.Tan;
            if (sColor == "#FF008080") bRet = Brushes.Teal;
            if (sColor == "#FFD8BFD8") bRet = Brushes.Thistle;
            if (sColor == "#FFFF6347") bRet = Brushes.Tomato;
            // The only entry with a zero alpha byte.
            if (sColor == "#00FFFFFF") bRet = Brushes.Transparent;
            if (sColor == "#FF40E0D0") bRet = Brushes.Turquoise;
            if (sColor == "#FFEE82EE") bRet = Brushes.Violet;
            if (sColor == "#FFF5DEB3") bRet = Brushes.Wheat;
            if (sColor == "#FFFFFFFF") bRet = Brushes.White;
            if (sColor == "#FFF5F5F5") bRet = Brushes.WhiteSmoke;
            if (sColor == "#FFFFFF00") bRet = Brushes.Yellow;
            if (sColor == "#FF9ACD32") bRet = Brushes.YellowGreen;
            return bRet;
        }		
		
		#endregion

		private bool bSaveTemplate;
		private bool bLoadTemplate;
		#endregion
		
		#region Variables
		/// <summary>
		/// Default spacing; also the value the boundary check wraps back to after passing 60.
		/// </summary>
		private int nMinuteSpacing = 30;
		private Brush eBox1Color = Brushes.Tan;
		private Brush eBox2Color = Brushes.Green;
		private int nBox1Opacity = 5;
		/// <summary>
		/// Running extremes of the open block, reset on each boundary bar and widened on the
		/// others.
		/// </summary>
		private double dHigh;
		private double dLow;
		private int nBarCount;
		private bool bUpTrend;
		private bool bDownTrend;
		/// <summary>
		/// Incremented on each boundary bar and appended to the drawing tags, so blocks get
		/// distinct tags.
		/// </summary>
		private int nCount;
		/// <summary>
		/// Left edge of the open block's rectangles.
		/// </summary>
		private DateTime tStartTime;
		/// <summary>
		/// Set once a boundary bar has drawn, so consecutive boundary bars do not draw again.
		/// </summary>
		private bool bDrawn;
		/// <summary>
		/// Minute that opens the next block besides minute 0; it stays within 1 to 59 because of
		/// the wrap after each boundary.
		/// </summary>
		private int nCurrentMinuteCheck;
		/// <summary>
		/// Default template name used when ReportName is never set.
		/// </summary>
		string sReportName = "OBVIVAN_TimeSquare Report";
		
		#endregion
	}
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already created by this helper, searched before a new one is made.
		/// </summary>
		private OBVIVAN_TimeSquare[] cacheOBVIVAN_TimeSquare;
		public OBVIVAN_TimeSquare OBVIVAN_TimeSquare()
		{
			return OBVIVAN_TimeSquare(Input);
		}

		/// <summary>
		/// Returns a cached instance whose input matches, so repeated calls with the same series
		/// share one indicator.
		/// </summary>
		public OBVIVAN_TimeSquare OBVIVAN_TimeSquare(ISeries<double> input)
		{
			if (cacheOBVIVAN_TimeSquare != null)
				for (int idx = 0; idx < cacheOBVIVAN_TimeSquare.Length; idx++)
					if (cacheOBVIVAN_TimeSquare[idx] != null && cacheOBVIVAN_TimeSquare[idx].EqualsInput(input))
						return cacheOBVIVAN_TimeSquare[idx];
			// No match, so a new instance is created and the platform stores it in the cache
			// array.
			return CacheIndicator<OBVIVAN_TimeSquare>(new OBVIVAN_TimeSquare(), input, ref cacheOBVIVAN_TimeSquare);
		}
	}
}

#endregion
