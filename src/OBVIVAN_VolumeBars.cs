/*
 * Colors each price bar by how its volume compares to five rising thresholds. The thresholds are
 * either fixed counts or multiples of a 15-bar average, and high-volume bars can also get an
 * ellipse and a sound. OnStateChange sets defaults at SetDefaults, then at DataLoaded it can write
 * the settings to a CSV file and read them back, so loaded values replace the fields before any
 * bar is processed. OnBarUpdate shares two fields across calls: a per-bar paint counter and an
 * alert start time taken from the bar matching the market-open time. The generated partial class
 * reuses instances whose parameters and input match.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using System.IO;
using System.Windows.Media;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Globalization;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
	[CategoryOrder("Template", 1)]
	public class OBVIVAN_VolumeBars : Indicator
	{
		/// <summary>
		/// Counts how often the tier-4 branch ran on the current bar. It is reset on the first tick
		/// of each bar, and the ellipse and sound require it to be zero, so each fires at most once
		/// per bar even if OnBarUpdate runs several times within it.
		/// </summary>
		private int nPaintCount;
		/// <summary>
		/// Alert start time as an OLE Automation date. It stays 0 until a market-open bar is seen,
		/// and any bar time converts to a larger number, so until then the ellipse is not held back
		/// by time.
		/// </summary>
		private double nOATIME;
		protected override void OnStateChange()
		{
			// Defaults only; the template file, if loaded at DataLoaded, overwrites most of the
			// fields set here.
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_VolumeBars";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				string strDLLName			= "GarsaLio";
                string strVendor			= "ABC123Trader";
                string strSupport			= "support@vendor.example";
                string strURL				= "https://www.vendor.example";
                // Registers a vendor license check with the platform using the strings above.
                VendorLicense(strVendor, strDLLName, strURL, strSupport, null);	
				
				// Only the hour and minute of this value are ever compared against bar times; its
				// date part plays no role.
				dMarketOpen						= new DateTime(2017,01,01, 9, 30, 0);
            }
            else if (State == State.DataLoaded)
            {
				Name										= "";
				// Saving runs before loading. With both flags set, the file is first written from
				// the current settings and then read straight back.
				if(bSaveTemplate)
				{
					SaveTemplateParameters();
				}
				if(bLoadTemplate)
				{
					// The return value is ignored; when the file does not exist, readParameters
					// changes nothing and the current settings stay in force.
					readParameters();
				}				
			}
	   }
		#region Global or Class declarations here with OnBarUpdate() and others here

		protected override void OnBarUpdate()
		{		
			// With Calculate.OnBarClose this is true on every call, so the counter starts at zero
			// on each bar.
			if(IsFirstTickOfBar)
				nPaintCount													= 0;
			
			// When open and close are equal, neither outline brush is set and the body brush is
			// reset instead. The volume tiers below may assign the body brush again on the same
			// call.
			if(bDisplayCandleWick)
			{
				if(Open[0] > Close[0])
					CandleOutlineBrushes[0]										= pCandleWickDownColor;
				else if (Open[0] < Close[0])
					CandleOutlineBrushes[0]										= pCandleWickUpColor;
				else BarBrush													= null;
			}			
			// Refreshed on every bar whose hour and minute equal the market-open setting, whatever
			// the date, so each session gets a new start. Example: open 9:30 and activation 10
			// give a start of 9:40. A bar stamped 9:40 is not later than that, so the first bar
			// that can be marked is the one after it.
			if(dMarketOpen.Hour == Time[0].Hour && dMarketOpen.Minute == Time[0].Minute)
				nOATIME 														= Time[0].AddMinutes(nMarketOpenAlertActivation).ToOADate();			
			
			// The loop adds bars 0 through 14 and divides by 15: the mean volume of the current
			// bar and the fourteen before it. For example, a current volume of 300 with fourteen
			// earlier bars of 100 gives (300 + 1400) / 15, about 113.3.
			double nAvgVolume													= 0;
			// Bars 0 to 15 stop here, although the loop only reaches 14 bars back. Those bars keep
			// whatever brush they had, including the doji reset above.
			if(CurrentBar < 16)
				return;
			for(int i = 0; i < 15; i++)
				nAvgVolume														+= VOL()[i];
			nAvgVolume															/= 15;
			
			// Percentage mode scales the five multipliers by the average. The checks are
			// independent ifs in ascending order, so the last threshold exceeded decides the color
			// as long as the multipliers rise. Example: an average of 1000 with the defaults 1,
			// 1.25, 1.5, 2 and 4 gives 1000, 1250, 1500, 2000 and 4000; a volume of 1600 ends on
			// the Volume 3 color.
			if(bPercentage)
			{
				// Volume exactly equal to the tier-1 threshold is neither below nor above it, so
				// that bar's brush is left unchanged.
				if(VOL()[0] < nAvgVolume * dVolume11)
				{
					if(bUseNullBar)
						BarBrush												= null;
					else BarBrush												= pRegularVolume;
				}
				if(VOL()[0] > nAvgVolume * dVolume11)
					BarBrush													= pVolume1Color;				
				if(VOL()[0] > nAvgVolume * dVolume22)
					BarBrush													= pVolume2Color;
				if(VOL()[0] > nAvgVolume * dVolume33)
					BarBrush													= pVolume3Color;
				// The alert branch runs for every bar above tier 4, including bars that tier 5
				// recolors afterwards.
				if(VOL()[0] > nAvgVolume * dVolume44)
				{
					BarBrush													= pVolume4Color;
					// Requires the alert start time to have passed, so no ellipse appears between
					// a market-open bar and the end of its activation window.
					if(bDisplayHighVolumeAlert && Time[0].ToOADate() > nOATIME && nPaintCount == 0)
					{
						// The tag includes the bar number, so each bar gets its own drawing and a
						// repeat on the same bar replaces it. The ellipse runs from one bar back
						// at the low to one bar ahead at the high, and nCircleOpacity is the area
						// opacity.
						Draw.Ellipse(this, "HighVolume" + CurrentBar.ToString(), false, 1, Low[0], -1, High[0],  
							pVolumeAlertColor, pVolumeAlertColor, nCircleOpacity);										
					}
					// The sound ignores both the display flag and the alert start time, so it can
					// play inside the activation window when no ellipse is drawn.
					if(bUseAlert && nPaintCount == 0)
						PlaySound(sBuyReEntrySoundFile);
					nPaintCount++;
				}
				if(VOL()[0] > nAvgVolume * dVolume55)
					BarBrush													= pVolume5Color;
			}
			else
			{
				
				// Fixed mode compares raw volume with counts. Example with the defaults 1000,
				// 2000, 3000, 5000 and 10000: a volume of 2500 passes the first two thresholds and
				// gets the Volume 2 color.
				if (VOL()[0] < nVolume1)
				{
					if(bUseNullBar)
						BarBrush												= null;
					else BarBrush												= pRegularVolume;
				}
				if (VOL()[0] > nVolume1)
					BarBrush													= pVolume1Color;
				if (VOL()[0] > nVolume2)
					BarBrush													= pVolume2Color;
				if (VOL()[0] > nVolume3)
					BarBrush													= pVolume3Color;
				if(VOL()[0] > nVolume4)
				{
					BarBrush													= pVolume4Color;
						
					if(bDisplayHighVolumeAlert)
					{
						// On a market-open bar that also exceeds tier 4, this replaces the start
						// set at the top of the method with one 8 minutes later. Example: a 9:30
						// bar gives 9:38 instead of 9:30 plus the activation setting.
						if(dMarketOpen.Hour == Time[0].Hour && dMarketOpen.Minute == Time[0].Minute)
							nOATIME 											= Time[0].AddMinutes(8).ToOADate();
					
						// As in percentage mode, the ellipse waits for the start time and for the
						// first pass through this branch on the bar.
						if(Time[0].ToOADate() > nOATIME && nPaintCount == 0)
						{						
							Draw.Ellipse(this, "HighVolume" + CurrentBar.ToString(), false, 1, Low[0], -1, High[0],  
								pVolumeAlertColor, pVolumeAlertColor, nCircleOpacity);						
						}
					}
					if(bUseAlert && nPaintCount == 0)
						PlaySound(sBuyReEntrySoundFile);
					nPaintCount++;
				}
				
				if(VOL()[0] > nVolume5)
					BarBrush													= pVolume5Color;
			}	
		}

		#region Properties
		/// <summary>
		/// Brush for bars below tier 1 when the null-bar option is off. It is excluded from XML,
		/// and the string property below carries it into saved workspaces.
		/// </summary>
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Regular Volume Color", GroupName = "Volume", Order = 0)]
		public Brush RegularVolume
		{
			get { return pRegularVolume; }
			set { pRegularVolume = value; }
		}
		
		/// <summary>
		/// Hidden string form of the brush, used for serialization; setting it rebuilds the brush
		/// from the text.
		/// </summary>
		[Browsable(false)]
		public string pRegularVolumeSerialize
		{
		    get { return Serialize.BrushToString(pRegularVolume); }
		    set { pRegularVolume = Serialize.StringToBrush(value); }
		}
		private Brush pRegularVolume												= Brushes.Gray;

		[NinjaScriptProperty]
		[Display(Name="Volume 1", Description="", GroupName="Volume", Order=1)]
		public int Volume1
		{
			get { return nVolume1; }
			// Values below 1 are raised to 1. Nothing keeps the five counts in ascending order; if
			// they are not, a lower tier's color can win.
			set { nVolume1 = Math.Max(1, value); }
		}
		private int nVolume1														= 1000;	
		
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume1 Color", GroupName = "Volume", Order = 2)]
		public Brush Volume1Color
		{
			get { return pVolume1Color; }
			set { pVolume1Color = value; }
		}
		
		[Browsable(false)]
		public string pVolume1ColorSerialize
		{
		    get { return Serialize.BrushToString(pVolume1Color); }
		    set { pVolume1Color = Serialize.StringToBrush(value); }
		}
		private Brush pVolume1Color													= Brushes.Coral;

		[NinjaScriptProperty]
		[Display(Name="Volume 2", Description="", GroupName="Volume", Order=3)]
		public int Volume2
		{
			get { return nVolume2; }
			set { nVolume2 = Math.Max(1, value); }
		}
		private int nVolume2														= 2000;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume 2 Color", GroupName = "Volume", Order = 4)]
		public Brush Volume2Color
		{
			get { return pVolume2Color; }
			set { pVolume2Color = value; }
		}
		
		[Browsable(false)]
		public string pVolume2ColorSerialize
		{
		    get { return Serialize.BrushToString(pVolume2Color); }
		    set { pVolume2Color = Serialize.StringToBrush(value); }
		}
		private Brush pVolume2Color													= Brushes.Olive;

		[NinjaScriptProperty]
		[Display(Name="Volume 3", Description="", GroupName="Volume", Order=5)]
		public int Volume3
		{
			get { return nVolume3; }
			set { nVolume3 = Math.Max(1, value); }
		}
		private int nVolume3														= 3000;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume 3 Color", GroupName = "Volume", Order = 6)]
		public Brush Volume3Color
		{
			get { return pVolume3Color; }
			set { pVolume3Color = value; }
		}
		
		[Browsable(false)]
		public string pVolume3ColorSerialize
		{
		    get { return Serialize.BrushToString(pVolume3Color); }
		    set { pVolume3Color = Serialize.StringToBrush(value); }
		}
		private Brush pVolume3Color													= Brushes.Yellow;

		[NinjaScriptProperty]
		[Display(Name="Volume 4", Description="", GroupName="Volume", Order=7)]
		public int Volume4
		{
			get { return nVolume4; }
			set { nVolume4 = Math.Max(1, value); }
		}
		private int nVolume4														= 5000;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume 4 Color", GroupName = "Volume", Order = 8)]
		public Brush Volume4Color
		{
			get { return pVolume4Color; }
			set { pVolume4Color = value; }
		}
		
		[Browsable(false)]
		public string pVolume4ColorSerialize
		{
		    get { return Serialize.BrushToString(pVolume4Color); }
		    set { pVolume4Color = Serialize.StringToBrush(value); }
		}
		private Brush pVolume4Color													= Brushes.Blue;

		[NinjaScriptProperty]
		[Display(Name="Volume 5", Description="", GroupName="Volume", Order=9)]
		public int Volume5
		{
			get { return nVolume5; }
			set { nVolume5 = Math.Max(1, value); }
		}
		private int nVolume5														= 10000;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume 5 Color", GroupName = "Volume", Order = 10)]
		public Brush Volume5Color
		{
			get { return pVolume5Color; }
			set { pVolume5Color = value; }
		}
		[Browsable(false)]
		public string pVolume5ColorSerialize
		{
		    get { return Serialize.BrushToString(pVolume5Color); }
		    set { pVolume5Color = Serialize.StringToBrush(value); }
		}
		private Brush pVolume5Color													= Brushes.Maroon;

		/// <summary>
		/// This flag lacks NinjaScriptProperty, so it is not part of the generated factory
		/// signature or its cache key; the other plain bool and int settings below are treated the
		/// same way.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Percentage Alogrithm", GroupName = "Volume Percent", Order = 0)]
		public bool Percentage
		{
			get { return bPercentage; }
			set { bPercentage = value; }
		}
		private bool bPercentage													= true;
		
		[NinjaScriptProperty]
		[Display(Name="Volume Percent 1", Description="", GroupName="Volume Percent", Order=1)]
		public double Volume11
		{
			get { return dVolume11; }
			// Multipliers are floored at 0.01, that is 1% of the average. A value of 1 sets the
			// tier-1 threshold at the average itself.
			set { dVolume11 = Math.Max(0.01, value); }
		}
		private double dVolume11													= 1;
		
		[NinjaScriptProperty]
		[Display(Name="Volume Percent 2", Description="", GroupName="Volume Percent", Order=2)]
		public double Volume22
		{
			get { return dVolume22; }
			set { dVolume22 = Math.Max(0.01, value); }
		}
		private double dVolume22													= 1.25;

		[NinjaScriptProperty]
		[Display(Name="Volume Percent 3", Description="", GroupName="Volume Percent", Order=3)]
		public double Volume33
		{
			get { return dVolume33; }
			set { dVolume33 = Math.Max(0.01, value); }
		}
		private double dVolume33													= 1.5;
		
		[NinjaScriptProperty]
		[Display(Name="Volume Percent 4", Description="", GroupName="Volume Percent", Order=4)]
		public double Volume44
		{
			get { return dVolume44; }
			set { dVolume44 = Math.Max(0.01, value); }
		}
		private double dVolume44													= 2;
			
		[NinjaScriptProperty]
		[Display(Name="Volume Percent 5", Description="", GroupName="Volume Percent", Order=5)]
		public double Volume55
		{
			get { return dVolume55; }
			set { dVolume55 = Math.Max(0.01, value); }
		}
		private double dVolume55													= 4;
		
		/// <summary>
		/// When true, low-volume bars get a null body brush, so the chart's own bar color shows
		/// instead of RegularVolume.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Null Bar", GroupName = "Candle Wick", Order = -1)]
		public bool UseNullBar
		{
			get { return bUseNullBar; }
			set { bUseNullBar = value; }
		}
		private bool bUseNullBar													= true;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Candle Wick Color", GroupName = "Candle Wick", Order = 0)]
		public bool DisplayCandleWick
		{
			get { return bDisplayCandleWick; }
			set { bDisplayCandleWick = value; }
		}
		private bool bDisplayCandleWick;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Candle Wick Up Color", GroupName = "Candle Wick", Order = 1)]
		public Brush CandleWickUpColor
		{
			get { return pCandleWickUpColor; }
			set { pCandleWickUpColor = value; }
		}
		[Browsable(false)]
		public string pCandleWickUpColorSerialize
		{
		    get { return Serialize.BrushToString(pCandleWickUpColor); }
		    set { pCandleWickUpColor = Serialize.StringToBrush(value); }
		}
		private Brush pCandleWickUpColor											= Brushes.Green;
		
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Candle Wick Down Color", GroupName = "Candle Wick", Order = 2)]
		public Brush CandleWickDownColor
		{
			get { return pCandleWickDownColor; }
			set { pCandleWickDownColor = value; }
		}
		[Browsable(false)]
		public string pCandleWickDownColorSerialize
		{
		    get { return Serialize.BrushToString(pCandleWickDownColor); }
		    set { pCandleWickDownColor = Serialize.StringToBrush(value); }
		}
		private Brush pCandleWickDownColor											= Brushes.Red;

		[Display(ResourceType = typeof(Custom.Resource), Name = "Display High Volume Alert", GroupName = "Volume Alert", Order = 0)]
		public bool DisplayHighVolumeAlert
		{
			get { return bDisplayHighVolumeAlert; }
			set { bDisplayHighVolumeAlert = value; }
		}
		private bool bDisplayHighVolumeAlert;
		
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Volume Alert Color Color", GroupName = "Volume Alert", Order = 1)]
		public Brush VolumeAlertColor
		{
			get { return pVolumeAlertColor; }
			set { pVolumeAlertColor = value; }
		}
		[Browsable(false)]
		public string pVolumeAlertColorSerialize
		{
		    get { return Serialize.BrushToString(pVolumeAlertColor); }
		    set { pVolumeAlertColor = Serialize.StringToBrush(value); }
		}
		private Brush pVolumeAlertColor												= Brushes.Blue;
		
		
		/// <summary>
		/// Clamped to at least 1 and passed to Draw.Ellipse as the area opacity of the high-volume
		/// ellipse.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Volume Alert", Order = 3)]
		public int CircleOpacity
		{
			get { return nCircleOpacity; }
			set { nCircleOpacity = Math.Max(1, value); }
		}
		private int nCircleOpacity													= 10;	
		
		/// <summary>
		/// Minutes added to the market-open bar time to form the alert start in percentage mode and
		/// at the top of OnBarUpdate. Values below 1 become 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Activation in Minutes", GroupName = "Volume Alert", Order = 3)]
		public int MarketOpenAlertActivation
		{
			get { return nMarketOpenAlertActivation; }
			set { nMarketOpenAlertActivation = Math.Max(1, value); }
		}
		private int nMarketOpenAlertActivation										= 10; 
	
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Alert", GroupName = "Volume Alert", Order = 4)]
		public bool UseAlert
		{
			get { return bUseAlert; }
			set { bUseAlert = value; }
		}
		private bool bUseAlert = true;

		/// <summary>
		/// Path of the wav file passed to PlaySound on high-volume bars. It must contain no comma,
		/// or the template line written below would split into misaligned fields.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="High Volume  Alert sound", Order=5, GroupName="Volume Alert")]
		public string sBuyReEntrySoundFile 
		{ get; set; }
	
		/// <summary>
		/// Set at SetDefaults; the time editor and the template file can replace it, and only its
		/// hour and minute are compared with bar times.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 6)]
		public DateTime dMarketOpen
		{ get; set; }
		
		
		/// <summary>
		/// Read only at DataLoaded, so changing it takes effect when the indicator reloads its
		/// data.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}
		private bool bSaveTemplate;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		private bool bLoadTemplate;
		#region Report
		/// <summary>
		/// Forms the prefix of the template file name, so different report names keep separate
		/// templates. It is hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
		public string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
		}
		private string sReportName 													= "OBVIVAN_GannFann Report";
		
		/// <summary>
		/// Writes all 27 settings as one comma-separated line, overwriting any earlier file. Field
		/// positions must stay in step with the indexes in readParameters. Brushes are written with
		/// ToString, which gives #AARRGGBB text for solid colors, and doubles use invariant
		/// culture. The date uses the current culture, and a null sound path becomes an empty
		/// field.
		/// </summary>
		public void SaveTemplateParameters()
		{
			string folderPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			// Creates the template folder under the user's Documents folder on first use.
			if(!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			string sLine = "";
			StreamWriter srWriter	= new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + 
				sReportName + " OBVIVAN_VolumeBars.csv" ));
			sLine =											pRegularVolume	+ ","	+ nVolume1 +
				","	+ pVolume1Color + ","	+ nVolume2 + ","	+ pVolume2Color +
				","	+ nVolume3	+ ","	+ pVolume3Color + ","	+ nVolume4 +
				","	+ pVolume4Color	+ ","  + nVolume5  + "," +pVolume5Color + "," +
				bPercentage                     + "," + dVolume11.ToString(CultureInfo.InvariantCulture) + "," + dVolume22.ToString(CultureInfo.InvariantCulture) + "," + dVolume33.ToString(CultureInfo.InvariantCulture) + "," + dVolume44.ToString(CultureInfo.InvariantCulture) + "," + dVolume55.ToString(CultureInfo.InvariantCulture) + "," +
				bDisplayCandleWick              + "," + pCandleWickUpColor            + "," + pCandleWickDownColor + "," + bDisplayHighVolumeAlert + "," + pVolumeAlertColor + "," +
				nCircleOpacity                  + "," + nMarketOpenAlertActivation    + "," + bUseAlert + "," + sBuyReEntrySoundFile               + "," + dMarketOpen;
			
			srWriter.WriteLine(sLine);
			srWriter.Close();
		}	
		
		/// <summary>
		/// Returns false and leaves every setting unchanged when the file is absent. Otherwise it
		/// parses the first line and assigns the backing fields directly, so the property setters'
		/// minimums are not applied to loaded values. A line with fewer than 27 fields, or text
		/// that does not parse, throws.
		/// </summary>
		public bool readParameters()
		{
			char[]   charSeparators = new char[] {','};
			string sFile = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),   "Documents\\ABC123IndicatorTemplates\\" + 
					sReportName + " OBVIVAN_VolumeBars.csv" );
				if(File.Exists(sFile))
				{
					StreamReader srReader = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + 
						sReportName + " OBVIVAN_VolumeBars.csv" ));
					string sLine = srReader.ReadLine();
					string[] sParams = sLine.Split(charSeparators, StringSplitOptions.None);
        			// Colors not in FindColor's table, including non-solid brushes, come back as
        			// Green.
        			pRegularVolume                    = FindColor(sParams[0]);
					nVolume1                    = Int32.Parse(sParams[1]);
        			pVolume1Color                    = FindColor(sParams[2]);
					nVolume2                    = Int32.Parse(sParams[3]);
        			pVolume2Color                    = FindColor(sParams[4]);
					nVolume3                    = Int32.Parse(sParams[5]);
        			pVolume3Color                    = FindColor(sParams[6]); 
					nVolume4                    = Int32.Parse(sParams[7]);
        			pVolume4Color                    = FindColor(sParams[8]);
					nVolume5                    = Int32.Parse(sParams[9]);
        			pVolume5Color                    = FindColor(sParams[10]);
					bPercentage                    = bool.Parse(sParams[11]);
					dVolume11                    = double.Parse(sParams[12], CultureInfo.InvariantCulture);
					dVolume22                    = double.Parse(sParams[13], CultureInfo.InvariantCulture);
					dVolume33                    = double.Parse(sParams[14], CultureInfo.InvariantCulture);
					dVolume44                    = double.Parse(sParams[15], CultureInfo.InvariantCulture);
					dVolume55                    = double.Parse(sParams[16], CultureInfo.InvariantCulture);
					bDisplayCandleWick                    = bool.Parse(sParams[17]);
        			pCandleWickUpColor                    = FindColor(sParams[18]);
        			pCandleWickDownColor                    = FindColor(sParams[19]);
					bDisplayHighVolumeAlert                    = bool.Parse(sParams[20]);
        			pVolumeAlertColor                    = FindColor(sParams[21]);
					nCircleOpacity                    = Int32.Parse(sParams[22]);
					nMarketOpenAlertActivation                    = Int32.Parse(sParams[23]);
					bUseAlert                    = bool.Parse(sParams[24]);
					// A null path saved earlier reads back here as an empty string.
					sBuyReEntrySoundFile                    = sParams[25];
					// Parsed with the current culture, matching the default format the save used,
					// so the file is meant to be read with the same culture settings it was
					// written with.
					dMarketOpen                    = DateTime.Parse(sParams[26]);
					srReader.Close();
					return true;
				}
			return false;
		}
		#endregion Report
		
		/// <summary>
		/// Exact, case-sensitive name match; any other text yields Solid.
		/// </summary>
		public NinjaTrader.Gui.DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			NinjaTrader.Gui.DashStyleHelper enumValue = NinjaTrader.Gui.DashStyleHelper.Solid;
			if(sEnumType == "Solid")
				enumValue = NinjaTrader.Gui.DashStyleHelper.Solid;
			if(sEnumType == "Dash")
				enumValue = NinjaTrader.Gui.DashStyleHelper.Dash;
			if(sEnumType == "DashDotDot")
				enumValue = NinjaTrader.Gui.DashStyleHelper.DashDotDot;
			if(sEnumType == "Dot")
				enumValue = NinjaTrader.Gui.DashStyleHelper.Dot;
			if(sEnumType == "DashDot")
				enumValue = NinjaTrader.Gui.DashStyleHelper.DashDot;
			return enumValue;
		}
		/// <summary>
		/// Exact, case-sensitive name match; any other text yields Line.
		/// </summary>
		public NinjaTrader.NinjaScript.PlotStyle FindPlotStyleValue(string sEnumType)
		{
			NinjaTrader.NinjaScript.PlotStyle enumValue = NinjaTrader.NinjaScript.PlotStyle.Line;
			if(sEnumType == "Line")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Line;
			if(sEnumType == "Bar")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Bar;
			if(sEnumType == "Block")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Block;
			if(sEnumType == "Cross")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Cross;
			if(sEnumType == "Dot")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Dot;
			if(sEnumType == "Hash")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Hash;
			if(sEnumType == "HLine")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.HLine;
			if(sEnumType == "Square")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.Square;
			if(sEnumType == "TriangleDown")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.TriangleDown;
			if(sEnumType == "TriangleLeft")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.TriangleLeft;
			if(sEnumType == "TriangleRight")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.TriangleRight;
			if(sEnumType == "TriangleUp")
				enumValue = NinjaTrader.NinjaScript.PlotStyle.TriangleUp;
			return enumValue;
		}

		/// <summary>
		/// Matches #AARRGGBB text with uppercase hex against the named brushes, and falls back to
		/// Green. Each test is a separate if, so where two names share a value the later one wins.
		/// The string tested for Aqua is tested again for Cyan, so that value returns Cyan.
		/// </summary>
		public System.Windows.Media.Brush FindColor(string sColor)
		{
			System.Windows.Media.Brush enumColor = Brushes.Green;
			if(sColor == "#FFF0F8FF")
				enumColor = Brushes.AliceBlue;
			if(sColor == "#FFFAEBD7")
				enumColor = Brushes.AntiqueWhite;
			if(sColor == "#FF00FFFF")
				enumColor = Brushes.Aqua;
			if(sColor == "#FF7FFFD4")
				enumColor = Brushes.Aquamarine;
			if(sColor == "#FFF0FFFF")
				enumColor = Brushes.Azure;
			if(sColor == "#FFF5F5DC")
				enumColor = Brushes.Beige;
			if(sColor == "#FFFFE4C4")
				enumColor = Brushes.Bisque;
			if(sColor == "#FF000000")
				enumColor = Brushes.Black;
			if(sColor == "#FFFFEBCD")
				enumColor = Brushes.BlanchedAlmond;
			if(sColor == "#FF0000FF")
				enumColor = Brushes.Blue;
			if(sColor == "#FF8A2BE2")
				enumColor = Brushes.BlueViolet;
			if(sColor == "#FFA52A2A")
				enumColor = Brushes.Brown;
			if(sColor == "#FFDEB887")
				enumColor = Brushes.BurlyWood;
			if(sColor == "#FF5F9EA0")
				enumColor = Brushes.CadetBlue;
			if(sColor == "#FF7FFF00")
				enumColor = Brushes.Chartreuse;
			if(sColor == "#FFD2691E")
				enumColor = Brushes.Chocolate;
			if(sColor == "#FFFF7F50")
				enumColor = Brushes.Coral;
			if(sColor == "#FF6495ED")
				enumColor = Brushes.CornflowerBlue;
			if(sColor == "#FFFFF8DC")
				enumColor = Brushes.Cornsilk;
			if(sColor == "#FFDC143C")
				enumColor = Brushes.Crimson;
			if(sColor == "#FF00FFFF")
				enumColor = Brushes.Cyan;
			if(sColor == "#FF00008B")
				enumColor = Brushes.DarkBlue;
			if(sColor == "#FF008B8B")
				enumColor = Brushes.DarkCyan;
			if(sColor == "#FFB8860B")
				enumColor = Brushes.DarkGoldenrod;
			if(sColor == "#FFA9A9A9")
				enumColor = Brushes.DarkGray;
			if(sColor == "#FF006400")
				enumColor = Brushes.DarkGreen;
			if(sColor == "#FFBDB76B")
				enumColor = Brushes.DarkKhaki;
			if(sColor == "#FF8B008B")
				enumColor = Brushes.DarkMagenta;
			if(sColor == "#FF556B2F")
				enumColor = Brushes.DarkOliveGreen;
			if(sColor == "#FFFF8C00")
				enumColor = Brushes.DarkOrange;
			if(sColor == "#FF9932CC")
				enumColor = Brushes.DarkOrchid;
			if(sColor == "#FF8B0000")
				enumColor = Brushes.DarkRed;
			if(sColor == "#FFE9967A")
				enumColor = Brushes.DarkSalmon;
			if(sColor == "#FF8FBC8F")
				enumColor = Brushes.DarkSeaGreen;
			if(sColor == "#FF483D8B")
				enumColor = Brushes.DarkSlateBlue;
			if(sColor == "#FF2F4F4F")
				enumColor = Brushes.DarkSlateGray;
			if(sColor == "#FF00CED1")
				enumColor = Brushes.DarkTurquoise;
			if(sColor == "#FF9400D3")
				enumColor = Brushes.DarkViolet;
			if(sColor == "#FFFF1493")
				enumColor = Brushes.DeepPink;
			if(sColor == "#FF00BFFF")
				enumColor = Brushes.DeepSkyBlue;
			if(sColor == "#FF696969")
				enumColor = Brushes.DimGray;
			if(sColor == "#FF1E90FF")
				enumColor = Brushes.DodgerBlue;
			if(sColor == "#FFB22222")
				enumColor = Brushes.Firebrick;
			if(sColor == "#FFFFFAF0")
				enumColor = Brushes.FloralWhite;
			if(sColor == "#FF228B22")
				enumColor = Brushes.ForestGreen;
			if(sColor == "#FFFF00FF")
				enumColor = Brushes.Fuchsia;
			if(sColor == "#FFDCDCDC")
				enumColor = Brushes.Gainsboro;
			if(sColor == "#FFF8F8FF")
				enumColor = Brushes.GhostWhite;
			if(sColor == "#FFFFD700")
				enumColor = Brushes.Gold;
			if(sColor == "#FFDAA520")
				enumColor = Brushes.Goldenrod;
			if(sColor == "#FF808080")
				enumColor = Brushes.Gray;
			if(sColor == "#FF008000")
				enumColor = Brushes.Green;
			if(sColor == "#FFADFF2F")
				enumColor = Brushes.GreenYellow;
			if(sColor == "#FFF0FFF0")
				enumColor = Brushes.Honeydew;
			if(sColor == "#FFFF69B4")
				enumColor = Brushes.HotPink;
			if(sColor == "#FFCD5C5C")
				enumColor = Brushes.IndianRed;
			if(sColor == "#FF4B0082")
				enumColor = Brushes.Indigo;
			if(sColor == "#FFFFFFF0")
				enumColor = Brushes.Ivory;
			if(sColor == "#FFF0E68C")
				enumColor = Brushes.Khaki;
			if(sColor == "#FFE6E6FA")
				enumColor = Brushes.Lavender;
			if(sColor == "#FFFFF0F5")
				enumColor = Brushes.LavenderBlush;
			if(sColor == "#FF7CFC00")
				enumColor = Brushes.LawnGreen;
			if(sColor == "#FFFFFACD")
				enumColor = Brushes.LemonChiffon;
			if(sColor == "#FFADD8E6")
				enumColor = Brushes.LightBlue;
			if(sColor == "#FFF08080")
				enumColor = Brushes.LightCoral;
			if(sColor == "#FFE0FFFF")
				enumColor = Brushes.LightCyan;
			if(sColor == "#FFFAFAD2")
				enumColor = Brushes.LightGoldenrodYellow;
			if(sColor == "#FFD3D3D3")
				enumColor = Brushes.LightGray;
			if(sColor == "#FF90EE90")
				enumColor = Brushes.LightGreen;
			if(sColor == "#FFFFB6C1")
				enumColor = Brushes.LightPink;
			if(sColor == "#FFFFA07A")
				enumColor = Brushes.LightSalmon;
			if(sColor == "#FF20B2AA")
				enumColor = Brushes.LightSeaGreen;
			if(sColor == "#FF87CEFA")
				enumColor = Brushes.LightSkyBlue;
			if(sColor == "#FF778899")
				enumColor = Brushes.LightSlateGray;
			if(sColor == "#FFB0C4DE")
				enumColor = Brushes.LightSteelBlue;
			if(sColor == "#FFFFFFE0")
				enumColor = Brushes.LightYellow;
			if(sColor == "#FF00FF00")
				enumColor = Brushes.Lime;
			if(sColor == "#FF32CD32")
				enumColor = Brushes.LimeGreen;
			if(sColor == "#FFFAF0E6")
				enumColor = Brushes.Linen;
			if(sColor == "#FFFF00FF")
				enumColor = Brushes.Magenta;
			if(sColor == "#FF800000")
				enumColor = Brushes.Maroon;
			if(sColor == "#FF66CDAA")
				enumColor = Brushes.MediumAquamarine;
			if(sColor == "#FF0000CD")
				enumColor = Brushes.MediumBlue;
			if(sColor == "#FFBA55D3")
				enumColor = Brushes.MediumOrchid;
			if(sColor == "#FF9370DB")
				enumColor = Brushes.MediumPurple;
			if(sColor == "#FF3CB371")
				enumColor = Brushes.MediumSeaGreen;
			if(sColor == "#FF7B68EE")
				enumColor = Brushes.MediumSlateBlue;
			if(sColor == "#FF00FA9A")
				enumColor = Brushes.MediumSpringGreen;
			if(sColor == "#FF48D1CC")
				enumColor = Brushes.MediumTurquoise;
			if(sColor == "#FFC71585")
				enumColor = Brushes.MediumVioletRed;
			if(sColor == "#FF191970")
				enumColor = Brushes.MidnightBlue;
			if(sColor == "#FFF5FFFA")
				enumColor = Brushes.MintCream;
			if(sColor == "#FFFFE4E1")
				enumColor = Brushes.MistyRose;
			if(sColor == "#FFFFE4B5")
				enumColor = Brushes.Moccasin;
			if(sColor == "#FFFFDEAD")
				enumColor = Brushes.NavajoWhite;
			if(sColor == "#FF000080")
				enumColor = Brushes.Navy;
			if(sColor == "#FFFDF5E6")
				enumColor = Brushes.OldLace;
			if(sColor == "#FF808000")
				enumColor = Brushes.Olive;
			if(sColor == "#FF6B8E23")
				enumColor = Brushes.OliveDrab;
			if(sColor == "#FFFFA500")
				enumColor = Brushes.Orange;
			if(sColor == "#FFFF4500")
				enumColor = Brushes.OrangeRed;
			if(sColor == "#FFDA70D6")
				enumColor = Brushes.Orchid;
			if(sColor == "#FFEEE8AA")
				enumColor = Brushes.PaleGoldenrod;
			if(sColor == "#FF98FB98")
				enumColor = Brushes.PaleGreen;
			if(sColor == "#FFAFEEEE")
				enumColor = Brushes.PaleTurquoise;
			if(sColor == "#FFDB7093")
				enumColor = Brushes.PaleVioletRed;
			if(sColor == "#FFFFEFD5")
				enumColor = Brushes.PapayaWhip;
			if(sColor == "#FFFFDAB9")
				enumColor = Brushes.PeachPuff;
			if(sColor == "#FFCD853F")
				enumColor = Brushes.Peru;
			if(sColor == "#FFFFC0CB")
				enumColor = Brushes.Pink;
			if(sColor == "#FFDDA0DD")
				enumColor = Brushes.Plum;
			if(sColor == "#FFB0E0E6")
				enumColor = Brushes.PowderBlue;
			if(sColor == "#FF800080")
				enumColor = Brushes.Purple;
			if(sColor == "#FFFF0000")
				enumColor = Brushes.Red;
			if(sColor == "#FFBC8F8F")
				enumColor = Brushes.RosyBrown;
			if(sColor == "#FF4169E1")
				enumColor = Brushes.RoyalBlue;
			if(sColor == "#FF8B4513")
				enumColor = Brushes.SaddleBrown;
			if(sColor == "#FFFA8072")
				enumColor = Brushes.Salmon;
			if(sColor == "#FFF4A460")
				enumColor = Brushes.SandyBrown;
			if(sColor == "#FF2E8B57")
				enumColor = Brushes.SeaGreen;
			if(sColor == "#FFFFF5EE")
				enumColor = Brushes.SeaShell;
			if(sColor == "#FFA0522D")
				enumColor = Brushes.Sienna;
			if(sColor == "#FFC0C0C0")
				enumColor = Brushes.Silver;
			if(sColor == "#FF87CEEB")
				enumColor = Brushes.SkyBlue;
			if(sColor == "#FF6A5ACD")
				enumColor = Brushes.SlateBlue;
			if(sColor == "#FF708090")
				enumColor = Brushes.SlateGray;
			if(sColor == "#FFFFFAFA")
				enumColor = Brushes.Snow;
			if(sColor == "#FF00FF7F")
				enumColor = Brushes.SpringGreen;
			if(sColor == "#FF4682B4")
				enumColor = Brushes.SteelBlue;
			if(sColor == "#FFD2B48C")
				enumColor = Brushes.Tan;
			if(sColor == "#FF008080")
				enumColor = Brushes.Teal;
			if(sColor == "#FFD8BFD8")
				enumColor = Brushes.Thistle;
			if(sColor == "#FFFF6347")
				enumColor = Brushes.Tomato;
			if(sColor == "#00FFFFFF")
				enumColor = Brushes.Transparent;
			if(sColor == "#FF40E0D0")
				enumColor = Brushes.Turquoise;
			if(sColor == "#FFEE82EE")
				enumColor = Brushes.Violet;
			if(sColor == "#FFF5DEB3")
				enumColor = Brushes.Wheat;
			if(sColor == "#FFFFFFFF")
				enumColor = Brushes.White;
			if(sColor == "#FFF5F5F5")
				enumColor = Brushes.WhiteSmoke;
			if(sColor == "#FFFFFF00")
				enumColor = Brushes.Yellow;
			if(sColor == "#FF9ACD32")
				enumColor = Brushes.YellowGreen;
			
			return enumColor;
		}
		#endregion	
		#endregion Custom NS Code
	}
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Holds the instances created through the factory methods below so that repeated calls can
		/// reuse them.
		/// </summary>
		private OBVIVAN_VolumeBars[] cacheOBVIVAN_VolumeBars;
		/// <summary>
		/// Uses the host's Input series and forwards to the overload below.
		/// </summary>
		public OBVIVAN_VolumeBars OBVIVAN_VolumeBars(System.Windows.Media.Brush regularVolume, int volume1, System.Windows.Media.Brush volume1Color, int volume2, System.Windows.Media.Brush volume2Color, int volume3, System.Windows.Media.Brush volume3Color, int volume4, System.Windows.Media.Brush volume4Color, int volume5, System.Windows.Media.Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, System.Windows.Media.Brush candleWickUpColor, System.Windows.Media.Brush candleWickDownColor, System.Windows.Media.Brush volumeAlertColor)
		{
			return OBVIVAN_VolumeBars(Input, regularVolume, volume1, volume1Color, volume2, volume2Color, volume3, volume3Color, volume4, volume4Color, volume5, volume5Color, volume11, volume22, volume33, volume44, volume55, candleWickUpColor, candleWickDownColor, volumeAlertColor);
		}

		/// <summary>
		/// Does a linear scan for an instance with the same settings and input. Brushes are
		/// compared by reference, so a shared predefined brush matches but an equal newly built one
		/// does not. Settings outside this signature, such as Percentage or the alert options, do
		/// not take part in the match.
		/// </summary>
		public OBVIVAN_VolumeBars OBVIVAN_VolumeBars(ISeries<double> input, System.Windows.Media.Brush regularVolume, int volume1, System.Windows.Media.Brush volume1Color, int volume2, System.Windows.Media.Brush volume2Color, int volume3, System.Windows.Media.Brush volume3Color, int volume4, System.Windows.Media.Brush volume4Color, int volume5, System.Windows.Media.Brush volume5Color, double volume11, double volume22, double volume33, double volume44, double volume55, System.Windows.Media.Brush candleWickUpColor, System.Windows.Media.Brush candleWickDownColor, System.Windows.Media.Brush volumeAlertColor)
		{
			if (cacheOBVIVAN_VolumeBars != null)
				for (int idx = 0; idx < cacheOBVIVAN_VolumeBars.Length; idx++)
					if (cacheOBVIVAN_VolumeBars[idx] != null && cacheOBVIVAN_VolumeBars[idx].RegularVolume == regularVolume && cacheOBVIVAN_VolumeBars[idx].Volume1 == volume1 && cacheOBVIVAN_VolumeBars[idx].Volume1Color == volume1Color && cacheOBVIVAN_VolumeBars[idx].Volume2 == volume2 && cacheOBVIVAN_VolumeBars[idx].Volume2Color == volume2Color && cacheOBVIVAN_VolumeBars[idx].Volume3 == volume3 && cacheOBVIVAN_VolumeBars[idx].Volume3Color == volume3Color && cacheOBVIVAN_VolumeBars[idx].Volume4 == volume4 && cacheOBVIVAN_VolumeBars[idx].Volume4Color == volume4Color && cacheOBVIVAN_VolumeBars[idx].Volume5 == volume5 && cacheOBVIVAN_VolumeBars[idx].Volume5Color == volume5Color && cacheOBVIVAN_VolumeBars[idx].Volume11 == volume11 && cacheOBVIVAN_VolumeBars[idx].Volume22 == volume22 && cacheOBVIVAN_VolumeBars[idx].Volume33 == volume33 && cacheOBVIVAN_VolumeBars[idx].Volume44 == volume44 && cacheOBVIVAN_VolumeBars[idx].Volume55 == volume55 && cacheOBVIVAN_VolumeBars[idx].CandleWickUpColor == candleWickUpColor && cacheOBVIVAN_VolumeBars[idx].CandleWickDownColor == candleWickDownColor && cacheOBVIVAN_VolumeBars[idx].VolumeAlertColor == volumeAlertColor && cacheOBVIVAN_VolumeBars[idx].EqualsInput(input))
						return cacheOBVIVAN_VolumeBars[idx];
			// With no match, it builds a new instance from these values and has CacheIndicator
			// register it in the cache array.
			return CacheIndicator<OBVIVAN_VolumeBars>(new OBVIVAN_VolumeBars(){ RegularVolume = regularVolume, Volume1 = volume1, Volume1Color = volume1Color, Volume2 = volume2, Volume2Color = volume2Color, Volume3 = volume3, Volume3Color = volume3Color, Volume4 = volume4, Volume4Color = volume4Color, Volume5 = volume5, Volume5Color = volume5Color, Volume11 = volume11, Volume22 = volume22, Volume33 = volume33, Volume44 = volume44, Volume55 = volume55, CandleWickUpColor = candleWickUpColor, CandleWickDownColor = candleWickDownColor, VolumeAlertColor = volumeAlertColor }, input, ref cacheOBVIVAN_VolumeBars);
		}
	}
}

#endregion
