/*
 * Draws five price levels on the primary chart series: a pivot, two resistances and two supports.
 * They are computed from the last completed bar of an added minute series whose length comes from
 * the TimeFrame setting. OnStateChange first registers the five plots. In Configure it optionally
 * writes or reads a CSV template, copies the style fields onto the plots and adds the minute
 * series. OnBarUpdate keeps the added series' high, low and close in shared fields, and updates on
 * the primary series turn them into levels. The template helpers write 26 settings as one
 * comma-separated line and read them back through three string-to-value lookups.
 */
#region Using declarations
using System;
using NinjaTrader.Gui;
using NinjaTrader.Cbi;
using System.IO;
using System.Xml.Serialization;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows;
#endregion

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The two CategoryOrder attributes place the Template and Time Frame property groups first in
	/// the settings grid. The per-level groups are not listed here, so they are ordered by the
	/// platform.
	/// </summary>
	[CategoryOrder("Template", 0)]
	[CategoryOrder("Time Frame", 1)]
	public class OBVIVAN_IntradayPivots : Indicator
	{
		
		/// <summary>
		/// Receives nTimeFrame in Configure just before AddDataSeries, so the 60 here is only what
		/// it holds before then.
		/// </summary>
		private int _minutes = 60;
		bool _existsHistHourlyData;
		private Bars _intradayBars;
		bool 		_isInit;
		bool 		_isLoaded;

		/// <summary>
		/// Carry values from updates on the added minute series to updates on the primary series.
		/// Until the first minute-series update reaches them, they keep the double default of zero.
		/// </summary>
		double high, low, close;

		#region member variables


        #endregion Variables
        #region template Variables
        /// <summary>
        /// Minute length of the added series and also the bar-count threshold checked in
        /// OnBarUpdate. The TimeFrame setter keeps it at 1 or more, but a template read can set any
        /// integer.
        /// </summary>
        private int			nTimeFrame	= 60;
        private bool 		bDisplayPivot		= true;
		private Brush		pPivotColor		= Brushes.Blue;
		/// <summary>
		/// Has no initializer, so unless a property or template sets it, the plot gets the enum's
		/// default value. The same holds for the other four line-style fields.
		/// </summary>
		private DashStyleHelper ePivotLineStyle		;							
		private int			nPivotLineWidth		= 1;
		private NinjaTrader.NinjaScript.PlotStyle  ePivotPlotStyle	= PlotStyle.Hash;

		private bool 		bDisplayR2		= true;
		private Brush		pR2Color		= Brushes.DarkRed;				
		private DashStyleHelper eR2LineStyle		;						
		private int			nR2LineWidth		= 1;						
		private NinjaTrader.NinjaScript.PlotStyle  eR2PlotStyle	= PlotStyle.Hash;

		private bool 		bDisplayR1		= true;
		private Brush		pR1Color		= Brushes.DarkRed;  			
		private DashStyleHelper eR1LineStyle		;						
		private int			nR1LineWidth		= 1;						
		private NinjaTrader.NinjaScript.PlotStyle  eR1PlotStyle	= PlotStyle.Hash;

		private bool 		bDisplayS2		= true;
		private Brush		pS2Color		= Brushes.DarkGreen;			 
		private DashStyleHelper eS2LineStyle		;						
		private int			nS2LineWidth		= 1;						
		private NinjaTrader.NinjaScript.PlotStyle  eS2PlotStyle	= PlotStyle.Hash;

		private bool 		bDisplayS1		= true;
		private Brush		pS1Color		= Brushes.DarkGreen;				
		private DashStyleHelper eS1LineStyle		;						
		private int			nS1LineWidth		= 1;						
		private NinjaTrader.NinjaScript.PlotStyle  eS1PlotStyle	= PlotStyle.Hash;

		/// <summary>
		/// When set, Configure writes the current settings to the template file named from
		/// sReportName.
		/// </summary>
		private bool 		bSaveTemplate	;
		/// <summary>
		/// When set, Configure overwrites the settings from that same file, if the file exists.
		/// </summary>
		private bool 		bLoadTemplate	;
		private string		sReportName		= "OBVIVAN_IntradayPivots Report";
        #endregion template Variables

		/// <summary>
		/// Runs at two points. SetDefaults registers the plots. Configure applies templates and
		/// styles and adds the data series. Work that depends on the final settings must stay in
		/// Configure, because only there have user and template values been applied.
		/// </summary>
		protected override void OnStateChange()
		{
			
			if (State == State.SetDefaults)
			{
				Description									= @"Intraday Pivots. (Pivot Points == TimeFrame Open + TimeFrame High + TimeFrame Low + TimeFrame Close)/3. ";
				Name										= "OBVIVAN_IntradayPivots";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;

				// Plot order fixes the Values index each public series reads: PIVOT 0, R2 1, R1 2,
				// S2 3, S1 4. The Plots[n] assignments in Configure rely on the same order.
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "PIVOT");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "R2");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "R1");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "S2");
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "S1");

				// Plot appearance is driven by the indicator's own style properties, which
				// Configure copies onto Plots. ArePlotsConfigurable is therefore off so the plots
				// are not edited separately.
				IsAutoScale									= false;
				ArePlotsConfigurable						= false;

				string sStrategy = "GarsaLio";	
				string sVendor = @"ABC123Trader";				
				string sMessage = "register@vendor.example";
				string sWebsite = "https://vendor.example";	
				// Hands the four licensing strings to the platform's vendor license check while
				// defaults are being set.
				VendorLicense(sVendor ,sStrategy,sWebsite,sMessage, null);
			}
			else if (State == State.Configure)
			{
				Name		= "";
				
				//config template before DataSeries
				if (bSaveTemplate)
				{
					// Save runs before load. When both flags are set, the file is written from the
					// current values and then read straight back, which leaves the settings
					// unchanged.
					SaveTemplateParameters();
				}
				if (bLoadTemplate)
				{
					// Loading must happen before the plot styling below and before nTimeFrame is
					// copied into _minutes. Otherwise the loaded styles and time frame would not
					// take effect until the next Configure. The boolean result is ignored, so a
					// missing file silently keeps the current settings.
					readParameters();
				}

				// Copies each level's color, dash style, width and plot style onto its plot, using
				// the index order set by AddPlot.
				Plots[0].Brush 								= pPivotColor;
				Plots[0].DashStyleHelper					= ePivotLineStyle;
				Plots[0].Width 								= nPivotLineWidth;
				Plots[0].PlotStyle							= ePivotPlotStyle;

				Plots[1].Brush								= pR2Color;
				Plots[1].DashStyleHelper					= eR2LineStyle;
				Plots[1].Width								= nR2LineWidth;
				Plots[1].PlotStyle							= eR2PlotStyle;

				Plots[2].Brush 								= pR1Color;
				Plots[2].DashStyleHelper					= eR1LineStyle;
				Plots[2].Width								= nR1LineWidth;
				Plots[2].PlotStyle							= eR1PlotStyle;

				Plots[3].Brush								= pS2Color;
				Plots[3].DashStyleHelper					= eS2LineStyle;
				Plots[3].Width								= nS2LineWidth;
				Plots[3].PlotStyle							= eS2PlotStyle;

				Plots[4].Brush 								= pS1Color;
				Plots[4].DashStyleHelper					= eS1LineStyle;
				Plots[4].Width								= nS1LineWidth;
				Plots[4].PlotStyle							= eS1PlotStyle;


				//NT8 manual DataSeries setup
				//_minutes defined at private variables section.  Default is set  _minutes = 60;
				_minutes = nTimeFrame;
				// Becomes BarsInProgress 1 in OnBarUpdate. It has to be added in Configure, after
				// nTimeFrame holds its final value.
				AddDataSeries(NinjaTrader.Data.BarsPeriodType.Minute, _minutes);
				

			}
		}

		/// <summary>
		/// Both series call in here. Updates on series 1 store the just-closed minute bar's high,
		/// low and close. Updates on series 0 compute the five levels from whatever was stored
		/// last. Because Calculate is OnBarClose, the stored values always come from a finished
		/// bar.
		/// </summary>
		protected override void OnBarUpdate()
		{

				// CurrentBar belongs to whichever series is updating. Each series therefore skips
				// its first nTimeFrame bars: with a time frame of 60, bars 0 through 59 of each
				// series write nothing.
				if (CurrentBar < nTimeFrame) return;

				// Only the added series updates the shared fields. The primary series never
				// changes them, so the levels stay flat until the next minute bar closes.
				if (BarsInProgress == 1) // data series 2 - intraday time frame
				{	
					high 	= High[0];
					low  	= Low[0];
					close	= Close[0];
				}

				// Plots left unwritten on a bar because their display flag is off have no value
				// there and show as gaps.
				if (BarsInProgress == 0) // data series 1
				{

					//PIVOT; Pivot = (Time Frame High + Low + Close) / 3

					if (bDisplayPivot)
					{
						// Example with tick size 0.25: high 105, low 95, close 100 give (105 + 95
						// + 100) / 3 = 100, and rounding leaves 100.
						PIVOT[0] = Instrument.MasterInstrument.RoundToTickSize((high + low + close) / 3);
					}

					//R2 = Pivot + (Time Frame high - Time Frame low); or R2 = (P - S1) + R1
					if (bDisplayR2)
					{
						// Adds the range to the rounded pivot. With 105/95/100 that is 100 + 10 =
						// 110. The range term is not rounded again.
						R2[0] = Instrument.MasterInstrument.RoundToTickSize((high + low + close) / 3) + (high - low);
					}

					//R1 = (2 x P) - Time Frame Low
					if (bDisplayR1)
					{
						// Only twice the pivot is rounded before the low is subtracted. With
						// 105/95/100 that is 200 - 95 = 105.
						R1[0] = Instrument.MasterInstrument.RoundToTickSize(2 * (high + low + close) / 3) - low;
					}
					//S1 = (2 x P) - Time Frame High
					if (bDisplayS1)
					{
						// Mirrors R1 using the high. With 105/95/100 that is 200 - 105 = 95.
						S1[0] = Instrument.MasterInstrument.RoundToTickSize(2 * (high + low + close) / 3) - high;
					}
					//S2 = Pivot - (Time Frame high - Time Frame low); OR S2 = P - (R1 - S1) 
					if (bDisplayS2)
					{
						// Subtracts the range from the rounded pivot. With 105/95/100 that is 100
						// - 10 = 90.
						S2[0] = Instrument.MasterInstrument.RoundToTickSize((high + low + close) / 3) - (high - low);
					}

				}
				 
			
		}

		#region Properties


		/// <summary>
		/// The five Series properties expose the plot values to other scripts by index. They are
		/// hidden from the grid and from XML, so they are never saved as settings.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> PIVOT
		{
			get { return Values[0]; }
		}

		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> R2
		{
			get { return Values[1]; }
		}

		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> R1
		{
			get { return Values[2]; }
		}

		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> S2
		{
			get { return Values[3]; }
		}

		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> S1
		{
			get { return Values[4]; }
		}


        /// <summary>
        /// Clamps to at least 1 so the added minute series always gets a positive length when set
        /// through the grid.
        /// </summary>
        [Display(Name = "Line Width", Order = 0, GroupName = "Time Frame", ResourceType = typeof(Custom.Resource))]
        public int TimeFrame
        {
            get { return nTimeFrame; }
            set { nTimeFrame = Math.Max(1, value); }
        }
       
        [Display(Name = "Display Pivot Parameters", Order = 0, GroupName = "Pivot Parameters", ResourceType = typeof(Custom.Resource))]
        public bool DisplayPivot
        {
            get { return bDisplayPivot; }
            set { bDisplayPivot = value; }
        }

		/// <summary>
		/// The Brush itself is excluded from XML. The hidden string property below carries it
		/// through workspace and template serialization instead.
		/// </summary>
		[Display(Name = "Line Color", Order = 1, GroupName = "Pivot Parameters", ResourceType = typeof(Custom.Resource))]
        [XmlIgnore()]
		public Brush PivotColor
		{
			get { return pPivotColor; }
			set { pPivotColor = value; }
		}

		/// <summary>
		/// Converts between the brush and the platform's string form using Serialize. A setting
		/// saved this way comes back with the same color when the workspace reloads.
		/// </summary>
		[Browsable(false)]
		public string pPivotColorSerialize
		{
			get { return Serialize.BrushToString(pPivotColor); }
			set { pPivotColor = Serialize.StringToBrush(value); }
		}


		[Display(Name = "Line Style", Order = 3, GroupName = "Pivot Parameters", ResourceType = typeof(Custom.Resource))]
		public DashStyleHelper PivotLineStyle
		{
			get{return ePivotLineStyle;}
			set{ePivotLineStyle = value; }
		}

		[Display(Name = "Line Width", Order = 4, GroupName = "Pivot Parameters", ResourceType = typeof(Custom.Resource))]
		public int PivotLineWidth
		{
			get { return nPivotLineWidth; }
			// The width setters for all five levels clamp to 1 or more. Values read from a CSV
			// template skip this clamp because they are written to the fields directly.
			set { nPivotLineWidth = Math.Max(1, value); }
		}

		[Display(Name="Plot Style", Description="", Order=5, GroupName="Pivot Parameters")]
		public PlotStyle PivotPlotStyle
		{ get { return ePivotPlotStyle; }
		  set { ePivotPlotStyle = value; }
		}



		[Display(Name = "Display R2 Parameters", Order = 0, GroupName = "R2 Parameters", ResourceType = typeof(Custom.Resource))]
        public bool DisplayR2
        {
            get { return bDisplayR2; }
            set { bDisplayR2 = value; }
        }

		[Display(Name = "Line Color", Order = 1, GroupName = "R2 Parameters", ResourceType = typeof(Custom.Resource))]
        [XmlIgnore()]
		public Brush R2Color
		{
			get { return pR2Color; }
			set { pR2Color = value; }
		}
		[Browsable(false)]
		public string pR2ColorSerialize
		{
			get { return Serialize.BrushToString(pR2Color); }
			set { pR2Color = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Line Style", Order = 3, GroupName = "R2 Parameters", ResourceType = typeof(Custom.Resource))]
		public DashStyleHelper R2LineStyle
		{
			get{return eR2LineStyle;}
			set{eR2LineStyle = value; }
		}

		[Display(Name = "Line Width", Order = 4, GroupName = "R2 Parameters", ResourceType = typeof(Custom.Resource))]
		public int R2LineWidth
		{
			get { return nR2LineWidth; }
			set { nR2LineWidth = Math.Max(1, value); }
		}

		[Display(Name="Plot Style", Description="", Order=5, GroupName="R2 Parameters")]
		public PlotStyle R2PlotStyle
		{ get { return eR2PlotStyle; }
		  set { eR2PlotStyle = value; }
		}



		[Display(Name = "Display R1 Parameters", Order = 0, GroupName = "R1 Parameters", ResourceType = typeof(Custom.Resource))]
        public bool DisplayR1
        {
            get { return bDisplayR1; }
            set { bDisplayR1 = value; }
        }

		[Display(Name = "Line Color", Order = 1, GroupName = "R1 Parameters", ResourceType = typeof(Custom.Resource))]
        [XmlIgnore()]
		public Brush R1Color
		{
			get { return pR1Color; }
			set { pR1Color = value; }
		}

		[Browsable(false)]
		public string pR1ColorSerialize
		{
			get { return Serialize.BrushToString(pR1Color); }
			set { pR1Color = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Line Style", Order = 3, GroupName = "R1 Parameters", ResourceType = typeof(Custom.Resource))]
		public DashStyleHelper R1LineStyle
		{
			get{return eR1LineStyle;}
			set{eR1LineStyle = value; }
		}

		[Display(Name = "Line Width", Order = 4, GroupName = "R1 Parameters", ResourceType = typeof(Custom.Resource))]
		public int R1LineWidth
		{
			get { return nR1LineWidth; }
			set { nR1LineWidth = Math.Max(1, value); }
		}

		[Display(Name="Plot Style", Description="", Order=5, GroupName="R1 Parameters")]
		public PlotStyle R1PlotStyle
		{ get { return eR1PlotStyle; }
		  set { eR1PlotStyle = value; }
		}

		[Display(Name = "Display S2 Parameters", Order = 0, GroupName = "S2 Parameters", ResourceType = typeof(Custom.Resource))]
        public bool DisplayS2
        {
            get { return bDisplayS2; }
            set { bDisplayS2 = value; }
        }

		[Display(Name = "Line Color", Order = 1, GroupName = "S2 Parameters", ResourceType = typeof(Custom.Resource))]
        [XmlIgnore()]
		public Brush S2Color
		{
			get { return pS2Color; }
			set { pS2Color = value; }
		}

		[Browsable(false)]
		public string pS2ColorSerialize
		{
			get { return Serialize.BrushToString(pS2Color); }
			set { pS2Color = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Line Style", Order = 3, GroupName = "S2 Parameters", ResourceType = typeof(Custom.Resource))]
		public DashStyleHelper S2LineStyle
		{
			get{return eS2LineStyle;}
			set{eS2LineStyle = value; }
		}

		[Display(Name = "Line Width", Order = 4, GroupName = "S2 Parameters", ResourceType = typeof(Custom.Resource))]
		public int S2LineWidth
		{
			get { return nS2LineWidth; }
			set { nS2LineWidth = Math.Max(1, value); }
		}

		[Display(Name="Plot Style", Description="", Order=5, GroupName="S2 Parameters")]
		public PlotStyle S2PlotStyle
		{ get { return eS2PlotStyle; }
		  set { eS2PlotStyle = value; }
		}


		[Display(Name = "Display S1 Parameters", Order = 0, GroupName = "S1 Parameters", ResourceType = typeof(Custom.Resource))]
        public bool DisplayS1
        {
            get { return bDisplayS1; }
            set { bDisplayS1 = value; }
        }

		[Display(Name = "Line Color", Order = 1, GroupName = "S1 Parameters", ResourceType = typeof(Custom.Resource))]
        [XmlIgnore()]
		public Brush S1Color
		{
			get { return pS1Color; }
			set { pS1Color = value; }
		}

		[Browsable(false)]
		public string pS1ColorSerialize
		{
			get { return Serialize.BrushToString(pS1Color); }
			set { pS1Color = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Line Style", Order = 3, GroupName = "S1 Parameters", ResourceType = typeof(Custom.Resource))]
		public DashStyleHelper S1LineStyle
		{
			get{return eS1LineStyle;}
			set{eS1LineStyle = value; }
		}

		[Display(Name = "Line Width", Order = 4, GroupName = "S1 Parameters", ResourceType = typeof(Custom.Resource))]
		public int S1LineWidth
		{
			get { return nS1LineWidth; }
			set { nS1LineWidth = Math.Max(1, value); }
		}

		[Display(Name="Plot Style", Description="", Order=5, GroupName="S1 Parameters")]
		public PlotStyle S1PlotStyle
		{ get { return eS1PlotStyle; }
		  set { eS1PlotStyle = value; }
		}

		/// <summary>
		/// Acts as a one-shot instruction read in Configure, not a persistent display option.
		/// Leaving it set rewrites the file on every Configure.
		/// </summary>
		[Display(Name = "Save Template", Order = 1, GroupName = "Template", ResourceType = typeof(Custom.Resource))]
        public bool SaveTemplate
        {
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }
		[Display(Name = "Load Template", Order = 2, GroupName = "Template", ResourceType = typeof(Custom.Resource))]
        public bool LoadTemplate
        {
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }
		/// <summary>
		/// Hidden from the grid. It still names the template file, so two instances with different
		/// values here use separate files.
		/// </summary>
		[Browsable(false)]
		[Display(Name = "Report Name", Order = 3, GroupName = "Template", ResourceType = typeof(Custom.Resource))]
        public string ReportName
        {
            get  { return sReportName; }
            set  { sReportName = value;	}
        }

        #endregion

		#region template Functions
		/// <summary>
		/// Writes one line of 26 comma-separated values in a fixed order. readParameters reads them
		/// back by position, so any field added, removed or reordered here must be changed there in
		/// step.
		/// </summary>
		public void SaveTemplateParameters()
		{
			// Builds the template folder under the user's Documents directory and creates it on
			// first use. The StreamWriter below reuses sPath for the full file name.
			string sPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\"+"ABC123IndicatorTemplates");
			if(!Directory.Exists(sPath))
			{Directory.CreateDirectory(sPath); }

			string strLine="";

			//:: WRITE OUT TO FILE ::
			StreamWriter sw = new StreamWriter(sPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\"+"ABC123IndicatorTemplates\\"+sReportName+" OBVIVAN_IntradayPivots.csv"));
			// Each value is written with its default ToString. Enums give their names, bools give
			// True or False, and solid brushes give their ARGB hex string. These are the exact
			// forms the three Find helpers and the Parse calls expect on reading.
			strLine = nTimeFrame +","+ bDisplayPivot+","+ pPivotColor+","+ ePivotLineStyle +","+ nPivotLineWidth+","+ ePivotPlotStyle+","
																							+ bDisplayR2+","+ pR2Color+","+ eR2LineStyle +","+ nR2LineWidth+","+ eR2PlotStyle+","
																							+ bDisplayR1+","+ pR1Color+","+ eR1LineStyle +","+ nR1LineWidth+","+ eR1PlotStyle+","
																							+ bDisplayS2+","+ pS2Color+","+ eS2LineStyle +","+ nS2LineWidth+","+ eS2PlotStyle+","
																							+ bDisplayS1+","+ pS1Color+","+ eS1LineStyle +","+ nS1LineWidth+","+ eS1PlotStyle;
			// The StreamWriter constructor used here replaces any existing file, so only the
			// latest save survives.
			sw.WriteLine(strLine);
			sw.Close();
		}

		/// <summary>
		/// Returns false, changing nothing, when the file does not exist. Otherwise it reads only
		/// the first line and overwrites all 26 fields. A line with fewer than 26 pieces, or a
		/// number or bool that does not parse, throws before the reader is closed.
		/// </summary>
		public bool readParameters()  
		{
			string[] pieces;
			char[] delimiterChars = { ',' };  

			// Must build the same path SaveTemplateParameters writes, including sReportName. The
			// StreamReader below rebuilds that path a second time, so both expressions need to
			// stay identical.
			string fileString = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\"+"ABC123IndicatorTemplates\\"+sReportName+" OBVIVAN_IntradayPivots.csv");
			if(File.Exists(fileString))   
			{
				StreamReader sr = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\"+"ABC123IndicatorTemplates\\"+sReportName+" OBVIVAN_IntradayPivots.csv"));  

				string line1 = sr.ReadLine();   
				// RemoveEmptyEntries drops empty fields. An empty value would therefore shift
				// every later value one position and mis-assign it.
				pieces = line1.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);  

				// Positions 0 to 25 follow the write order: first the time frame, then five groups
				// of display flag, color, line style, width and plot style, for Pivot, R2, R1, S2
				// and S1.
				nTimeFrame		 = int.Parse(pieces[0]);
				bDisplayPivot	 = bool.Parse(pieces[1]);
				// Colors go through FindColor rather than Serialize. Any color string missing from
				// its table comes back as Green.
				pPivotColor		 =	FindColor (pieces[2]);
				ePivotLineStyle	 =	FindDashStyleValue (pieces[3]);
				nPivotLineWidth	 = int.Parse(pieces[4]);
				ePivotPlotStyle  =	FindPlotStyleValue (pieces[5]);

				bDisplayR2		= bool.Parse(pieces[6]);
				pR2Color		 =	FindColor (pieces[7]);
				eR2LineStyle	=	FindDashStyleValue (pieces[8]);
				nR2LineWidth	= int.Parse(pieces[9]);
				eR2PlotStyle  =	FindPlotStyleValue (pieces[10]);

				bDisplayR1		 = bool.Parse(pieces[11]);
				pR1Color		 =	FindColor (pieces[12]);
				eR1LineStyle	 =	FindDashStyleValue (pieces[13]);
				nR1LineWidth	 = int.Parse(pieces[14]);
				eR1PlotStyle     =	FindPlotStyleValue (pieces[15]);

				bDisplayS2		 = bool.Parse(pieces[16]);
				pS2Color		 =	FindColor (pieces[17]);
				eS2LineStyle	 =	FindDashStyleValue (pieces[18]);
				nS2LineWidth	 = int.Parse(pieces[19]);
				eS2PlotStyle     =	FindPlotStyleValue (pieces[20]);

				bDisplayS1		 = bool.Parse(pieces[21]);
				pS1Color		 =	FindColor (pieces[22]);
				eS1LineStyle	 =	FindDashStyleValue (pieces[23]);
				nS1LineWidth	 = int.Parse(pieces[24]);
				eS1PlotStyle     =	FindPlotStyleValue (pieces[25]);

				// Only reached when parsing succeeded. An exception on any field skips this Close.
				sr.Close();

				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps a dash style name to its enum value. The checks are separate ifs, but each compares
		/// against a different literal, so at most one matches. Any unknown name, including null,
		/// falls back to Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)  
		{
			DashStyleHelper dashVal = DashStyleHelper.Solid;  

			if (sEnumType == "Solid") {dashVal  =  DashStyleHelper.Solid;}
			if (sEnumType == "Dash")	{dashVal  =  DashStyleHelper.Dash;}
			if (sEnumType == "DashDotDot")	{dashVal  =  DashStyleHelper.DashDotDot;}
			if (sEnumType == "Dot")	{dashVal  =  DashStyleHelper.Dot;}
			if (sEnumType == "DashDot")	{dashVal  =  DashStyleHelper.DashDot;}

			return dashVal;
		}

		/// <summary>
		/// Maps a plot style name to its enum value through an else-if chain that stops at the
		/// first match. An unknown name falls back to Line, not to the Hash default the fields
		/// start with.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)  
		{
			PlotStyle plotVal = PlotStyle.Line;  

			if (sEnumType == "Line") {plotVal  =  PlotStyle.Line;}
			else
			if (sEnumType == "Bar")	{plotVal  =  PlotStyle.Bar;}
			else
			if (sEnumType == "Block")	{plotVal  =  PlotStyle.Block;}
			else
			if (sEnumType == "Cross")	{plotVal  =  PlotStyle.Cross;}
			else
			if (sEnumType == "Dot")	{plotVal  =  PlotStyle.Dot;}
			else
			if (sEnumType == "Hash")	{plotVal  =  PlotStyle.Hash;}
			else
			if (sEnumType == "HLine")	{plotVal  =  PlotStyle.HLine;}
			else
			if (sEnumType == "Square")	{plotVal  =  PlotStyle.Square;}
			else
			if (sEnumType == "TriangleDown")	{plotVal  =  PlotStyle.TriangleDown;}
			else
			if (sEnumType == "TriangleLeft")	{plotVal  =  PlotStyle.TriangleLeft;}
			else
			if (sEnumType == "TriangleRight")	{plotVal  =  PlotStyle.TriangleRight;}
			else
			if (sEnumType == "TriangleUp")	{plotVal  =  PlotStyle.TriangleUp;}

			return plotVal;
		}

		/// <summary>
		/// Compares the input against a fixed list of ARGB strings paired with named brushes.
		/// Matching is exact and case-sensitive, so lowercase hex or a non-solid brush string
		/// returns the Green default.
		/// </summary>
		public Brush FindColor(string sColor)
		{
			Brush pLabelColor = Brushes.Green;  

			if (sColor == "#FFF0F8FF") {pLabelColor  =  Brushes.AliceBlue;}
			if (sColor == "#FFFAEBD7") {pLabelColor  =  Brushes.AntiqueWhite;}
			// Every line is a separate if, so when the same string appears twice, the later
			// assignment wins. This string appears again further down.
			if (sColor == "#FF00FFFF") {pLabelColor  =  Brushes.Aqua;}
			if (sColor == "#FF7FFFD4") {pLabelColor  =  Brushes.Aquamarine;}
			if (sColor == "#FFF0FFFF") {pLabelColor  =	Brushes.Azure;}
			if (sColor == "#FFF5F5DC") {pLabelColor  =  Brushes.Beige;}
			if (sColor == "#FFFFE4C4") {pLabelColor  =  Brushes.Bisque;}
			if (sColor == "#FF000000") {pLabelColor  =	Brushes.Black;}
			if (sColor == "#FFFFEBCD") {pLabelColor  =  Brushes.BlanchedAlmond;}
			if (sColor == "#FF0000FF") {pLabelColor  =  Brushes.Blue;}
			if (sColor == "#FF8A2BE2") {pLabelColor  =  Brushes.BlueViolet;}
			if (sColor == "#FFA52A2A") {pLabelColor  =  Brushes.Brown;}
			if (sColor == "#FFDEB887") {pLabelColor  =  Brushes.BurlyWood;}
			if (sColor == "#FF5F9EA0") {pLabelColor  =  Brushes.CadetBlue;}
			if (sColor == "#FF7FFF00") {pLabelColor  =  Brushes.Chartreuse;}
			if (sColor == "#FFD2691E") {pLabelColor  =  Brushes.Chocolate;}
			if (sColor == "#FFFF7F50") {pLabelColor  =  Brushes.Coral;}
			if (sColor == "#FF6495ED") {pLabelColor  =  Brushes.CornflowerBlue;}
			if (sColor == "#FFFFF8DC") {pLabelColor  =	Brushes.Cornsilk;}
			if (sColor == "#FFDC143C") {pLabelColor  =  Brushes.Crimson;}
			// This string also appears above, and because it is checked later, this brush is the
			// one returned.
			if (sColor == "#FF00FFFF") {pLabelColor  =  Brushes.Cyan;}
			if (sColor == "#FF00008B") {pLabelColor  =  Brushes.DarkBlue;}
			if (sColor == "#FF008B8B") {pLabelColor  =  Brushes.DarkCyan;}
			if (sColor == "#FFB8860B") {pLabelColor  =  Brushes.DarkGoldenrod;}
			if (sColor == "#FFA9A9A9") {pLabelColor  =  Brushes.DarkGray;}
			if (sColor == "#FF006400") {pLabelColor  =  Brushes.DarkGreen;}
			if (sColor == "#FFBDB76B") {pLabelColor  =  Brushes.DarkKhaki;}
			if (sColor == "#FF8B008B") {pLabelColor  =  Brushes.DarkMagenta;}
			if (sColor == "#FF556B2F") {pLabelColor  =  Brushes.DarkOliveGreen;}
			if (sColor == "#FFFF8C00") {pLabelColor  =  Brushes.DarkOrange;}
			if (sColor == "#FF9932CC") {pLabelColor  =  Brushes.DarkOrchid;}
			if (sColor == "#FF8B0000") {pLabelColor  =  Brushes.DarkRed;}
			if (sColor == "#FFE9967A") {pLabelColor  =  Brushes.DarkSalmon;}
			if (sColor == "#FF8FBC8F") {pLabelColor  =  Brushes.DarkSeaGreen;}
			if (sColor == "#FF483D8B") {pLabelColor  =  Brushes.DarkSlateBlue;}
			if (sColor == "#FF2F4F4F") {pLabelColor  =  Brushes.DarkSlateGray;}
			if (sColor == "#FF00CED1") {pLabelColor  =  Brushes.DarkTurquoise;}
			if (sColor == "#FF9400D3") {pLabelColor  =  Brushes.DarkViolet;}
			if (sColor == "#FFFF1493") {pLabelColor  =	Brushes.DeepPink;}
			if (sColor == "#FF00BFFF") {pLabelColor  =  Brushes.DeepSkyBlue;}
			if (sColor == "#FF696969") {pLabelColor  =	Brushes.DimGray;}
			if (sColor == "#FF1E90FF") {pLabelColor  =  Brushes.DodgerBlue;}
			if (sColor == "#FFB22222") {pLabelColor  =  Brushes.Firebrick;}
			if (sColor == "#FFFFFAF0") {pLabelColor  =  Brushes.FloralWhite;}
			if (sColor == "#FF228B22") {pLabelColor  =  Brushes.ForestGreen;}
			if (sColor == "#FFFF00FF") {pLabelColor  =  Brushes.Fuchsia;}
			if (sColor == "#FFDCDCDC") {pLabelColor  =  Brushes.Gainsboro;}
			if (sColor == "#FFF8F8FF") {pLabelColor  =  Brushes.GhostWhite;}
			if (sColor == "#FFFFD700") {pLabelColor  =  Brushes.Gold;}
			if (sColor == "#FFDAA520") {pLabelColor  =  Brushes.Goldenrod;}
			if (sColor == "#FF808080") {pLabelColor  =  Brushes.Gray;}
			if (sColor == "#FF008000") {pLabelColor  =  Brushes.Green;}
			if (sColor == "#FFADFF2F") {pLabelColor  =  Brushes.GreenYellow;}
			if (sColor == "#FFF0FFF0") {pLabelColor  =  Brushes.Honeydew;}
			if (sColor == "#FFFF69B4") {pLabelColor  =  Brushes.HotPink;}
			if (sColor == "#FFCD5C5C") {pLabelColor  =  Brushes.IndianRed;}
			if (sColor == "#FF4B0082") {pLabelColor  =  Brushes.Indigo;}
			if (sColor == "#FFFFFFF0") {pLabelColor  =  Brushes.Ivory;}
			if (sColor == "#FFF0E68C") {pLabelColor  =  Brushes.Khaki;}
			if (sColor == "#FFE6E6FA") {pLabelColor  =  Brushes.Lavender;}
			if (sColor == "#FFFFF0F5") {pLabelColor  =  Brushes.LavenderBlush;}
			if (sColor == "#FF7CFC00") {pLabelColor  =  Brushes.LawnGreen;}
			if (sColor == "#FFFFFACD") {pLabelColor  =  Brushes.LemonChiffon;}
			if (sColor == "#FFADD8E6") {pLabelColor  =  Brushes.LightBlue;}
			if (sColor == "#FFF08080") {pLabelColor  =  Brushes.LightCoral;}
			if (sColor == "#FFE0FFFF") {pLabelColor  =  Brushes.LightCyan;}
			if (sColor == "#FFFAFAD2") {pLabelColor  =  Brushes.LightGoldenrodYellow;}
			if (sColor == "#FFD3D3D3") {pLabelColor  =  Brushes.LightGray;}
			if (sColor == "#FF90EE90") {pLabelColor  =  Brushes.LightGreen;}
			if (sColor == "#FFFFB6C1") {pLabelColor  =  Brushes.LightPink;}
			if (sColor == "#FFFFA07A") {pLabelColor  =  Brushes.LightSalmon;}
			if (sColor == "#FF20B2AA") {pLabelColor  =  Brushes.LightSeaGreen;}
			if (sColor == "#FF87CEFA") {pLabelColor  =  Brushes.LightSkyBlue;}
			if (sColor == "#FF778899") {pLabelColor  =  Brushes.LightSlateGray;}
			if (sColor == "#FFB0C4DE") {pLabelColor  =  Brushes.LightSteelBlue;}
			if (sColor == "#FFFFFFE0") {pLabelColor  =  Brushes.LightYellow;}
			if (sColor == "#FF00FF00") {pLabelColor  =  Brushes.Lime;}
			if (sColor == "#FF32CD32") {pLabelColor  =  Brushes.LimeGreen;}
			if (sColor == "#FFFAF0E6") {pLabelColor  =  Brushes.Linen;}
			if (sColor == "#FFFF00FF") {pLabelColor  =  Brushes.Magenta;}
			if (sColor == "#FF800000") {pLabelColor  =  Brushes.Maroon;}
			if (sColor == "#FF66CDAA") {pLabelColor  =  Brushes.MediumAquamarine;}
			if (sColor == "#FF0000CD") {pLabelColor  =  Brushes.MediumBlue;}
			if (sColor == "#FFBA55D3") {pLabelColor  =  Brushes.MediumOrchid;}
			if (sColor == "#FF9370DB") {pLabelColor  =  Brushes.MediumPurple;}
			if (sColor == "#FF3CB371") {pLabelColor  =  Brushes.MediumSeaGreen;}
			if (sColor == "#FF7B68EE") {pLabelColor  =  Brushes.MediumSlateBlue;}
			if (sColor == "#FF00FA9A") {pLabelColor  =  Brushes.MediumSpringGreen;}
			if (sColor == "#FF48D1CC") {pLabelColor  =  Brushes.MediumTurquoise;}
			if (sColor == "#FFC71585") {pLabelColor  =  Brushes.MediumVioletRed;}
			if (sColor == "#FF191970") {pLabelColor  =	Brushes.MidnightBlue;}
			if (sColor == "#FFF5FFFA") {pLabelColor  =  Brushes.MintCream;}
			if (sColor == "#FFFFE4E1") {pLabelColor  =  Brushes.MistyRose;}
			if (sColor == "#FFFFE4B5") {pLabelColor  =  Brushes.Moccasin;}
			if (sColor == "#FFFFDEAD") {pLabelColor  =  Brushes.NavajoWhite;}
			if (sColor == "#FF000080") {pLabelColor  =	Brushes.Navy;}
			if (sColor == "#FFFDF5E6") {pLabelColor  =  Brushes.OldLace;}
			if (sColor == "#FF808000") {pLabelColor  =  Brushes.Olive;}
			if (sColor == "#FF6B8E23") {pLabelColor  =  Brushes.OliveDrab;}
			if (sColor == "#FFFFA500") {pLabelColor  =  Brushes.Orange;}
			if (sColor == "#FFFF4500") {pLabelColor  =  Brushes.OrangeRed;}
			if (sColor == "#FFDA70D6") {pLabelColor  =  Brushes.Orchid;}
			if (sColor == "#FFEEE8AA") {pLabelColor  =  Brushes.PaleGoldenrod;}
			if (sColor == "#FF98FB98") {pLabelColor  =  Brushes.PaleGreen;}
			if (sColor == "#FFAFEEEE") {pLabelColor  =  Brushes.PaleTurquoise;}
			if (sColor == "#FFDB7093") {pLabelColor  =  Brushes.PaleVioletRed;}
			if (sColor == "#FFFFEFD5") {pLabelColor  =  Brushes.PapayaWhip;}
			if (sColor == "#FFFFDAB9") {pLabelColor  =  Brushes.PeachPuff;}
			if (sColor == "#FFCD853F") {pLabelColor  =  Brushes.Peru;}
			if (sColor == "#FFFFC0CB") {pLabelColor  =  Brushes.Pink;}
			if (sColor == "#FFDDA0DD") {pLabelColor  =  Brushes.Plum;}
			if (sColor == "#FFB0E0E6") {pLabelColor  =  Brushes.PowderBlue;}
			if (sColor == "#FF800080") {pLabelColor  =  Brushes.Purple;}
			if (sColor == "#FFFF0000") {pLabelColor  =  Brushes.Red;}
			if (sColor == "#FFBC8F8F") {pLabelColor  =  Brushes.RosyBrown;}
			if (sColor == "#FF4169E1") {pLabelColor  =  Brushes.RoyalBlue;}
			if (sColor == "#FF8B4513") {pLabelColor  =  Brushes.SaddleBrown;}
			if (sColor == "#FFFA8072") {pLabelColor  =  Brushes.Salmon;}
			if (sColor == "#FFF4A460") {pLabelColor  =  Brushes.SandyBrown;}
			if (sColor == "#FF2E8B57") {pLabelColor  =  Brushes.SeaGreen;}
			if (sColor == "#FFFFF5EE") {pLabelColor  =  Brushes.SeaShell;}
			if (sColor == "#FFA0522D") {pLabelColor  =  Brushes.Sienna;}
			if (sColor == "#FFC0C0C0") {pLabelColor  =  Brushes.Silver;}
			if (sColor == "#FF87CEEB") {pLabelColor  =  Brushes.SkyBlue;}
			if (sColor == "#FF6A5ACD") {pLabelColor  =  Brushes.SlateBlue;}
			if (sColor == "#FF708090") {pLabelColor  =  Brushes.SlateGray;}
			if (sColor == "#FFFFFAFA") {pLabelColor  =	Brushes.Snow;}
			if (sColor == "#FF00FF7F") {pLabelColor  =  Brushes.SpringGreen;}
			if (sColor == "#FF4682B4") {pLabelColor  =  Brushes.SteelBlue;}
			if (sColor == "#FFD2B48C") {pLabelColor  =  Brushes.Tan;}
			if (sColor == "#FF008080") {pLabelColor  =  Brushes.Teal;}
			if (sColor == "#FFD8BFD8") {pLabelColor  =  Brushes.Thistle;}
			if (sColor == "#FFFF6347") {pLabelColor  =  Brushes.Tomato;}
			if (sColor == "#00FFFFFF") {pLabelColor  =  Brushes.Transparent;}
			if (sColor == "#FF40E0D0") {pLabelColor  =  Brushes.Turquoise;}
			if (sColor == "#FFEE82EE") {pLabelColor  =  Brushes.Violet;}
			if (sColor == "#FFF5DEB3") {pLabelColor  =  Brushes.Wheat;}
			if (sColor == "#FFFFFFFF") {pLabelColor  =  Brushes.White;}
			if (sColor == "#FFF5F5F5") {pLabelColor  =  Brushes.WhiteSmoke;}
			if (sColor == "#FFFFFF00") {pLabelColor  =  Brushes.Yellow;}
			if (sColor == "#FF9ACD32") {pLabelColor  =  Brushes.YellowGreen;}

			// Returns a shared named brush from Brushes, not a new instance, for both matches and
			// the default.
			return pLabelColor;
		}

		#endregion template Functions
	}
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Holds one indicator instance per distinct input, so repeated calls from other scripts
		/// reuse the same instance.
		/// </summary>
		private OBVIVAN_IntradayPivots[] cacheOBVIVAN_IntradayPivots;
		/// <summary>
		/// The no-argument form uses the calling script's Input as the series.
		/// </summary>
		public OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots()
		{
			return OBVIVAN_IntradayPivots(Input);
		}

		public OBVIVAN_IntradayPivots OBVIVAN_IntradayPivots(ISeries<double> input)
		{
			// Scans the cache for an instance whose input equals the given series and returns the
			// first one found. Null slots are skipped.
			if (cacheOBVIVAN_IntradayPivots != null)
				for (int idx = 0; idx < cacheOBVIVAN_IntradayPivots.Length; idx++)
					if (cacheOBVIVAN_IntradayPivots[idx] != null && cacheOBVIVAN_IntradayPivots[idx].EqualsInput(input))
						return cacheOBVIVAN_IntradayPivots[idx];
			// When no cached instance matches, CacheIndicator sets up a new one with this input
			// and stores it in the array passed by ref.
			return CacheIndicator<OBVIVAN_IntradayPivots>(new OBVIVAN_IntradayPivots(), input, ref cacheOBVIVAN_IntradayPivots);
		}
	}
}

#endregion
