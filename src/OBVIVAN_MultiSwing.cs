/*
 * Draws horizontal support and resistance lines at the swing pivots of the chart series, and
 * heavier multi time frame lines where a chart pivot price also appears among recent pivots of
 * five added minute series. OnStateChange builds one pivot list per series in MASTERLIST and adds
 * the 1, 3, 5, 15 and 60 minute series. OnBarUpdate appends a pivot to the list of whichever
 * series is updating whenever its Swing value changes. Once the chart series reaches its bar at
 * Bars.Count - 2, the chart pivots are redrawn under rotating tags and compared price for price
 * with the added series. The template methods write the settings to one CSV line and read them
 * back during Configure, before the series are added.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Data;

using System.IO;              // Needed for Path and File classes
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
	[CategoryOrder("Template", -1)]	
	public class OBVIVAN_MultiSwing : Indicator
	{
		#region Variables 
		
		/// <summary>
		/// Suffixes for the "sLow" and "sHigh" drawing tags; they keep their value between redraws,
		/// so each redraw continues the rotation where the last one stopped.
		/// </summary>
		private	int				nLowCount		  	= 0;
		private int				nHighCount		  	= 0;
		/// <summary>
		/// Holds the BarsInProgress of the current OnBarUpdate call and selects which MASTERLIST
		/// entry receives new pivots.
		/// </summary>
		private int				nCurrentBarsInProgress= 0;
		/// <summary>
		/// Suffix for the "sMed" multi time frame tags, wrapped back to 0 once it passes
		/// nMaxTimeLines.
		/// </summary>
		private int				nMedCount		  = 0;
		
		private List<SwingPivotPoint>		swingList		= new List<SwingPivotPoint>();			
		public class SwingPivotPoint
		{
			/// <summary>
			/// 1 marks a swing high and -1 a swing low, as assigned in OnBarUpdate; the drawing
			/// code tests for exactly these two values.
			/// </summary>
			public int PivotType;
			public double SwingPrice;
			
			public SwingPivotPoint(int nPivotType, double dSwingPrice)
			{
				PivotType	= nPivotType;
				SwingPrice  = dSwingPrice;
			}
		}	
		
		/// <summary>
		/// Set when MASTERLIST[0] has grown past nChartPivots and cleared as soon as the support
		/// and resistance redraw starts.
		/// </summary>
		private	bool 	nPivotChanged	 	= false;				// A new pivot line !
		/// <summary>
		/// Count of chart series pivots already seen, so the support and resistance lines are
		/// redrawn only when that list has grown.
		/// </summary>
		private int		nChartPivots		= 0;		// Update the pivot counter				


		/// <summary>
		/// Indexed by BarsInProgress: entry 0 holds the chart series pivots and entries 1 to 5 the
		/// added series, in the order AddDataSeries is called; the six lists are created in
		/// SetDefaults.
		/// </summary>
		private List<List<SwingPivotPoint>>	MASTERLIST = new List<List<SwingPivotPoint>>();	
	#endregion
			
		#region Template Variables
		
		/// <summary>
		/// Saved and loaded with the template, but OnBarUpdate also overwrites it with the
		/// resistance or support color of each chart pivot it examines.
		/// </summary>
		private	Brush		eBrushColor				= Brushes.Transparent;
		
		#endregion	
		

		#region Chart Lines
		private	int			nSwingPeriod	= 5;
		/// <summary>
		/// Number of pivots to use to calculate the Swings
		/// </summary>
		[Display(Name="Swing Period", Order=1, GroupName="Period")]
		public int SwingPeriod
		{
			get { return nSwingPeriod; }
			// Values below 1 are raised to 1; OnBarUpdate reads Swing values at SwingPeriod and
			// SwingPeriod + 1 bars back and waits until more than SwingPeriod bars exist.
			set { nSwingPeriod = Math.Max(1, value); }
		}
		#endregion		
		
		#region Support Lines
		
		private	Brush		eSupportColor			= Brushes.Green;
		/// <summary>
		/// Where to find the buying interest.
		/// </summary>
		[XmlIgnore()]
		[Display(Name="Support Color", Description="", GroupName="Support/Resistance Lines", Order=1)]
		public Brush SupportColor
		{
			get { return eSupportColor; }
			set { eSupportColor = value; }
		}
		
		/// <summary>
		/// Brush is marked XmlIgnore, so this hidden string form carries the support color through
		/// workspace and template serialization.
		/// </summary>
		[Browsable(false)]
		public string eSupportColorSerialize
		{
			// Converts through the platform Serialize helpers in both directions, so the brush
			// round-trips as a string.
			get { return Serialize.BrushToString(eSupportColor); }
			set { eSupportColor = Serialize.StringToBrush(value); }
		}
		
		#endregion
		
		#region Resistance lines
		private	Brush		eResistanceColor		= Brushes.Red;
		/// <summary>
		/// Where to find the selling interest.
		/// </summary>
		[XmlIgnore()]
		[Display(Name="Resistance Color", Description="", GroupName="Support/Resistance Lines", Order=2)]
		public Brush ResistanceColor
		{
			get { return eResistanceColor; }
			set { eResistanceColor = value; }
		}
		
		[Browsable(false)]
		public string eResistanceColorSerialize
		{
			// Same string round-trip as the support color, for the resistance brush.
			get { return Serialize.BrushToString(eResistanceColor); }
			set { eResistanceColor = Serialize.StringToBrush(value); }
		}
		#endregion
	
		#region Repeating Lines
		private	int			nLineThickness			= 1;
		/// <summary>
		/// Line Thickness for the Support and Resistance display
		/// </summary>		
		[Browsable(false)]
		[Display(Name="Line Thickness", Order=3, GroupName="Support/Resistance Lines")]
		public int LineThickness
		{
			get { return nLineThickness; }
			// Clamped to at least 1 like the other counts.
			set { nLineThickness = Math.Max(1, value); }
		}		

	private	int			nMaxLines				= 5;
		/// <summary>
		/// Number of support and resistance lines to draw per side
		/// </summary>
		[Display(Name="Initial Line Count Per Side", Order=5, GroupName="Support/Resistance Lines")]
		public int MaxLines
		{
			get { return nMaxLines; }
			// Sets how many tags each side rotates through, and times 10 it also bounds how many
			// recent chart pivots are checked against the other time frames.
			set { nMaxLines = Math.Max(1, value); }
		}
	
		private DashStyleHelper		eSwingLineStyle;
		/// <summary>
		/// The Line Style is defined in the DashStyleHelper Indicator.  This needs to match exactly what is available there.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Chart Swing Line Style", GroupName="Support/Resistance Lines", Order=4)]
		public DashStyleHelper SwingLineStyle
		{
			get { return eSwingLineStyle; }
			set { eSwingLineStyle = value; }
		}
		#endregion	
	
	
		#region Multi Time Frame Lines
		
		private DashStyleHelper		eMultiTimeFrameLineStyle= DashStyleHelper.DashDotDot;		
		/// <summary>
		/// The Line Style is defined in the DashStyleHelper Indicator.  This needs to match exactly what is available there.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Multi Time Frame Line Style", GroupName="Multi Time Frame", Order=4)]
		public DashStyleHelper MultiTimeFrameLineStyle
		{
			get { return eMultiTimeFrameLineStyle; }
			set { eMultiTimeFrameLineStyle = value; }
		}
		
		private	int			nMaxTimeLines		= 20;
		/// <summary>
		/// Maximum number of multi time frame swing lines
		/// </summary>

		[Display(Name="Multi Swing Lines Maximum", Order=1, GroupName="Multi Time Frame")]
		public int naxTimeLines
		{
			get { return nMaxTimeLines; }
			// Clamped to at least 1; the "sMed" tags run from 0 up to this value before wrapping,
			// so a value of 20 uses 21 tags.
			set { nMaxTimeLines = Math.Max(1, value); }
		}

		private	int			nRecordsBack			= 30;
		/// <summary>
		/// Number of swing records to look back in each time frame
		/// </summary>
		[Display(Name="Swing records Back", Order=1, GroupName="Multi Time Frame")]
		public int RecordsBack
		{
			get { return nRecordsBack; }
			// Clamped to at least 1; each added series compares only this many of its newest
			// pivots, or all of them when it has fewer.
			set { nRecordsBack = Math.Max(1, value); }
		}
		#endregion		


		#region Template User Defined
		
		private	bool		bSaveTemplate				= false;
		/// <summary>
		/// Allows user to save the current settings to a text file
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName="Template", Order=1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}

		private	bool		bLoadTemplate				= false;
		/// <summary>
		/// Allows user to load a previously saved text file of indicator settings
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName="Template", Order=2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}		

	  	private	string 		sReportName					= "OBVIVAN_MultiSwing";
		/// <summary>
		/// Report name used to Save or Load a template
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Template", Order=3)]
		[Browsable(false)]
		public  string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
		}

		/// <summary>
		/// Lightning Line Style and dot color parameters
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		[Display(Name="Lightning Color", Description="", GroupName="Lightning Parameters")]
		public Brush BrushColor
		{
			get { return eBrushColor; }
			set { eBrushColor = value; }
		}
		
		[Browsable(false)]
		public string eBrushColorSerialize
		{
			get { return Serialize.BrushToString(eBrushColor); }
			set { eBrushColor = Serialize.StringToBrush(value); }
		}
		#endregion
		
		#region Template Functions
		/// <summary>
		/// Sets up the directory where Template files should be created.
		/// Creates the file with a unique name.  Then writes out the indicator parameters
		/// </summary>
		public void SaveTemplateParameters()
		{
			// Template folder under the user's Documents directory, created on first save if it
			// does not exist.
			string sTemplateFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),
                                                     "Documents\\ABC123IndicatorTemplates");
			if (!Directory.Exists(sTemplateFolder))
                  Directory.CreateDirectory(sTemplateFolder);
		
			string sSaveParameters					= "";
			// The file name joins sReportName with a fixed suffix, so one template exists per
			// report name; StreamWriter with a path replaces any existing file.
			StreamWriter writer					= new StreamWriter( Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MultiSwing.csv"));

			// Nine comma-separated fields; readParameters reads them back by position, so the
			// order here must match its indexes 0 to 8. Brushes and dash styles are written in
			// their string form, which FindColor and FindDashStyleValue map back.
			sSaveParameters     = eBrushColor         + ","
				  + nSwingPeriod        + "," 
				  
				  + eSupportColor       + ","
				  + eResistanceColor    + ","
				  + nMaxLines           + ","
				  + eSwingLineStyle     + ","
				  
				  + eMultiTimeFrameLineStyle + ","
				  + nMaxTimeLines       + "," 
				  + nRecordsBack;

			writer.WriteLine(sSaveParameters);
			writer.Close();	
		}

		/// <summary>
		/// Allows the user to specify a template file they previously created.  File uses a CSV format based upon the indicator parameters
		/// </summary>
		public bool readParameters()
		{
			// Receives the comma-separated fields of the template line.
			String[] values; // Array to store Tock from strTickCode from our file.
			char[] delimiter = new char[] {','}; // Settin up our tocking system.
				
			// When no template exists for the current report name, nothing changes and false is
			// returned.
			if (File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MultiSwing.csv")))
			{			
				StreamReader reader = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_MultiSwing.csv"));

				//Read_Parameters										
				string sLine = reader.ReadLine();
							
				// Empty fields are dropped, so a line with fewer than nine values makes the
				// indexing below throw, and a non-numeric count makes Int32.Parse throw.
				values = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);					
				
				// Fields are assigned directly, so the setters' minimum of 1 does not apply to
				// values loaded here.
				eBrushColor	= FindColor(values[0]);
				nSwingPeriod			= Int32.Parse(values[1]);					

				eSupportColor			= FindColor(values[2]);		
				eResistanceColor		= FindColor(values[3]);		
				nMaxLines				= Int32.Parse(values[4]);					
				eSwingLineStyle			= FindDashStyleValue(values[5]);				

				eMultiTimeFrameLineStyle = FindDashStyleValue(values[6]);					
				nMaxTimeLines			= Int32.Parse(values[7]);
				nRecordsBack			= Int32.Parse(values[8]);
							
				reader.Close();
				return true;
			}
			return false;
		}	
		
		/// <summary>
		/// Lookup function used to convert the CSV value into a Dash Style
		/// </summary>		
	public DashStyleHelper FindDashStyleValue(string sEnumType)
	{
		// Any text other than the five listed names leaves the default Solid.
		DashStyleHelper	dashStyleHelper	= DashStyleHelper.Solid;
		if ( sEnumType == "Solid" )
			dashStyleHelper	= DashStyleHelper.Solid;
		if ( sEnumType == "Dash" )
			dashStyleHelper	= DashStyleHelper.Dash;
		if ( sEnumType == "DashDotDot" )
			dashStyleHelper	= DashStyleHelper.DashDotDot;
		if ( sEnumType == "Dot" )
			dashStyleHelper	= DashStyleHelper.Dot;
		if ( sEnumType == "DashDot" )
			dashStyleHelper	= DashStyleHelper.DashDot;
	return dashStyleHelper;
	}		
	
		/// <summary>
		/// Lookup function used to convert the CSV value into a Plot Style
		/// </summary>		
	public PlotStyle FindPlotStyleValue(string sEnumType)
	{
		// Any text other than the listed names leaves the default Line.
		PlotStyle	barPlotStyle	= PlotStyle.Line;
		if ( sEnumType == "Line" )
			barPlotStyle	= PlotStyle.Line;
		if ( sEnumType == "Bar" )
			barPlotStyle	= PlotStyle.Bar;
		if ( sEnumType == "Block" )
			barPlotStyle	= PlotStyle.Block;
		if ( sEnumType == "Cross" )
			barPlotStyle	= PlotStyle.Cross;
		if ( sEnumType == "Dot" )
			barPlotStyle	= PlotStyle.Dot;
		if ( sEnumType == "Hash" )
			barPlotStyle	= PlotStyle.Hash;
		if ( sEnumType == "HLine" )
			barPlotStyle	= PlotStyle.HLine;
		if ( sEnumType == "Square" )
			barPlotStyle	= PlotStyle.Square;
		if ( sEnumType == "TriangleDown" )
			barPlotStyle	= PlotStyle.TriangleDown;
		if ( sEnumType == "TriangleLeft" )
			barPlotStyle	= PlotStyle.TriangleLeft;
		if ( sEnumType == "TriangleRight" )
			barPlotStyle	= PlotStyle.TriangleRight;
		if ( sEnumType == "TriangleUp" )
			barPlotStyle	= PlotStyle.TriangleUp;
	return barPlotStyle;
	}		

		/// <summary>
		/// Lookup function used to convert the CSV value into a Brush
		/// </summary>		
		
		public System.Windows.Media.Brush FindColor(string sColor)
		{
			// Each if is tested in turn with no early return, so a string that matches two entries
			// ends with the later brush, and a string matching none stays green.
			Brush	colorBrush	= Brushes.Green;   // Set a default in case no match is found	
			if ( sColor == "#FFF0F8FF" )
				colorBrush	= Brushes.AliceBlue;
			if ( sColor == "#FFFAEBD7" )
				colorBrush	= Brushes.AntiqueWhite;
			if ( sColor == "#FF00FFFF" )
				colorBrush	= Brushes.Aqua;
			if ( sColor == "#FF7FFFD4" )
				colorBrush	= Brushes.Aquamarine;
			if ( sColor == "#FFF0FFFF" )
				colorBrush	= Brushes.Azure;
			if ( sColor == "#FFF5F5DC" )
				colorBrush	= Brushes.Beige;
			if ( sColor == "#FFFFE4C4" )
				colorBrush	= Brushes.Bisque;
			if ( sColor == "#FF000000" )
				colorBrush	= Brushes.Black;
			if ( sColor == "#FFFFEBCD" )
				colorBrush	= Brushes.BlanchedAlmond;
			if ( sColor == "#FF0000FF" )
				colorBrush	= Brushes.Blue;
			if ( sColor == "#FF8A2BE2" )
				colorBrush	= Brushes.BlueViolet;
			if ( sColor == "#FFA52A2A" )
				colorBrush	= Brushes.Brown;
			if ( sColor == "#FFDEB887" )
				colorBrush	= Brushes.BurlyWood;
			if ( sColor == "#FF5F9EA0" )
				colorBrush	= Brushes.CadetBlue;
			if ( sColor == "#FF7FFF00" )
				colorBrush	= Brushes.Chartreuse;
			if ( sColor == "#FFD2691E" )
				colorBrush	= Brushes.Chocolate;
			if ( sColor == "#FFFF7F50" )
				colorBrush	= Brushes.Coral;
			if ( sColor == "#FF6495ED" )
				colorBrush	= Brushes.CornflowerBlue;
			if ( sColor == "#FFFFF8DC" )
				colorBrush	= Brushes.Cornsilk;
			if ( sColor == "#FFDC143C" )
				colorBrush	= Brushes.Crimson;
			if ( sColor == "#FF00FFFF" )
				colorBrush	= Brushes.Cyan;
			if ( sColor == "#FF00008B" )
				colorBrush	= Brushes.DarkBlue;
			if ( sColor == "#FF008B8B" )
				colorBrush	= Brushes.DarkCyan;
			if ( sColor == "#FFB8860B" )
				colorBrush	= Brushes.DarkGoldenrod;
			if ( sColor == "#FFA9A9A9" )
				colorBrush	= Brushes.DarkGray;
			if ( sColor == "#FF006400" )
				colorBrush	= Brushes.DarkGreen;
			if ( sColor == "#FFBDB76B" )
				colorBrush	= Brushes.DarkKhaki;
			if ( sColor == "#FF8B008B" )
				colorBrush	= Brushes.DarkMagenta;
			if ( sColor == "#FF556B2F" )
				colorBrush	= Brushes.DarkOliveGreen;
			if ( sColor == "#FFFF8C00" )
				colorBrush	= Brushes.DarkOrange;
			if ( sColor == "#FF9932CC" )
				colorBrush	= Brushes.DarkOrchid;
			if ( sColor == "#FF8B0000" )
				colorBrush	= Brushes.DarkRed;
			if ( sColor == "#FFE9967A" )
				colorBrush	= Brushes.DarkSalmon;
			if ( sColor == "#FF8FBC8F" )
				colorBrush	= Brushes.DarkSeaGreen;
			if ( sColor == "#FF483D8B" )
				colorBrush	= Brushes.DarkSlateBlue;
			if ( sColor == "#FF2F4F4F" )
				colorBrush	= Brushes.DarkSlateGray;
			if ( sColor == "#FF00CED1" )
				colorBrush	= Brushes.DarkTurquoise;
			if ( sColor == "#FF9400D3" )
				colorBrush	= Brushes.DarkViolet;
			if ( sColor == "#FFFF1493" )
				colorBrush	= Brushes.DeepPink;
			if ( sColor == "#FF00BFFF" )
				colorBrush	= Brushes.DeepSkyBlue;
			if ( sColor == "#FF696969" )
				colorBrush	= Brushes.DimGray;
			if ( sColor == "#FF1E90FF" )
				colorBrush	= Brushes.DodgerBlue;
			if ( sColor == "#FFB22222" )
				colorBrush	= Brushes.Firebrick;
			if ( sColor == "#FFFFFAF0" )
				colorBrush	= Brushes.FloralWhite;
			if ( sColor == "#FF228B22" )
				colorBrush	= Brushes.ForestGreen;
			if ( sColor == "#FFFF00FF" )
				colorBrush	= Brushes.Fuchsia;
			if ( sColor == "#FFDCDCDC" )
				colorBrush	= Brushes.Gainsboro;
			if ( sColor == "#FFF8F8FF" )
				colorBrush	= Brushes.GhostWhite;
			if ( sColor == "#FFFFD700" )
				colorBrush	= Brushes.Gold;
			if ( sColor == "#FFDAA520" )
				colorBrush	= Brushes.Goldenrod;
			if ( sColor == "#FF808080" )
				colorBrush	= Brushes.Gray;
			if ( sColor == "#FF008000" )
				colorBrush	= Brushes.Green;
			if ( sColor == "#FFADFF2F" )
				colorBrush	= Brushes.GreenYellow;
			if ( sColor == "#FFF0FFF0" )
				colorBrush	= Brushes.Honeydew;
			if ( sColor == "#FFFF69B4" )
				colorBrush	= Brushes.HotPink;
			if ( sColor == "#FFCD5C5C" )
				colorBrush	= Brushes.IndianRed;
			if ( sColor == "#FF4B0082" )
				colorBrush	= Brushes.Indigo;
			if ( sColor == "#FFFFFFF0" )
				colorBrush	= Brushes.Ivory;
			if ( sColor == "#FFF0E68C" )
				colorBrush	= Brushes.Khaki;
			if ( sColor == "#FFE6E6FA" )
				colorBrush	= Brushes.Lavender;
			if ( sColor == "#FFFFF0F5" )
				colorBrush	= Brushes.LavenderBlush;
			if ( sColor == "#FF7CFC00" )
				colorBrush	= Brushes.LawnGreen;
			if ( sColor == "#FFFFFACD" )
				colorBrush	= Brushes.LemonChiffon;
			if ( sColor == "#FFADD8E6" )
				colorBrush	= Brushes.LightBlue;
			if ( sColor == "#FFF08080" )
				colorBrush	= Brushes.LightCoral;
			if ( sColor == "#FFE0FFFF" )
				colorBrush	= Brushes.LightCyan;
			if ( sColor == "#FFFAFAD2" )
				colorBrush	= Brushes.LightGoldenrodYellow;
			if ( sColor == "#FFD3D3D3" )
				colorBrush	= Brushes.LightGray;
			if ( sColor == "#FF90EE90" )
				colorBrush	= Brushes.LightGreen;
			if ( sColor == "#FFFFB6C1" )
				colorBrush	= Brushes.LightPink;
			if ( sColor == "#FFFFA07A" )
				colorBrush	= Brushes.LightSalmon;
			if ( sColor == "#FF20B2AA" )
				colorBrush	= Brushes.LightSeaGreen;
			if ( sColor == "#FF87CEFA" )
				colorBrush	= Brushes.LightSkyBlue;
			if ( sColor == "#FF778899" )
				colorBrush	= Brushes.LightSlateGray;
			if ( sColor == "#FFB0C4DE" )
				colorBrush	= Brushes.LightSteelBlue;
			if ( sColor == "#FFFFFFE0" )
				colorBrush	= Brushes.LightYellow;
			if ( sColor == "#FF00FF00" )
				colorBrush	= Brushes.Lime;
			if ( sColor == "#FF32CD32" )
				colorBrush	= Brushes.LimeGreen;
			if ( sColor == "#FFFAF0E6" )
				colorBrush	= Brushes.Linen;
			if ( sColor == "#FFFF00FF" )
				colorBrush	= Brushes.Magenta;
			if ( sColor == "#FF800000" )
				colorBrush	= Brushes.Maroon;
			if ( sColor == "#FF66CDAA" )
				colorBrush	= Brushes.MediumAquamarine;
			if ( sColor == "#FF0000CD" )
				colorBrush	= Brushes.MediumBlue;
			if ( sColor == "#FFBA55D3" )
				colorBrush	= Brushes.MediumOrchid;
			if ( sColor == "#FF9370DB" )
				colorBrush	= Brushes.MediumPurple;
			if ( sColor == "#FF3CB371" )
				colorBrush	= Brushes.MediumSeaGreen;
			if ( sColor == "#FF7B68EE" )
				colorBrush	= Brushes.MediumSlateBlue;
			if ( sColor == "#FF00FA9A" )
				colorBrush	= Brushes.MediumSpringGreen;
			if ( sColor == "#FF48D1CC" )
				colorBrush	= Brushes.MediumTurquoise;
			if ( sColor == "#FFC71585" )
				colorBrush	= Brushes.MediumVioletRed;
			if ( sColor == "#FF191970" )
				colorBrush	= Brushes.MidnightBlue;
			if ( sColor == "#FFF5FFFA" )
				colorBrush	= Brushes.MintCream;
			if ( sColor == "#FFFFE4E1" )
				colorBrush	= Brushes.MistyRose;
			if ( sColor == "#FFFFE4B5" )
				colorBrush	= Brushes.Moccasin;
			if ( sColor == "#FFFFDEAD" )
				colorBrush	= Brushes.NavajoWhite;
			if ( sColor == "#FF000080" )
				colorBrush	= Brushes.Navy;
			if ( sColor == "#FFFDF5E6" )
				colorBrush	= Brushes.OldLace;
			if ( sColor == "#FF808000" )
				colorBrush	= Brushes.Olive;
			if ( sColor == "#FF6B8E23" )
				colorBrush	= Brushes.OliveDrab;
			if ( sColor == "#FFFFA500" )
				colorBrush	= Brushes.Orange;
			if ( sColor == "#FFFF4500" )
				colorBrush	= Brushes.OrangeRed;
			if ( sColor == "#FFDA70D6" )
				colorBrush	= Brushes.Orchid;
			if ( sColor == "#FFEEE8AA" )
				colorBrush	= Brushes.PaleGoldenrod;
			if ( sColor == "#FF98FB98" )
				colorBrush	= Brushes.PaleGreen;
			if ( sColor == "#FFAFEEEE" )
				colorBrush	= Brushes.PaleTurquoise;
			if ( sColor == "#FFDB7093" )
				colorBrush	= Brushes.PaleVioletRed;
			if ( sColor == "#FFFFEFD5" )
				colorBrush	= Brushes.PapayaWhip;
			if ( sColor == "#FFFFDAB9" )
				colorBrush	= Brushes.PeachPuff;
			if ( sColor == "#FFCD853F" )
				colorBrush	= Brushes.Peru;
			if ( sColor == "#FFFFC0CB" )
				colorBrush	= Brushes.Pink;
			if ( sColor == "#FFDDA0DD" )
				colorBrush	= Brushes.Plum;
			if ( sColor == "#FFB0E0E6" )
				colorBrush	= Brushes.PowderBlue;
			if ( sColor == "#FF800080" )
				colorBrush	= Brushes.Purple;
			if ( sColor == "#FFFF0000" )
				colorBrush	= Brushes.Red;
			if ( sColor == "#FFBC8F8F" )
				colorBrush	= Brushes.RosyBrown;
			if ( sColor == "#FF4169E1" )
				colorBrush	= Brushes.RoyalBlue;
			if ( sColor == "#FF8B4513" )
				colorBrush	= Brushes.SaddleBrown;
			if ( sColor == "#FFFA8072" )
				colorBrush	= Brushes.Salmon;
			if ( sColor == "#FFF4A460" )
				colorBrush	= Brushes.SandyBrown;
			if ( sColor == "#FF2E8B57" )
				colorBrush	= Brushes.SeaGreen;
			if ( sColor == "#FFFFF5EE" )
				colorBrush	= Brushes.SeaShell;
			if ( sColor == "#FFA0522D" )
				colorBrush	= Brushes.Sienna;
			if ( sColor == "#FFC0C0C0" )
				colorBrush	= Brushes.Silver;
			if ( sColor == "#FF87CEEB" )
				colorBrush	= Brushes.SkyBlue;
			if ( sColor == "#FF6A5ACD" )
				colorBrush	= Brushes.SlateBlue;
			if ( sColor == "#FF708090" )
				colorBrush	= Brushes.SlateGray;
			if ( sColor == "#FFFFFAFA" )
				colorBrush	= Brushes.Snow;
			if ( sColor == "#FF00FF7F" )
				colorBrush	= Brushes.SpringGreen;
			if ( sColor == "#FF4682B4" )
				colorBrush	= Brushes.SteelBlue;
			if ( sColor == "#FFD2B48C" )
				colorBrush	= Brushes.Tan;
			if ( sColor == "#FF008080" )
				colorBrush	= Brushes.Teal;
			if ( sColor == "#FFD8BFD8" )
				colorBrush	= Brushes.Thistle;
			if ( sColor == "#FFFF6347" )
				colorBrush	= Brushes.Tomato;
			if ( sColor == "#00FFFFFF" )
				colorBrush	= Brushes.Transparent;
			if ( sColor == "#FF40E0D0" )
				colorBrush	= Brushes.Turquoise;
			if ( sColor == "#FFEE82EE" )
				colorBrush	= Brushes.Violet;
			if ( sColor == "#FFF5DEB3" )
				colorBrush	= Brushes.Wheat;
			if ( sColor == "#FFFFFFFF" )
				colorBrush	= Brushes.White;
			if ( sColor == "#FFF5F5F5" )
				colorBrush	= Brushes.WhiteSmoke;
			if ( sColor == "#FFFFFF00" )
				colorBrush	= Brushes.Yellow;
			if ( sColor == "#FF9ACD32" )
				colorBrush	= Brushes.YellowGreen;
	
	return colorBrush;
	}	
		
		#endregion
		
		protected override void OnStateChange()
		{
			// SetDefaults sets the display properties and builds the six empty pivot lists that
			// OnBarUpdate fills.
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_MultiSwing";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				//See Help Guide for additional information.
				IsSuspendedWhileInactive					= true;
				IsAutoScale									= false;
				
				// One list per series: the chart series plus the five added in Configure;
				// OnBarUpdate indexes them by BarsInProgress, so this count must match the number
				// of series.
				MASTERLIST.Add(new List<SwingPivotPoint>());
				MASTERLIST.Add(new List<SwingPivotPoint>());
				MASTERLIST.Add(new List<SwingPivotPoint>());
				MASTERLIST.Add(new List<SwingPivotPoint>());
				MASTERLIST.Add(new List<SwingPivotPoint>());
				MASTERLIST.Add(new List<SwingPivotPoint>());
				
				//Licensing
				string license  = "GarsaLio";
				string mid 		= "ABC123Trader";
				string email    = "register@vendor.example";
				string website  = "https://vendor.example";	
				// Hands the identifiers above to the platform's vendor license check.
				VendorLicense(mid, license, website, email );			

			}

			else if (State == State.Configure)
			{
				// Clears the indicator name shown on the chart.
				Name = "";  // clear the indicator name from the chart - Let users define it for us :-)	

				// Saving runs before loading, so with both options set the current settings are
				// written and then read straight back.
				if (bSaveTemplate == true)
				{
					SaveTemplateParameters();
				}
						
				if (bLoadTemplate == true)
				{
					readParameters();
				}					
				
				// Added in this order, these series become BarsInProgress 1 to 5, matching
				// MASTERLIST entries 1 to 5.
				AddDataSeries(BarsPeriodType.Minute, 1);
				AddDataSeries(BarsPeriodType.Minute, 3);
				AddDataSeries(BarsPeriodType.Minute, 5);
				AddDataSeries(BarsPeriodType.Minute, 15);			
				AddDataSeries(BarsPeriodType.Minute, 60);			
			}
		}

		protected override void OnBarUpdate()
		{
			// Needs at least nSwingPeriod + 2 bars, since index nSwingPeriod + 1 is read below;
			// with a period of 5, bars 0 to 5 are skipped and bar 6 is the first processed.
			if (CurrentBar <= nSwingPeriod)
				return;
		
			// Every series, the chart and the added ones, takes this path, so each records pivots
			// into its own MASTERLIST entry.
			nCurrentBarsInProgress	= BarsInProgress;
			
			if (BarsInProgress == nCurrentBarsInProgress) 
			{
				// A change between the Swing high at nSwingPeriod bars back and the bar before it
				// is taken as a new swing high and stored with type 1.
				if (Swing(nSwingPeriod).SwingHigh	[nSwingPeriod]	!= Swing(nSwingPeriod).SwingHigh [nSwingPeriod + 1])
					MASTERLIST[nCurrentBarsInProgress].Add(new SwingPivotPoint( 1, Swing(nSwingPeriod).SwingHigh[nSwingPeriod]));
						
				// Same test for swing lows, stored with type -1; one bar can add both a high and a
				// low.
				if (Swing(nSwingPeriod).SwingLow	[nSwingPeriod]	!= Swing(nSwingPeriod).SwingLow	[nSwingPeriod + 1])					
					MASTERLIST[nCurrentBarsInProgress].Add(new SwingPivotPoint(-1, Swing(nSwingPeriod).SwingLow [nSwingPeriod]));
			}					

			// The comparison and drawing run only on the chart series, and only when it is
			// processing the bar at Bars.Count - 2.
			if ((CurrentBar == Bars.Count - 2) && ( BarsInProgress == 0))			
			{
				// A grown chart pivot list is what triggers the support and resistance redraw
				// below.
				if (nChartPivots<MASTERLIST[0].Count)
				{
					nChartPivots	= MASTERLIST[0].Count;
					nPivotChanged	= true;					
				}
				
				// Update the Chart line
				if (nPivotChanged == true)
				{
					nPivotChanged			= false;
					// Walks the whole chart pivot list from the oldest entry, so newer pivots
					// overwrite older ones that share a tag and the newest pivots end up holding
					// the rotating tags.
					for (int nCounter = 0; nCounter < MASTERLIST[0].Count; nCounter++) 
					{
						if (MASTERLIST[0][nCounter].PivotType == 1)
						{				
							// Drawing with an existing tag replaces that line. With MaxLines 5 and
							// a fresh counter the tags go sHigh0 to sHigh5, after which the
							// counter wraps to 1 and sHigh1 to sHigh5 are reused.
							Draw.HorizontalLine(this, "sHigh" + nHighCount.ToString(),MASTERLIST[0][nCounter].SwingPrice, eResistanceColor, eSwingLineStyle, 1);
							nHighCount++;
							if (nHighCount>nMaxLines)
								nHighCount = 1;
						}
						if (MASTERLIST[0][nCounter].PivotType == -1)
						{				
							// Support lines rotate their own "sLow" tags the same way, independent
							// of the high counter.
							Draw.HorizontalLine(this, "sLow" + nLowCount.ToString(),MASTERLIST[0][nCounter].SwingPrice, eSupportColor, eSwingLineStyle, 1);
							nLowCount++;
							if (nLowCount>nMaxLines)
								nLowCount = 1;
						}
					}												
				}
				
				// Set the starting point - we only want to look back so many records to restrict the number of lines drawn.  Otherwise, we'll have lines to the moon
				int			nStartEntry				= MASTERLIST[0].Count - (nMaxLines * 10);
				// For example, with 120 chart pivots and MaxLines 5, entries 70 to 119 are
				// checked; with fewer than 50 pivots the start is clamped to 0 and all are
				// checked.
				if (nStartEntry < 0)
					nStartEntry = 0;


				// Examine all data frames and look for overlapping data points
				for (int nCurrentEntry = nStartEntry; nCurrentEntry < MASTERLIST[0].Count; nCurrentEntry++) 
				{
					int		nManyPoints				= 0;
					double	dCompareValue			= MASTERLIST[0][nCurrentEntry].SwingPrice;
					
					// Set the color based upon the type of the price point
					if (MASTERLIST[0][nCurrentEntry].PivotType == 1)
						eBrushColor				= eResistanceColor;
					else
						eBrushColor				= eSupportColor;
								
					// Start at index 1 which is the first added time frame
					for (int nCounter = 1; nCounter < MASTERLIST.Count; nCounter++) 
					{
						// Each added series is limited to its newest nRecordsBack pivots; with 30
						// requested and 12 stored, all 12 are scanned starting at index 0.
						int	nSwingEntry				= nRecordsBack;
						int	nTotalRecordsInFrame	= MASTERLIST[nCounter].Count;
						
						if (nSwingEntry > nTotalRecordsInFrame)
							nSwingEntry				= nTotalRecordsInFrame;
						
						for (int nSubCounter = MASTERLIST[nCounter].Count - nSwingEntry; nSubCounter < MASTERLIST[nCounter].Count; nSubCounter++) 							
						{									
							// Prices must be exactly equal as doubles; highs and lows both count,
							// whatever the pivot type.
							if (dCompareValue == MASTERLIST[nCounter][nSubCounter].SwingPrice)
							{
								++nManyPoints;						
							}	
						}								
					}			
					
					// Update the chart to show multi timeframe Swing price points
					if (nManyPoints > 1)
					{
						// Needs matches in at least two places among the added series' recent
						// pivots; the match count is also used as the line width, so a price seen
						// more often draws thicker.
						Draw.HorizontalLine(this, "sMed" + nMedCount.ToString(), dCompareValue, eBrushColor, eMultiTimeFrameLineStyle, nManyPoints);
						nMedCount++;					
					}
					// Checked after every chart pivot, not only after a draw, so the tags cycle 0
					// up to nMaxTimeLines and later lines replace earlier ones.
					if (nMedCount > nMaxTimeLines)
						nMedCount = 0;
				}								
			}
		}
	}
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already handed out by the methods below, searched before a new one is created.
		/// </summary>
		private OBVIVAN_MultiSwing[] cacheOBVIVAN_MultiSwing;
		public OBVIVAN_MultiSwing OBVIVAN_MultiSwing()
		{
			// Uses the calling script's default Input.
			return OBVIVAN_MultiSwing(Input);
		}

		public OBVIVAN_MultiSwing OBVIVAN_MultiSwing(ISeries<double> input)
		{
			// An instance already made for the same input is reused instead of building a new one.
			if (cacheOBVIVAN_MultiSwing != null)
				for (int idx = 0; idx < cacheOBVIVAN_MultiSwing.Length; idx++)
					if (cacheOBVIVAN_MultiSwing[idx] != null && cacheOBVIVAN_MultiSwing[idx].EqualsInput(input))
						return cacheOBVIVAN_MultiSwing[idx];
			// With no match, a new instance is created and added to the cache array passed by
			// reference.
			return CacheIndicator<OBVIVAN_MultiSwing>(new OBVIVAN_MultiSwing(), input, ref cacheOBVIVAN_MultiSwing);
		}
	}
}

#endregion
