/*
 * Saves sixteen of the indicator's settings as one comma-separated text line and restores them, so
 * any instance with the same ReportName can read back what another wrote. SaveTemplateParameters
 * writes each field's ToString form in a fixed order, and readParameters splits that line and
 * parses the fields back by position, so both methods must list the same fields in the same order.
 * Brushes and the dash style are written as text and turned back into values by FindColor and
 * FindDashStyleValue. OnStateChange in the other part of the class calls save, then load, during
 * Configure.
 */
#region Using declarations
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class OBVIVAN_PriceVolume : Indicator
	{
		/// <summary>
		/// Writes one comma-separated line to "&lt;name&gt; OBVIVAN_PriceBox.csv" under Documents
		/// in the user profile. It overwrites any file with that name. The folder is created on
		/// first use.
		/// </summary>
		public void SaveTemplateParameters()
		{
			// The root comes from expanding the %userprofile% environment variable, so the folder
			// sits under the Documents folder of whichever profile the platform process runs
			// under.
			string folderPath = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			// StreamWriter throws DirectoryNotFoundException when the folder is absent, so the
			// folder must exist before the file is opened.
			if (!System.IO.Directory.Exists(folderPath))
			{
				System.IO.Directory.CreateDirectory(folderPath);
			}

			string l = "";
			// This path must match the one readParameters builds character for character,
			// including the space before the suffix, or a saved file is never found on load.
			System.IO.StreamWriter lstrWriter = new System.IO.StreamWriter(System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_PriceBox.csv"));

			// Bools print as True or False, ints as plain digits, each brush as the text its
			// ToString gives (the form FindColor compares against) and the dash style as its enum
			// member name. Any value whose text contains a comma would shift every later field
			// when read back.
			l = bDisplayLine + "," + nMaxVolume + "," + 
					nNumberOfLines + "," + nHoursAhead + "," +
					pHighVolumeUpBar + "," + pHighVolumeDownBar + "," +
					eVolumeLineStyle + "," + nLineThickness + "," +
					bDisplayCircle + "," + nMaxVolumeEllipse + "," +
					pEllipseUpColor + "," + nEllipseOpacity + "," + 
					bDisplayBox + "," + nBoxTickSize + "," +
					pBoxColor + "," + nBoxOpacity;
			lstrWriter.WriteLine(l);
			// Closing flushes the buffered line to disk; without it the file could be left empty.
			lstrWriter.Close();
		}

		/// <summary>
		/// Returns false and changes nothing when no file exists for the current ReportName.
		/// Otherwise it reads only the first line, assigns the sixteen fields in file order and
		/// returns true. A field that fails to parse throws after the earlier fields have already
		/// been overwritten, and an empty file makes ReadLine return null, so Split throws.
		/// </summary>
		public bool readParameters()
		{
			string[]	pSpl;
			// Single separator, the same comma SaveTemplateParameters writes between fields.
			char[]		tSpl = { ',' };

			string l = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName +" OBVIVAN_PriceBox.csv");
        	if( System.IO.File.Exists( l ) )
        	{
				System.IO.StreamReader	lstrReader = new System.IO.StreamReader( System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_PriceBox.csv") );
				string					Inpt = lstrReader.ReadLine();

				// RemoveEmptyEntries drops an empty field between two commas instead of keeping it
				// as an empty string, which would shift every later index down by one. A line with
				// fewer than sixteen fields throws IndexOutOfRangeException at the first missing
				// index.
				pSpl = Inpt.Split(tSpl, StringSplitOptions.RemoveEmptyEntries);
				// bool.Parse accepts True and False in any letter case, which covers what
				// bool.ToString wrote.
				bDisplayLine 		= bool.Parse(pSpl[0]);
				nMaxVolume 			= int.Parse(pSpl[1]);
				nNumberOfLines 		= int.Parse(pSpl[2]);
				nHoursAhead 		= int.Parse(pSpl[3]);
				
				// FindColor returns green for any text it does not list, so a custom color picked
				// in the dialog comes back as green after a load.
				pHighVolumeUpBar	= FindColor(pSpl[4]);
				pHighVolumeDownBar	= FindColor(pSpl[5]);
				
				// An unknown name comes back as Solid.
				eVolumeLineStyle	= FindDashStyleValue(pSpl[6]);
				
				nLineThickness 		= int.Parse(pSpl[7]);
				
				bDisplayCircle 		= bool.Parse(pSpl[8]);
				nMaxVolumeEllipse 	= int.Parse(pSpl[9]);
				
				pEllipseUpColor		= FindColor(pSpl[10]);
				
				nEllipseOpacity 	= int.Parse(pSpl[11]);
				
				bDisplayBox 		= bool.Parse(pSpl[12]);
				nBoxTickSize 		= int.Parse(pSpl[13]);

				pBoxColor			= FindColor(pSpl[14]);
				nBoxOpacity 		= int.Parse(pSpl[15]);
				
				lstrReader.Close();
				return true;
            }
            return false;
		}
		
		/// <summary>
		/// Maps an enum member name back to a DashStyleHelper by exact, case-sensitive comparison.
		/// All five checks run, but at most one can match; any other string, null included, leaves
		/// the Solid default.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(String sEnumType)
		{
			DashStyleHelper sReturn = DashStyleHelper.Solid;
			if (sEnumType == "Solid")			{	sReturn = DashStyleHelper.Solid;	}
			if (sEnumType == "Dash")			{	sReturn = DashStyleHelper.Dash;	}
			if (sEnumType == "DashDotDot")		{	sReturn = DashStyleHelper.DashDotDot;	}
			if (sEnumType == "Dot")				{	sReturn = DashStyleHelper.Dot;	}
			if (sEnumType == "DashDot")			{	sReturn = DashStyleHelper.DashDot;	}
			return sReturn;
		}
		/// <summary>
		/// Same pattern for PlotStyle: exact, case-sensitive member names, and Line for anything
		/// not listed, null included.
		/// </summary>
		public PlotStyle FindPlotStyleValue(String sEnumType)
		{
			PlotStyle sReturn = PlotStyle.Line;
			if (sEnumType == "Line")			{	sReturn = PlotStyle.Line;		}
			if (sEnumType == "Bar")				{	sReturn = PlotStyle.Bar;		}
			if (sEnumType == "Block")			{	sReturn = PlotStyle.Block;		}
			if (sEnumType == "Cross")			{	sReturn = PlotStyle.Cross;		}
			if (sEnumType == "Dot")				{	sReturn = PlotStyle.Dot;		}
			if (sEnumType == "Hash")			{	sReturn = PlotStyle.Hash;		}
			if (sEnumType == "HLine")			{	sReturn = PlotStyle.HLine;		}
			if (sEnumType == "Square")			{	sReturn = PlotStyle.Square;		}
			if (sEnumType == "TriangleDown")	{	sReturn = PlotStyle.TriangleDown;	}
			if (sEnumType == "TriangleLeft")	{	sReturn = PlotStyle.TriangleLeft;	}
			if (sEnumType == "TriangleRight")	{	sReturn = PlotStyle.TriangleRight;	}
			if (sEnumType == "TriangleUp")		{	sReturn = PlotStyle.TriangleUp;	}
			return sReturn;
		}
		
		/// <summary>
		/// Compares the input against a fixed table of color strings in the form a solid brush
		/// prints, and returns the matching predefined brush from Brushes. Anything unmatched,
		/// including lowercase hex text or null, yields Brushes.Green. Every check runs in turn, so
		/// a string listed twice ends with the later entry.
		/// </summary>
		public Brush FindColor(String sColor)
		{
			Brush bReturn = Brushes.Green;
			if (sColor == "#FFF0F8FF"){	bReturn = Brushes.AliceBlue; }
			if (sColor == "#FFFAEBD7"){	bReturn = Brushes.AntiqueWhite; }
			if (sColor == "#FF00FFFF"){	bReturn = Brushes.Aqua; }
			if (sColor == "#FF7FFFD4"){	bReturn = Brushes.Aquamarine; }
			if (sColor == "#FFF0FFFF"){	bReturn = Brushes.Azure; }
			if (sColor == "#FFF5F5DC"){	bReturn = Brushes.Beige; }
			if (sColor == "#FFFFE4C4"){	bReturn = Brushes.Bisque; }
			if (sColor == "#FF000000"){	bReturn = Brushes.Black; }
			if (sColor == "#FFFFEBCD"){	bReturn = Brushes.BlanchedAlmond; }
			if (sColor == "#FF0000FF"){	bReturn = Brushes.Blue; }
			if (sColor == "#FF8A2BE2"){	bReturn = Brushes.BlueViolet; }
			if (sColor == "#FFA52A2A"){	bReturn = Brushes.Brown; }
			if (sColor == "#FFDEB887"){	bReturn = Brushes.BurlyWood; }
			if (sColor == "#FF5F9EA0"){	bReturn = Brushes.CadetBlue; }
			if (sColor == "#FF7FFF00"){	bReturn = Brushes.Chartreuse; }
			if (sColor == "#FFD2691E"){	bReturn = Brushes.Chocolate; }
			if (sColor == "#FFFF7F50"){	bReturn = Brushes.Coral; }
			if (sColor == "#FF6495ED"){	bReturn = Brushes.CornflowerBlue; }
			if (sColor == "#FFFFF8DC"){	bReturn = Brushes.Cornsilk; }
			if (sColor == "#FFDC143C"){	bReturn = Brushes.Crimson; }
			// This string also matched the Aqua check above; the later assignment wins, so
			// Brushes.Cyan is returned for it.
			if (sColor == "#FF00FFFF"){	bReturn = Brushes.Cyan; }
			if (sColor == "#FF00008B"){	bReturn = Brushes.DarkBlue; }
			if (sColor == "#FF008B8B"){	bReturn = Brushes.DarkCyan; }
			if (sColor == "#FFB8860B"){	bReturn = Brushes.DarkGoldenrod; }
			if (sColor == "#FFA9A9A9"){	bReturn = Brushes.DarkGray; }
			if (sColor == "#FF006400"){	bReturn = Brushes.DarkGreen; }
			if (sColor == "#FFBDB76B"){	bReturn = Brushes.DarkKhaki; }
			if (sColor == "#FF8B008B"){	bReturn = Brushes.DarkMagenta; }
			if (sColor == "#FF556B2F"){	bReturn = Brushes.DarkOliveGreen; }
			if (sColor == "#FFFF8C00"){	bReturn = Brushes.DarkOrange; }
			if (sColor == "#FF9932CC"){	bReturn = Brushes.DarkOrchid; }
			if (sColor == "#FF8B0000"){	bReturn = Brushes.DarkRed; }
			if (sColor == "#FFE9967A"){	bReturn = Brushes.DarkSalmon; }
			if (sColor == "#FF8FBC8F"){	bReturn = Brushes.DarkSeaGreen; }
			if (sColor == "#FF483D8B"){	bReturn = Brushes.DarkSlateBlue; }
			if (sColor == "#FF2F4F4F"){	bReturn = Brushes.DarkSlateGray; }
			if (sColor == "#FF00CED1"){	bReturn = Brushes.DarkTurquoise; }
			if (sColor == "#FF9400D3"){	bReturn = Brushes.DarkViolet; }
			if (sColor == "#FFFF1493"){	bReturn = Brushes.DeepPink; }
			if (sColor == "#FF00BFFF"){	bReturn = Brushes.DeepSkyBlue; }
			if (sColor == "#FF696969"){	bReturn = Brushes.DimGray; }
			if (sColor == "#FF1E90FF"){	bReturn = Brushes.DodgerBlue; }
			if (sColor == "#FFB22222"){	bReturn = Brushes.Firebrick; }
			if (sColor == "#FFFFFAF0"){	bReturn = Brushes.FloralWhite; }
			if (sColor == "#FF228B22"){	bReturn = Brushes.ForestGreen; }
			if (sColor == "#FFFF00FF"){	bReturn = Brushes.Fuchsia; }
			if (sColor == "#FFDCDCDC"){	bReturn = Brushes.Gainsboro; }
			if (sColor == "#FFF8F8FF"){	bReturn = Brushes.GhostWhite; }
			if (sColor == "#FFFFD700"){	bReturn = Brushes.Gold; }
			if (sColor == "#FFDAA520"){	bReturn = Brushes.Goldenrod; }
			if (sColor == "#FF808080"){	bReturn = Brushes.Gray; }
			if (sColor == "#FF008000"){	bReturn = Brushes.Green; }
			if (sColor == "#FFADFF2F"){	bReturn = Brushes.GreenYellow; }
			if (sColor == "#FFF0FFF0"){	bReturn = Brushes.Honeydew; }
			if (sColor == "#FFFF69B4"){	bReturn = Brushes.HotPink; }
			if (sColor == "#FFCD5C5C"){	bReturn = Brushes.IndianRed; }
			if (sColor == "#FF4B0082"){	bReturn = Brushes.Indigo; }
			if (sColor == "#FFFFFFF0"){	bReturn = Brushes.Ivory; }
			if (sColor == "#FFF0E68C"){	bReturn = Brushes.Khaki; }
			if (sColor == "#FFE6E6FA"){	bReturn = Brushes.Lavender; }
			if (sColor == "#FFFFF0F5"){	bReturn = Brushes.LavenderBlush; }
			if (sColor == "#FF7CFC00"){	bReturn = Brushes.LawnGreen; }
			if (sColor == "#FFFFFACD"){	bReturn = Brushes.LemonChiffon; }
			if (sColor == "#FFADD8E6"){	bReturn = Brushes.LightBlue; }
			if (sColor == "#FFF08080"){	bReturn = Brushes.LightCoral; }
			if (sColor == "#FFE0FFFF"){	bReturn = Brushes.LightCyan; }
			if (sColor == "#FFFAFAD2"){	bReturn = Brushes.LightGoldenrodYellow; }
			if (sColor == "#FFD3D3D3"){	bReturn = Brushes.LightGray; }
			if (sColor == "#FF90EE90"){	bReturn = Brushes.LightGreen; }
			if (sColor == "#FFFFB6C1"){	bReturn = Brushes.LightPink; }
			if (sColor == "#FFFFA07A"){	bReturn = Brushes.LightSalmon; }
			if (sColor == "#FF20B2AA"){	bReturn = Brushes.LightSeaGreen; }
			if (sColor == "#FF87CEFA"){	bReturn = Brushes.LightSkyBlue; }
			if (sColor == "#FF778899"){	bReturn = Brushes.LightSlateGray; }
			if (sColor == "#FFB0C4DE"){	bReturn = Brushes.LightSteelBlue; }
			if (sColor == "#FFFFFFE0"){	bReturn = Brushes.LightYellow; }
			if (sColor == "#FF00FF00"){	bReturn = Brushes.Lime; }
			if (sColor == "#FF32CD32"){	bReturn = Brushes.LimeGreen; }
			if (sColor == "#FFFAF0E6"){	bReturn = Brushes.Linen; }
			// As with Aqua and Cyan, this repeats the Fuchsia string, so Brushes.Magenta is what
			// comes back for it.
			if (sColor == "#FFFF00FF"){	bReturn = Brushes.Magenta; }
			if (sColor == "#FF800000"){	bReturn = Brushes.Maroon; }
			if (sColor == "#FF66CDAA"){	bReturn = Brushes.MediumAquamarine; }
			if (sColor == "#FF0000CD"){	bReturn = Brushes.MediumBlue; }
			if (sColor == "#FFBA55D3"){	bReturn = Brushes.MediumOrchid; }
			if (sColor == "#FF9370DB"){	bReturn = Brushes.MediumPurple; }
			if (sColor == "#FF3CB371"){	bReturn = Brushes.MediumSeaGreen; }
			if (sColor == "#FF7B68EE"){	bReturn = Brushes.MediumSlateBlue; }
			if (sColor == "#FF00FA9A"){	bReturn = Brushes.MediumSpringGreen; }
			if (sColor == "#FF48D1CC"){	bReturn = Brushes.MediumTurquoise; }
			if (sColor == "#FFC71585"){	bReturn = Brushes.MediumVioletRed; }
			if (sColor == "#FF191970"){	bReturn = Brushes.MidnightBlue; }
			if (sColor == "#FFF5FFFA"){	bReturn = Brushes.MintCream; }
			if (sColor == "#FFFFE4E1"){	bReturn = Brushes.MistyRose; }
			if (sColor == "#FFFFE4B5"){	bReturn = Brushes.Moccasin; }
			if (sColor == "#FFFFDEAD"){	bReturn = Brushes.NavajoWhite; }
			if (sColor == "#FF000080"){	bReturn = Brushes.Navy; }
			if (sColor == "#FFFDF5E6"){	bReturn = Brushes.OldLace; }
			if (sColor == "#FF808000"){	bReturn = Brushes.Olive; }
			if (sColor == "#FF6B8E23"){	bReturn = Brushes.OliveDrab; }
			if (sColor == "#FFFFA500"){	bReturn = Brushes.Orange; }
			if (sColor == "#FFFF4500"){	bReturn = Brushes.OrangeRed; }
			if (sColor == "#FFDA70D6"){	bReturn = Brushes.Orchid; }
			if (sColor == "#FFEEE8AA"){	bReturn = Brushes.PaleGoldenrod; }
			if (sColor == "#FF98FB98"){	bReturn = Brushes.PaleGreen; }
			if (sColor == "#FFAFEEEE"){	bReturn = Brushes.PaleTurquoise; }
			if (sColor == "#FFDB7093"){	bReturn = Brushes.PaleVioletRed; }
			if (sColor == "#FFFFEFD5"){	bReturn = Brushes.PapayaWhip; }
			if (sColor == "#FFFFDAB9"){	bReturn = Brushes.PeachPuff; }
			if (sColor == "#FFCD853F"){	bReturn = Brushes.Peru; }
			if (sColor == "#FFFFC0CB"){	bReturn = Brushes.Pink; }
			if (sColor == "#FFDDA0DD"){	bReturn = Brushes.Plum; }
			if (sColor == "#FFB0E0E6"){	bReturn = Brushes.PowderBlue; }
			if (sColor == "#FF800080"){	bReturn = Brushes.Purple; }
			if (sColor == "#FFFF0000"){	bReturn = Brushes.Red; }
			if (sColor == "#FFBC8F8F"){	bReturn = Brushes.RosyBrown; }
			if (sColor == "#FF4169E1"){	bReturn = Brushes.RoyalBlue; }
			if (sColor == "#FF8B4513"){	bReturn = Brushes.SaddleBrown; }
			if (sColor == "#FFFA8072"){	bReturn = Brushes.Salmon; }
			if (sColor == "#FFF4A460"){	bReturn = Brushes.SandyBrown; }
			if (sColor == "#FF2E8B57"){	bReturn = Brushes.SeaGreen; }
			if (sColor == "#FFFFF5EE"){	bReturn = Brushes.SeaShell; }
			if (sColor == "#FFA0522D"){	bReturn = Brushes.Sienna; }
			if (sColor == "#FFC0C0C0"){	bReturn = Brushes.Silver; }
			if (sColor == "#FF87CEEB"){	bReturn = Brushes.SkyBlue; }
			if (sColor == "#FF6A5ACD"){	bReturn = Brushes.SlateBlue; }
			if (sColor == "#FF708090"){	bReturn = Brushes.SlateGray; }
			if (sColor == "#FFFFFAFA"){	bReturn = Brushes.Snow; }
			if (sColor == "#FF00FF7F"){	bReturn = Brushes.SpringGreen; }
			if (sColor == "#FF4682B4"){	bReturn = Brushes.SteelBlue; }
			if (sColor == "#FFD2B48C"){	bReturn = Brushes.Tan; }
			if (sColor == "#FF008080"){	bReturn = Brushes.Teal; }
			if (sColor == "#FFD8BFD8"){	bReturn = Brushes.Thistle; }
			if (sColor == "#FFFF6347"){	bReturn = Brushes.Tomato; }
			if (sColor == "#00FFFFFF"){	bReturn = Brushes.Transparent; }
			if (sColor == "#FF40E0D0"){	bReturn = Brushes.Turquoise; }
			if (sColor == "#FFEE82EE"){	bReturn = Brushes.Violet; }
			if (sColor == "#FFF5DEB3"){	bReturn = Brushes.Wheat; }
			if (sColor == "#FFFFFFFF"){	bReturn = Brushes.White; }
			if (sColor == "#FFF5F5F5"){	bReturn = Brushes.WhiteSmoke; }
			if (sColor == "#FFFFFF00"){	bReturn = Brushes.Yellow; }
			if (sColor == "#FF9ACD32"){	bReturn = Brushes.YellowGreen; }
			// If several checks matched, this holds the last one that did; otherwise it holds the
			// green fallback.
			return bReturn;
		
		}
	}
}
