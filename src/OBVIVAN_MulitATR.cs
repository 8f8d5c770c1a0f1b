/*
 * Draws a fixed-position dashboard on the chart. A row of squares shows whether the 4-period ATR,
 * measured in ticks, rose, fell or held on the chart's own series and on five added minute series.
 * Six candle-style columns summarise price over six look-back windows of the chart series.
 * OnStateChange sets defaults, optionally saves or loads the settings as one CSV line, and then
 * adds the minute series in a fixed order. OnBarUpdate writes ATR ticks and box pixel offsets into
 * shared fields, and OnRender reads those fields and paints them with Direct2D.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Puts the Template property group at position 1 in the indicator's property grid.
	/// </summary>
	[CategoryOrder("Template", 		1)]								// Template
    public class OBVIVAN_MulitATR : Indicator
    {
        #region Variables

		/// <summary>
		/// WPF brushes for the rising, falling and unchanged states. They are kept out of XML here
		/// and saved through the string properties further down.
		/// </summary>
		[XmlIgnore] 
		private System.Windows.Media.Brush				pBullBrush = System.Windows.Media.Brushes.Green;
		[XmlIgnore] 
		private System.Windows.Media.Brush				pBearBrush = System.Windows.Media.Brushes.Red;
		[XmlIgnore] 
		private System.Windows.Media.Brush				pNeutralBrush = System.Windows.Media.Brushes.Orange;
		
		/// <summary>
		/// Current ATR of each series in whole ticks. Index 0 is the chart's primary series, and 1
		/// to 5 are the added minute series in the order AddDataSeries was called.
		/// </summary>
		private int										nATR1,nATR2,nATR3,nATR4,nATR5,nATR0;
		/// <summary>
		/// Previous value of each ATR field, captured just before the field is overwritten, so
		/// OnRender can compare the old value against the new one.
		/// </summary>
		private int										nLastATR0,nLastATR1,nLastATR2,nLastATR3,nLastATR4,nLastATR5;
		
		/// <summary>
		/// Each flag only hides its square and number in OnRender. Each minute value sets an added
		/// series' period and is read only in State.Configure, so a change takes effect only when
		/// the indicator is configured again.
		/// </summary>
		private bool									bShowTimeFrame1				= true;
		private int										nTimeFrame1					= 1;
		private bool									bShowTimeFrame2				= true;
		private int										nTimeFrame2					= 3;
		private bool									bShowTimeFrame3				= true;
		private int										nTimeFrame3					= 5;
		private bool									bShowTimeFrame4				= true;
		private int										nTimeFrame4					= 15;
		private bool									bShowTimeFrame5				= true;
		private int										nTimeFrame5					= 60;
		
		/// <summary>
		/// Look-back lengths, in primary bars, for the six candle columns, with flags that toggle
		/// each column's drawing. The lengths are also the bar counts OnBarUpdate waits for before
		/// filling each box.
		/// </summary>
		private bool									bDisplayBar1				= true;
		private int										nBar1						= 2;
		private bool									bDisplayBar2				= true;
		private int										nBar2						= 5;
		private bool									bDisplayBar3				= true;
		private int										nBar3						= 15;
		private bool									bDisplayBar4				= true;
		private int										nBar4						= 30;
		private bool									bDisplayBar5				= true;
		private int										nBar5						= 60;
		private bool									bDisplayBar6				= true;
		private int										nBar6						= 90;
		
		/// <summary>
		/// Synthetic open, high, low and close of each look-back window, rebuilt on every primary
		/// bar update once enough bars exist.
		/// </summary>
		private double									dBox1High,dBox1Low,dBox1Open,dBox1Close;
		private double									dBox2High,dBox2Low,dBox2Open,dBox2Close;
		private double									dBox3High,dBox3Low,dBox3Open,dBox3Close;
		private double									dBox4High,dBox4Low,dBox4Open,dBox4Close;
		private double									dBox5High,dBox5Low,dBox5Open,dBox5Close;
		private double									dBox6High,dBox6Low,dBox6Open,dBox6Close;
		
		/// <summary>
		/// Scratch ratio reused by every box. It holds only the last fraction computed and carries
		/// nothing from one box to the next.
		/// </summary>
		private double									dPercent;
		
		/// <summary>
		/// Vertical offsets measured down from the top of each column's 200-pixel scale: 0 sits at
		/// the window high and 200 at the window low.
		/// </summary>
		private int										nBox1OpenPixels,nBox1ClosePixels;
		private int										nBox2OpenPixels,nBox2ClosePixels;
		private int										nBox3OpenPixels,nBox3ClosePixels;
		private int										nBox4OpenPixels,nBox4ClosePixels;
		private int										nBox5OpenPixels,nBox5ClosePixels;
		private int										nBox6OpenPixels,nBox6ClosePixels;
		
		// Template Properties
		private bool bSaveTemplate 			= false;
		/// <summary>
		/// Both switches are acted on once, in State.Configure. Save writes the current settings to
		/// the CSV, and load reads them back before the minute series are added.
		/// </summary>
		private bool bLoadTemplate 			= false;
		
        #endregion

        #region OnStateChange()
        /// <summary>
        /// Runs the platform lifecycle. SetDefaults fixes behaviour and licensing. Configure
        /// handles the CSV template and registers the five minute series that OnBarUpdate and
        /// OnRender rely on.
        /// </summary>
        protected override void OnStateChange()
        {
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_MulitATR";

				// With OnBarClose every OnBarUpdate call is a completed bar, so each
				// previous-value field holds the prior closed bar's ATR rather than an intrabar
				// value.
				Calculate									= Calculate.OnBarClose;
				// Draws on the price panel, anchored to the right-hand price scale.
				IsOverlay                                   = true;
				ScaleJustification                          = NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive                    = true;
				
				string vendorName = "GarsaLio";
                string licenseKeyType = "ABC123Trader";
                string supportEmail = "support@vendor.example";
                string website = "https://vendor.example";
                // Registers the indicator with the platform's vendor licensing check, using the
                // values set just above.
                VendorLicense(licenseKeyType, vendorName, website, supportEmail, null);
			
			}
			else if (State == State.Configure)
			{
				Name = "";
				
				// Templates
				if (bSaveTemplate)
					SaveTemplateParameters();
				
				// Loading runs after saving, so with both switches on, the file just written is
				// read straight back. In every case it runs before AddDataSeries, so loaded minute
				// values decide which series get added.
				if (bLoadTemplate)
					readParameters();
					
				// The order of these calls fixes BarsArray indexes 1 to 5 and the BarsInProgress
				// values OnBarUpdate dispatches on; reordering them would attach each ATR to a
				// different square. All five series are added whether or not their square is
				// shown.
				AddDataSeries(BarsPeriodType.Minute,nTimeFrame1);
				AddDataSeries(BarsPeriodType.Minute,nTimeFrame2);
				AddDataSeries(BarsPeriodType.Minute,nTimeFrame3);
				AddDataSeries(BarsPeriodType.Minute,nTimeFrame4);
				AddDataSeries(BarsPeriodType.Minute,nTimeFrame5);
			}
        }
        #endregion

        #region OnBarUpdate()
        /// <summary>
        /// Called once per closed bar of each series, with BarsInProgress naming the series.
        /// Primary updates refresh ATR0 and the six boxes, and each secondary update refreshes only
        /// its own ATR pair.
        /// </summary>
        protected override void OnBarUpdate()
        {
			if (BarsInProgress == 0)
			{
				nLastATR0 = nATR0;
				// Divides the 4-bar ATR by tick size and truncates it with the int cast. For
				// example, an ATR of 1.30 with TickSize 0.25 gives 5.2, which is stored as 5
				// ticks.
				nATR0 = (int) (ATR(4)[0] / TickSize);
				
				// Each box needs nBarN bars of history. The checks run in order and return early,
				// so a later box is not updated until every earlier length is also reached. With
				// the defaults 2, 5, 15, 30, 60, 90, box 6 first updates at CurrentBar 90.
				if (CurrentBar < nBar1)
					return;
				
				// The window spans the last nBar1 bars, from index nBar1-1 (oldest) to 0
				// (current). The box open comes from the oldest bar and the close from the current
				// one.
				dBox1Open = Open[nBar1 - 1];
				dBox1Close = Close[0];
				
				// The window high, and the low below it, compare only the current bar with the
				// oldest bar; the bars in between are not examined.
				if (High[0] >= High[nBar1 - 1])
					dBox1High = High[0];
				else
					dBox1High = High[nBar1 - 1];
				
				if (Low[0] <= Low[nBar1 - 1])
					dBox1Low = Low[0];
				else
					dBox1Low = Low[nBar1 - 1];
				
				// Offsets measure down from the window high as a fraction of the range, scaled to
				// 200 pixels. With High 110, Low 100 and open 102, the open fraction is
				// (110-102)/10 = 0.8, giving 160; a close of 108 gives 0.2, giving 40. The int
				// cast truncates.
				dPercent		  = (dBox1High - Open[nBar1 - 1]) / (dBox1High - dBox1Low);
				nBox1OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox1High - Close[0]) / (dBox1High - dBox1Low);
				nBox1ClosePixels = (int) (dPercent * 200);

				
				// Box 2 repeats the box 1 steps over a window of nBar2 bars.
				if (CurrentBar < nBar2)
					return;
				
				dBox2Open  = Open[nBar2 - 1];
				dBox2Close = Close[0];
				
				if (High[0] >= High[nBar2 - 1])
					dBox2High = High[0];
				else
					dBox2High = High[nBar2 - 1];
				
				if (Low[0] <= Low[nBar2 - 1])
					dBox2Low = Low[0];
				else
					dBox2Low = Low[nBar2 - 1];
				
				dPercent		  = (dBox2High - Open[nBar2 - 1]) / (dBox2High - dBox2Low);
				nBox2OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox2High - Close[0]) / (dBox2High - dBox2Low);
				nBox2ClosePixels = (int) (dPercent * 200);
				
				
				// Box 3 repeats the same steps over nBar3 bars.
				if (CurrentBar < nBar3)
					return;
				
				dBox3Open  = Open[nBar3 - 1];
				dBox3Close = Close[0];
				
				if (High[0] >= High[nBar3 - 1])
					dBox3High = High[0];
				else
					dBox3High = High[nBar3 - 1];
				
				if (Low[0] <= Low[nBar3 - 1])
					dBox3Low = Low[0];
				else
					dBox3Low = Low[nBar3 - 1];
				
				dPercent		  = (dBox3High - Open[nBar3 - 1]) / (dBox3High - dBox3Low);
				nBox3OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox3High - Close[0]) / (dBox3High - dBox3Low);
				nBox3ClosePixels = (int) (dPercent * 200);

				
				// Box 4 repeats the same steps over nBar4 bars.
				if (CurrentBar < nBar4)
					return;
				
				dBox4Open  = Open[nBar4 - 1];
				dBox4Close = Close[0];
				
				if (High[0] >= High[nBar4 - 1])
					dBox4High = High[0];
				else
					dBox4High = High[nBar4 - 1];
				
				if (Low[0] <= Low[nBar4 - 1])
					dBox4Low = Low[0];
				else
					dBox4Low = Low[nBar4 - 1];
				
				dPercent		  = (dBox4High - Open[nBar4 - 1]) / (dBox4High - dBox4Low);
				nBox4OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox4High - Close[0]) / (dBox4High - dBox4Low);
				nBox4ClosePixels = (int) (dPercent * 200);

				
				// Box 5 repeats the same steps over nBar5 bars.
				if (CurrentBar < nBar5)
					return;
				
				dBox5Open  = Open[nBar5 - 1];
				dBox5Close = Close[0];
				
				if (High[0] >= High[nBar5 - 1])
					dBox5High = High[0];
				else
					dBox5High = High[nBar5 - 1];
				
				if (Low[0] <= Low[nBar5 - 1])
					dBox5Low = Low[0];
				else
					dBox5Low = Low[nBar5 - 1];
				
				dPercent		  = (dBox5High - Open[nBar5 - 1]) / (dBox5High - dBox5Low);
				nBox5OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox5High - Close[0]) / (dBox5High - dBox5Low);
				nBox5ClosePixels = (int) (dPercent * 200);

				
				// Box 6 repeats the same steps over nBar6 bars; with the default of 90 it is the
				// last to start updating.
				if (CurrentBar < nBar6)
					return;
				
				dBox6Open  = Open[nBar6 - 1];
				dBox6Close = Close[0];
				
				if (High[0] >= High[nBar6 - 1])
					dBox6High = High[0];
				else
					dBox6High = High[nBar6 - 1];
				
				if (Low[0] <= Low[nBar6 - 1])
					dBox6Low = Low[0];
				else
					dBox6Low = Low[nBar6 - 1];
				
				dPercent		  = (dBox6High - Open[nBar6 - 1]) / (dBox6High - dBox6Low);
				nBox6OpenPixels   = (int) (dPercent * 200);
				
				dPercent		  = (dBox6High - Close[0]) / (dBox6High - dBox6Low);
				nBox6ClosePixels = (int) (dPercent * 200);

				
			}
			
			// Secondary series refresh only their own ATR pair. BarsArray[n] is the n-th series
			// added in Configure, so index n here must match that order.
			if (BarsInProgress == 1)
			{
				nLastATR1 = nATR1;
				nATR1 = (int) (ATR(BarsArray[1], 4)[0] / TickSize);
			}
			
			if (BarsInProgress == 2)
			{
				nLastATR2 = nATR2;
				nATR2 = (int) (ATR(BarsArray[2], 4)[0] / TickSize);
			}
			
			if (BarsInProgress == 3)
			{
				nLastATR3 = nATR3;
				nATR3 = (int) (ATR(BarsArray[3], 4)[0] / TickSize);
			}
			if (BarsInProgress == 4)
			{
				nLastATR4 = nATR4;
				nATR4 = (int) (ATR(BarsArray[4], 4)[0] / TickSize);
			}
			if (BarsInProgress == 5)
			{
				nLastATR5 = nATR5;
				nATR5 = (int) (ATR(BarsArray[5], 4)[0] / TickSize);
			}
			
        }
        #endregion
		

		#region Properties

		// ------------------------------------  Bull Brush
		[XmlIgnore]
		public System.Windows.Media.Brush BullBrush
		{
			// Fill for rising-ATR squares and bullish candle bodies.
			get { return pBullBrush; }
			set { pBullBrush = value; }
		}

		// Serialize the brush
		[Browsable(false)]
		public string pBullBrushSerialize
		{
			// BrushToString and StringToBrush let the brush survive saved workspaces and templates
			// as text, since the Brush property itself is XmlIgnored. Browsable(false) keeps this
			// text out of the grid.
			get { return NinjaTrader.Gui.Serialize.BrushToString(pBullBrush); }
			set { pBullBrush = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		// ------------------------------------  Bear Brush
		[XmlIgnore]
		public System.Windows.Media.Brush BearBrush
		{
			// Fill for falling-ATR squares and bearish candle bodies.
			get { return pBearBrush; }
			set { pBearBrush = value; }
		}

		// Serialize the brush
		[Browsable(false)]
		public string pBearBrushSerialize
		{
			// String form of the bear brush, used for saving as with the bull brush.
			get { return NinjaTrader.Gui.Serialize.BrushToString(pBearBrush); }
			set { pBearBrush = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		// ------------------------------------  Neutral Brush
		[XmlIgnore]
		public System.Windows.Media.Brush NeutralBrush
		{
			// Fill for squares whose ATR did not change.
			get { return pNeutralBrush; }
			set { pNeutralBrush = value; }
		}

		// Serialize the brush
		[Browsable(false)]
		public string pNeutralBrushSerialize
		{
			// String form of the neutral brush, used for saving as with the bull brush.
			get { return NinjaTrader.Gui.Serialize.BrushToString(pNeutralBrush); }
			set { pNeutralBrush = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		// ------------------------------------  ShowTimeFrame1 
		[Display(ResourceType = typeof(Custom.Resource), Name = "First Time Frame", GroupName = "Time Frame", Order = 0)]
		public bool ShowTimeFrame1
		{
			// Toggles only the second square and its number; the first added series is subscribed
			// regardless.
			get { return bShowTimeFrame1; }
			set { bShowTimeFrame1 = value; }
		}
		
		// ------------------------------------  TimeFrame1 
		[Display(Name="First Time Frame", Order=1, GroupName="Time Frame")]
		public int TimeFrame1
		{
			get { return nTimeFrame1; }
			// Clamped to at least 1 minute, so AddDataSeries never gets zero or a negative period.
			// readParameters writes the field directly and does not apply this clamp.
			set { nTimeFrame1 		= Math.Max(1, value); }
		}
		
		// ------------------------------------  ShowTimeFrame2 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Second Time Frame", GroupName = "Time Frame", Order = 2)]
		public bool ShowTimeFrame2
		{
			// Shows or hides the third square and its number.
			get { return bShowTimeFrame2; }
			set { bShowTimeFrame2 = value; }
		}
		
		// ------------------------------------  TimeFrame2 
		[Display(Name="Second Time Frame", Order=3, GroupName="Time Frame")]
		public int TimeFrame2
		{
			get { return nTimeFrame2; }
			// Same clamp to at least 1 minute as the first time frame.
			set { nTimeFrame2 = Math.Max(1, value); }
		}
		
		// ------------------------------------  ShowTimeFrame3 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Third Time Frame", GroupName = "Time Frame", Order = 4)]
		public bool ShowTimeFrame3
		{
			// Shows or hides the fourth square and its number.
			get { return bShowTimeFrame3; }
			set { bShowTimeFrame3 = value; }
		}
		
		// ------------------------------------  TimeFrame3 
		[Display(Name="Third Time Frame", Order=5, GroupName="Time Frame")]
		public int TimeFrame3
		{
			get { return nTimeFrame3; }
			// Same clamp to at least 1 minute.
			set { nTimeFrame3 		= Math.Max(1, value); }
		}
		
		// ------------------------------------  ShowTimeFrame4 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Fourth Time Frame", GroupName = "Time Frame", Order = 6)]
		public bool ShowTimeFrame4
		{
			// Shows or hides the fifth square and its number.
			get { return bShowTimeFrame4; }
			set { bShowTimeFrame4 = value; }
		}
		
		// ------------------------------------  TimeFrame4 
		[Display(Name="Fourth Time Frame", Order=7, GroupName="Time Frame")]
		public int TimeFrame4
		{
			get { return nTimeFrame4; }
			// Same clamp to at least 1 minute.
			set { nTimeFrame4 		= Math.Max(1, value); }
		}
		
		// ------------------------------------  ShowTimeFrame5 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Fifth Time Frame", GroupName = "Time Frame", Order = 8)]
		public bool ShowTimeFrame5
		{
			// Shows or hides the sixth square and its number.
			get { return bShowTimeFrame5; }
			set { bShowTimeFrame5 = value; }
		}
		
		// ------------------------------------  TimeFrame5 
		[Display(Name="Fifth Time Frame", Order=9, GroupName="Time Frame")]
		public int TimeFrame5
		{
			get { return nTimeFrame5; }
			// Same clamp to at least 1 minute.
			set { nTimeFrame5 		= Math.Max(1, value); }
		}

		// ------------------------------------  DisplayBar1 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 1", GroupName = "CandleStick Math", Order = 0)]
		public bool DisplayBar1
		{
			// Toggles only the drawing of the first column; box 1 is computed either way.
			get { return bDisplayBar1; }
			set { bDisplayBar1 = value; }
		}
		
		// ------------------------------------  Bar1 
		[Display(Name="First Bar", GroupName="CandleStick Math", Order=1)]
		public int Bar1
		{
			get { return nBar1; }
			// At least 1 bar. With 1 the window is just the current bar, because index nBar1-1 is
			// then 0 and open, high and low all come from bar 0.
			set { nBar1 = Math.Max(1, value); }
		}
		
		// ------------------------------------  DisplayBar2 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 2", GroupName = "CandleStick Math", Order = 2)]
		public bool DisplayBar2
		{
			// Toggles drawing of the second column.
			get { return bDisplayBar2; }
			set { bDisplayBar2 = value; }
		}
		
		// ------------------------------------  Bar2 
		[Display(Name="Second Bar", GroupName="CandleStick Math", Order=3)]
		public int Bar2
		{
			get { return nBar2; }
			// Same lower bound of 1 bar.
			set { nBar2 = Math.Max(1, value); }
		}

		// ------------------------------------  DisplayBar3 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 3", GroupName = "CandleStick Math", Order = 4)]
		public bool DisplayBar3
		{
			// Toggles drawing of the third column.
			get { return bDisplayBar3; }
			set { bDisplayBar3 = value; }
		}

		// ------------------------------------  Bar3 
		[Display(Name="Third Bar", GroupName="CandleStick Math", Order=5)]
		public int Bar3
		{
			get { return nBar3; }
			// Same lower bound of 1 bar.
			set { nBar3 = Math.Max(1, value); }
		}
		
		// ------------------------------------  DisplayBar4 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 4", GroupName = "CandleStick Math", Order = 6)]
		public bool DisplayBar4
		{
			// Toggles drawing of the fourth column.
			get { return bDisplayBar4; }
			set { bDisplayBar4 = value; }
		}

		// ------------------------------------  Bar4 
		[Display(Name="Fourth Bar", GroupName="CandleStick Math", Order=7)]
		public int Bar4
		{
			get { return nBar4; }
			// Same lower bound of 1 bar.
			set { nBar4 = Math.Max(1, value); }
		}

		// ------------------------------------  DisplayBar5 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 5", GroupName = "CandleStick Math", Order = 8)]
		public bool DisplayBar5
		{
			// Toggles drawing of the fifth column.
			get { return bDisplayBar5; }
			set { bDisplayBar5 = value; }
		}

		// ------------------------------------  Bar5 
		[Display(Name="Fifth Bar", GroupName="CandleStick Math", Order=9)]
		public int Bar5
		{
			get { return nBar5; }
			// Same lower bound of 1 bar.
			set { nBar5 = Math.Max(1, value); }
		}
		
		// ------------------------------------  DisplayBar6 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Bar 6", GroupName = "CandleStick Math", Order = 10)]
		public bool DisplayBar6
		{
			// Toggles drawing of the sixth column.
			get { return bDisplayBar6; }
			set { bDisplayBar6 = value; }
		}

		// ------------------------------------  Bar6 
		[Display(Name="Third Bar", GroupName="CandleStick Math", Order=11)]
		public int Bar6
		{
			get { return nBar6; }
			// Same lower bound of 1 bar.
			set { nBar6 = Math.Max(1, value); }
		}

		// ------------------------------------  SaveTemplate 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{
			// When true at configuration, the current settings are written to the CSV.
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}

		// ------------------------------------  LoadTemplate 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			// When true at configuration, settings are read from the CSV, replacing the values
			// shown in the grid.
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		
		// ------------------------------------  ReportName 
		private string sReportName = "OBVIVAN_GannFann Report";
		
        /// <summary>
        /// Hidden from the grid. Its value forms part of the template file name, so saving and
        /// loading only find each other when both use the same name.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
		[Browsable(false)]
        public string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
		}
		#endregion

		#region Templates
/// <summary>
/// Writes the time-frame and bar settings as one comma-separated line to a CSV named after
/// sReportName, in a templates folder under the user's Documents.
/// </summary>
public void SaveTemplateParameters()
{
	// Create a Directory for templates
	
	string sfilePath32 = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");
	// Creates the templates folder on first use so that the StreamWriter below can open its file.
	if (System.IO.Directory.Exists(sfilePath32) == false)
	{
		System.IO.Directory.CreateDirectory(sfilePath32);
	}
	string TextFile = "";

	// Opening with this constructor replaces any existing file of the same name rather than
	// appending to it.
	System.IO.StreamWriter myFile = new System.IO.StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MulitATR.csv"));
	// Field order is the contract with readParameters: 22 values, five flag/minutes pairs followed
	// by six flag/length pairs. Booleans format as True or False, which bool.Parse accepts.
	TextFile = bShowTimeFrame1 + "," + nTimeFrame1 + 
					"," + bShowTimeFrame2 + "," + nTimeFrame2 +"," + bShowTimeFrame3 + "," + nTimeFrame3 +"," + bShowTimeFrame4 + "," + nTimeFrame4 +"," + bShowTimeFrame5 + "," + nTimeFrame5+
					"," + bDisplayBar1 + "," + nBar1 +"," + bDisplayBar2 + "," + nBar2 +"," + bDisplayBar3 + "," + nBar3 +"," + bDisplayBar4 + "," + nBar4 
					+"," + bDisplayBar5 + "," + nBar5+"," + bDisplayBar6 + "," + nBar6;

	myFile.WriteLine(TextFile); 
	// Closing flushes the buffered line to disk; no using block guards it, so an exception before
	// this line would leave the writer open.
	myFile.Close();
	
}
/// <summary>
/// Reads the CSV written by SaveTemplateParameters back into the fields. Returns false with every
/// field untouched when the file does not exist, and true after a successful read.
/// </summary>
public bool readParameters()
{
	char[] delimiterChars = {','};
	
	string sPath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MulitATR.csv");
	if (System.IO.File.Exists(sPath))
	{ 
	
		System.IO.StreamReader myFile = new System.IO.StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MulitATR.csv")); 
		// Only the first line is read. An empty file returns null here, and the Split below then
		// throws.
		string myString = myFile.ReadLine();
		// RemoveEmptyEntries drops empty fields, shifting later values into earlier positions. A
		// line with fewer than 22 values throws IndexOutOfRangeException, and a token that does
		// not parse throws FormatException.
		string[] InformationSplit = myString.Split(delimiterChars,StringSplitOptions.RemoveEmptyEntries); 
		
		// Values go straight into the backing fields, bypassing the property setters' Math.Max
		// clamps, so a stored 0 stays 0.
		bShowTimeFrame1 = bool.Parse(InformationSplit[0]);
		nTimeFrame1 = int.Parse(InformationSplit[1]);
		bShowTimeFrame2 = bool.Parse(InformationSplit[2]);
		nTimeFrame2 = int.Parse(InformationSplit[3]);
		bShowTimeFrame3 = bool.Parse(InformationSplit[4]);
		nTimeFrame3 = int.Parse(InformationSplit[5]);
		bShowTimeFrame4 = bool.Parse(InformationSplit[6]);
		nTimeFrame4 = int.Parse(InformationSplit[7]);
		bShowTimeFrame5 = bool.Parse(InformationSplit[8]);
		nTimeFrame5 = int.Parse(InformationSplit[9]);
		
		// Indexes 10 to 21 hold the six column flag/length pairs, in the same order the save
		// method wrote them.
		bDisplayBar1 = bool.Parse(InformationSplit[10]);
		nBar1 = int.Parse(InformationSplit[11]);
		bDisplayBar2 = bool.Parse(InformationSplit[12]);
		nBar2 = int.Parse(	InformationSplit[13]);
		bDisplayBar3 = bool.Parse(	InformationSplit[14]);
		nBar3 = int.Parse(	InformationSplit[15]);
		bDisplayBar4 = bool.Parse(	InformationSplit[16]);
		nBar4 = int.Parse(InformationSplit[17]);
		bDisplayBar5 = bool.Parse(InformationSplit[18]);
		nBar5 = int.Parse(InformationSplit[19]);
		bDisplayBar6 = bool.Parse(InformationSplit[20]);
		nBar6 = int.Parse(InformationSplit[21]);


	  // Closes the reader only on the success path; an exception while parsing skips this call.
	  myFile.Close();

	  return true;
	}
	else
	{ 
		return false;
	 
	}
}
	

	/// <summary>
	/// Maps a DashStyleHelper name to its value by exact, case-sensitive comparison. Any other
	/// text, including null, returns Solid.
	/// </summary>
	public DashStyleHelper FindDashStyleValue (string sEnumType)
	{
		DashStyleHelper enumValue = DashStyleHelper.Solid;
		
		if (sEnumType == "Solid")
			enumValue = DashStyleHelper.Solid;
		if (sEnumType == "Dash")
			enumValue = DashStyleHelper.Dash;
		if (sEnumType == "DashDotDot")
			enumValue = DashStyleHelper.DashDotDot;
		if (sEnumType == "Dot")
			enumValue = DashStyleHelper.Dot;
		if (sEnumType == "DashDot")
			enumValue = DashStyleHelper.DashDot;
			
		
		return enumValue;
	
	}
	
	/// <summary>
	/// Maps a PlotStyle name to its value by exact, case-sensitive comparison. Unknown text returns
	/// Line.
	/// </summary>
	public PlotStyle FindPlotStyleValue (string sEnumType)
	{
		PlotStyle enumValue = PlotStyle.Line;
		
		if (sEnumType == "Line")
			enumValue = PlotStyle.Line;
		if (sEnumType == "Bar")
			enumValue = PlotStyle.Bar;
		if (sEnumType == "Block")
			enumValue = PlotStyle.Block;
		if (sEnumType == "Cross")
			enumValue = PlotStyle.Cross;
		if (sEnumType == "Dot")
			enumValue = PlotStyle.Dot;
		if (sEnumType == "Hash")
			enumValue = PlotStyle.Hash;
		if (sEnumType == "HLine")
			enumValue = PlotStyle.HLine;
		if (sEnumType == "Square")
			enumValue = PlotStyle.Square;
		if (sEnumType == "TriangleDown")
			enumValue = PlotStyle.TriangleDown;
		if (sEnumType == "TriangleLeft")
			enumValue = PlotStyle.TriangleLeft;
		if (sEnumType == "TriangleRight")
			enumValue = PlotStyle.TriangleRight;
		if (sEnumType == "TriangleUp")
			enumValue = PlotStyle.TriangleUp;
			
		return enumValue;
	
	}
	#region Color Conversion

/// <summary>
/// Maps #AARRGGBB text with uppercase hex, exactly as listed, to a predefined WPF brush. Anything
/// else, including lowercase hex or null, returns Green. Each test runs independently, so where two
/// names share a code, the later assignment wins.
/// </summary>
public System.Windows.Media.Brush FindColor (string sColor)
{
	System.Windows.Media.Brush enumValue = Brushes.Green;
	
	
	if (sColor == "#FFF0F8FF")
		enumValue = Brushes.AliceBlue;
	if (sColor == "#FFFAEBD7")
		enumValue = Brushes.AntiqueWhite;
	if (sColor == "#FF00FFFF")
		enumValue = Brushes.Aqua;
	if (sColor == "#FF7FFFD4")
		enumValue = Brushes.Aquamarine;
	if (sColor == "#FFF0FFFF")
		enumValue = Brushes.Azure;
	if (sColor == "#FFF5F5DC")
		enumValue = Brushes.Beige;
	if (sColor == "#FFFFE4C4")
		enumValue = Brushes.Bisque;
	if (sColor == "#FF000000")
		enumValue = Brushes.Black;
	if (sColor == "#FFFFEBCD")
		enumValue = Brushes.BlanchedAlmond;
	if (sColor == "#FF0000FF")
		enumValue = Brushes.Blue;
	if (sColor == "#FF8A2BE2")
		enumValue = Brushes.BlueViolet;
	if (sColor == "#FFA52A2A")
		enumValue = Brushes.Brown;
	if (sColor == "#FFDEB887")
		enumValue = Brushes.BurlyWood;
	if (sColor == "#FF5F9EA0")
		enumValue = Brushes.CadetBlue;
	if (sColor == "#FF7FFF00")
		enumValue = Brushes.Chartreuse;
	if (sColor == "#FFD2691E")
		enumValue = Brushes.Chocolate;
	if (sColor == "#FFFF7F50")
		enumValue = Brushes.Coral;
	if (sColor == "#FF6495ED")
		enumValue = Brushes.CornflowerBlue;
	if (sColor == "#FFFFF8DC")
		enumValue = Brushes.Cornsilk;
	if (sColor == "#FFDC143C")
		enumValue = Brushes.Crimson;
	// Same code as Aqua above; because this test comes later, that code returns Cyan.
	if (sColor == "#FF00FFFF")
		enumValue = Brushes.Cyan;
	if (sColor == "#FF00008B")
		enumValue = Brushes.DarkBlue;
	if (sColor == "#FF008B8B")
		enumValue = Brushes.DarkCyan;
	if (sColor == "#FFB8860B")
		enumValue = Brushes.DarkGoldenrod;
	if (sColor == "#FFA9A9A9")
		enumValue = Brushes.DarkGray;
	if (sColor == "#FF006400")
		enumValue = Brushes.DarkGreen;
	if (sColor == "#FFBDB76B")
		enumValue = Brushes.DarkKhaki;
	if (sColor == "#FF8B008B")
		enumValue = Brushes.DarkMagenta;
	if (sColor == "#FF556B2F")
		enumValue = Brushes.DarkOliveGreen;
	if (sColor == "#FFFF8C00")
		enumValue = Brushes.DarkOrange;
	if (sColor == "#FF9932CC")
		enumValue = Brushes.DarkOrchid;
	if (sColor == "#FF8B0000")
		enumValue = Brushes.DarkRed;
	if (sColor == "#FFE9967A")
		enumValue = Brushes.DarkSalmon;
	if (sColor == "#FF8FBC8F")
		enumValue = Brushes.DarkSeaGreen;
	if (sColor == "#FF483D8B")
		enumValue = Brushes.DarkSlateBlue;
	if (sColor == "#FF2F4F4F")
		enumValue = Brushes.DarkSlateGray;
	if (sColor == "#FF00CED1")
		enumValue = Brushes.DarkTurquoise;
	if (sColor == "#FF9400D3")
		enumValue = Brushes.DarkViolet;
	if (sColor == "#FFFF1493")
		enumValue = Brushes.DeepPink;
	if (sColor == "#FF00BFFF")
		enumValue = Brushes.DeepSkyBlue;
	if (sColor == "#FF696969")
		enumValue = Brushes.DimGray;
	if (sColor == "#FF1E90FF")
		enumValue = Brushes.DodgerBlue;
	if (sColor == "#FFB22222")
		enumValue = Brushes.Firebrick;
	if (sColor == "#FFFFFAF0")
		enumValue = Brushes.FloralWhite;
	if (sColor == "#FF228B22")
		enumValue = Brushes.ForestGreen;
	if (sColor == "#FFFF00FF")
		enumValue = Brushes.Fuchsia;
	if (sColor == "#FFDCDCDC")
		enumValue = Brushes.Gainsboro;
	if (sColor == "#FFF8F8FF")
		enumValue = Brushes.GhostWhite;
	if (sColor == "#FFFFD700")
		enumValue = Brushes.Gold;
	if (sColor == "#FFDAA520")
		enumValue = Brushes.Goldenrod;
	if (sColor == "#FF808080")
		enumValue = Brushes.Gray;
	if (sColor == "#FF008000")
		enumValue = Brushes.Green;
	if (sColor == "#FFADFF2F")
		enumValue = Brushes.GreenYellow;
	if (sColor == "#FFF0FFF0")
		enumValue = Brushes.Honeydew;
	if (sColor == "#FFFF69B4")
		enumValue = Brushes.HotPink;
	if (sColor == "#FFCD5C5C")
		enumValue = Brushes.IndianRed;
	if (sColor == "#FF4B0082")
		enumValue = Brushes.Indigo;
	if (sColor == "#FFFFFFF0")
		enumValue = Brushes.Ivory;
	if (sColor == "#FFF0E68C")
		enumValue = Brushes.Khaki;
	if (sColor == "#FFE6E6FA")
		enumValue = Brushes.Lavender;
	if (sColor == "#FFFFF0F5")
		enumValue = Brushes.LavenderBlush;
	if (sColor == "#FF7CFC00")
		enumValue = Brushes.LawnGreen;
	if (sColor == "#FFFFFACD")
		enumValue = Brushes.LemonChiffon;
	if (sColor == "#FFADD8E6")
		enumValue = Brushes.LightBlue;
	if (sColor == "#FFF08080")
		enumValue = Brushes.LightCoral;
	if (sColor == "#FFE0FFFF")
		enumValue = Brushes.LightCyan;
	if (sColor == "#FFFAFAD2")
		enumValue = Brushes.LightGoldenrodYellow;
	if (sColor == "#FFD3D3D3")
		enumValue = Brushes.LightGray;
	if (sColor == "#FF90EE90")
		enumValue = Brushes.LightGreen;
	if (sColor == "#FFFFB6C1")
		enumValue = Brushes.LightPink;
	if (sColor == "#FFFFA07A")
		enumValue = Brushes.LightSalmon;
	if (sColor == "#FF20B2AA")
		enumValue = Brushes.LightSeaGreen;
	if (sColor == "#FF87CEFA")
		enumValue = Brushes.LightSkyBlue;
	if (sColor == "#FF778899")
		enumValue = Brushes.LightSlateGray;
	if (sColor == "#FFB0C4DE")
		enumValue = Brushes.LightSteelBlue;
	if (sColor == "#FFFFFFE0")
		enumValue = Brushes.LightYellow;
	if (sColor == "#FF00FF00")
		enumValue = Brushes.Lime;
	if (sColor == "#FF32CD32")
		enumValue = Brushes.LimeGreen;
	if (sColor == "#FFFAF0E6")
		enumValue = Brushes.Linen;
	// Same code as Fuchsia above; because this test comes later, that code returns Magenta.
	if (sColor == "#FFFF00FF")
		enumValue = Brushes.Magenta;
	if (sColor == "#FF800000")
		enumValue = Brushes.Maroon;
	if (sColor == "#FF66CDAA")
		enumValue = Brushes.MediumAquamarine;
	if (sColor == "#FF0000CD")
		enumValue = Brushes.MediumBlue;
	if (sColor == "#FFBA55D3")
		enumValue = Brushes.MediumOrchid;
	if (sColor == "#FF9370DB")
		enumValue = Brushes.MediumPurple;
	if (sColor == "#FF3CB371")
		enumValue = Brushes.MediumSeaGreen;
	if (sColor == "#FF7B68EE")
		enumValue = Brushes.MediumSlateBlue;
	if (sColor == "#FF00FA9A")
		enumValue = Brushes.MediumSpringGreen;
	if (sColor == "#FF48D1CC")
		enumValue = Brushes.MediumTurquoise;
	if (sColor == "#FFC71585")
		enumValue = Brushes.MediumVioletRed;
	if (sColor == "#FF191970")
		enumValue = Brushes.MidnightBlue;
	if (sColor == "#FFF5FFFA")
		enumValue = Brushes.MintCream;
	if (sColor == "#FFFFE4E1")
		enumValue = Brushes.MistyRose;
	if (sColor == "#FFFFE4B5")
		enumValue = Brushes.Moccasin;
	if (sColor == "#FFFFDEAD")
		enumValue = Brushes.NavajoWhite;
	if (sColor == "#FF000080")
		enumValue = Brushes.Navy;
	if (sColor == "#FFFDF5E6")
		enumValue = Brushes.OldLace;
	if (sColor == "#FF808000")
		enumValue = Brushes.Olive;
	if (sColor == "#FF6B8E23")
		enumValue = Brushes.OliveDrab;
	if (sColor == "#FFFFA500")
		enumValue = Brushes.Orange;
	if (sColor == "#FFFF4500")
		enumValue = Brushes.OrangeRed;
	if (sColor == "#FFDA70D6")
		enumValue = Brushes.Orchid;
	if (sColor == "#FFEEE8AA")
		enumValue = Brushes.PaleGoldenrod;
	if (sColor == "#FF98FB98")
		enumValue = Brushes.PaleGreen;
	if (sColor == "#FFAFEEEE")
		enumValue = Brushes.PaleTurquoise;
	if (sColor == "#FFDB7093")
		enumValue = Brushes.PaleVioletRed;
	if (sColor == "#FFFFEFD5")
		enumValue = Brushes.PapayaWhip;
	if (sColor == "#FFFFDAB9")
		enumValue = Brushes.PeachPuff;
	if (sColor == "#FFCD853F")
		enumValue = Brushes.Peru;
	if (sColor == "#FFFFC0CB")
		enumValue = Brushes.Pink;
	if (sColor == "#FFDDA0DD")
		enumValue = Brushes.Plum;
	if (sColor == "#FFB0E0E6")
		enumValue = Brushes.PowderBlue;
	if (sColor == "#FF800080")
		enumValue = Brushes.Purple;
	if (sColor == "#FFFF0000")
		enumValue = Brushes.Red;
	if (sColor == "#FFBC8F8F")
		enumValue = Brushes.RosyBrown;
	if (sColor == "#FF4169E1")
		enumValue = Brushes.RoyalBlue;
	if (sColor == "#FF8B4513")
		enumValue = Brushes.SaddleBrown;
	if (sColor == "#FFFA8072")
		enumValue = Brushes.Salmon;
	if (sColor == "#FFF4A460")
		enumValue = Brushes.SandyBrown;
	if (sColor == "#FF2E8B57")
		enumValue = Brushes.SeaGreen;
	if (sColor == "#FFFFF5EE")
		enumValue = Brushes.SeaShell;
	if (sColor == "#FFA0522D")
		enumValue = Brushes.Sienna;
	if (sColor == "#FFC0C0C0")
		enumValue = Brushes.Silver;
	if (sColor == "#FF87CEEB")
		enumValue = Brushes.SkyBlue;
	if (sColor == "#FF6A5ACD")
		enumValue = Brushes.SlateBlue;
	if (sColor == "#FF708090")
		enumValue = Brushes.SlateGray;
	if (sColor == "#FFFFFAFA")
		enumValue = Brushes.Snow;
	if (sColor == "#FF00FF7F")
		enumValue = Brushes.SpringGreen;
	if (sColor == "#FF4682B4")
		enumValue = Brushes.SteelBlue;
	if (sColor == "#FFD2B48C")
		enumValue = Brushes.Tan;
	if (sColor == "#FF008080")
		enumValue = Brushes.Teal;
	if (sColor == "#FFD8BFD8")
		enumValue = Brushes.Thistle;
	if (sColor == "#FFFF6347")
		enumValue = Brushes.Tomato;
	if (sColor == "#00FFFFFF")
		enumValue = Brushes.Transparent;
	if (sColor == "#FF40E0D0")
		enumValue = Brushes.Turquoise;
	if (sColor == "#FFEE82EE")
		enumValue = Brushes.Violet;
	if (sColor == "#FFF5DEB3")
		enumValue = Brushes.Wheat;
	if (sColor == "#FFFFFFFF")
		enumValue = Brushes.White;
	if (sColor == "#FFF5F5F5")
		enumValue = Brushes.WhiteSmoke;
	if (sColor == "#FFFFFF00")
		enumValue = Brushes.Yellow;
	if (sColor == "#FF9ACD32")
		enumValue = Brushes.YellowGreen;
		
	
	// Returns Green unless one of the listed codes matched exactly.
	return enumValue;
}
#endregion
		#endregion

		#region Rendering

		/// <summary>
		/// Paints the dashboard at fixed pixel positions on every render, reading only the fields
		/// OnBarUpdate filled. It draws a row of 40-pixel squares at y 40, six candle columns under
		/// them, and the ATR numbers over the squares.
		/// </summary>
		protected override void OnRender(ChartControl chartControl, ChartScale chartScale)
		{
		    base.OnRender(chartControl, chartScale);
			

			// Squares sit side by side from x 40 in 40-pixel steps, so slot n starts at x = 40 +
			// 40n: primary at 40, then 80, 120, 160, 200 and 240.
			SharpDX.RectangleF lights 			= new SharpDX.RectangleF(40, 40, 40, 40);
			// Direct2D brushes are built from the WPF brushes for this RenderTarget on every frame
			// and disposed after the shapes are drawn.
			SharpDX.Direct2D1.Brush iaBullBrush = pBullBrush.ToDxBrush(RenderTarget);
			SharpDX.Direct2D1.Brush iaBearBrush = pBearBrush.ToDxBrush(RenderTarget);
			SharpDX.Direct2D1.Brush iaNeutralBrush = pNeutralBrush.ToDxBrush(RenderTarget);
			
			SharpDX.Vector2 aLineAt = new SharpDX.Vector2(60, 82);
			SharpDX.Vector2 aLineTo = new SharpDX.Vector2(60, 278);
			
			// The orange brush outlines the squares and frames and also draws the column centre
			// lines.
			SharpDX.Direct2D1.SolidColorBrush aOutline = new SharpDX.Direct2D1.SolidColorBrush(RenderTarget, SharpDX.Color.Orange);

			lights 			= new SharpDX.RectangleF(40, 40, 40, 40);
			
			// The primary square is always drawn. A lower previous ATR than current (rising) fills
			// with the bull brush, higher fills with the bear brush, and equal fills neutral,
			// which includes the start, when both values are 0.
			if (nLastATR0 < nATR0)
				RenderTarget.FillRectangle(lights, iaBullBrush);
			else if (nLastATR0 > nATR0)
				RenderTarget.FillRectangle(lights, iaBearBrush);
			else
				RenderTarget.FillRectangle(lights, iaNeutralBrush);
				
			RenderTarget.DrawRectangle(lights, aOutline, 1);
			// Squares 1 to 5 follow the same rule, each only when its flag is set.
			if (bShowTimeFrame1)
			{
				lights 			= new SharpDX.RectangleF(80, 40, 40, 40);
			
				if (nLastATR1 < nATR1)
					RenderTarget.FillRectangle(lights, iaBullBrush);
				else if (nLastATR1 > nATR1)
					RenderTarget.FillRectangle(lights, iaBearBrush);
				else
					RenderTarget.FillRectangle(lights, iaNeutralBrush);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
			}
			
			if (bShowTimeFrame2)
			{
				lights 			= new SharpDX.RectangleF(120, 40, 40, 40);

				if (nLastATR2 < nATR2)
					RenderTarget.FillRectangle(lights, iaBullBrush);
				else if (nLastATR2 > nATR2)
					RenderTarget.FillRectangle(lights, iaBearBrush);
				else
					RenderTarget.FillRectangle(lights, iaNeutralBrush);

				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
			}
			
			if (bShowTimeFrame3)
			{
				lights 			= new SharpDX.RectangleF(160, 40, 40, 40);
				if (nLastATR3 < nATR3)
					RenderTarget.FillRectangle(lights, iaBullBrush);
				else if (nLastATR3 > nATR3)
					RenderTarget.FillRectangle(lights, iaBearBrush);
				else
					RenderTarget.FillRectangle(lights, iaNeutralBrush);

				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
			}
			if (bShowTimeFrame4)
			{
				lights 			= new SharpDX.RectangleF(200, 40, 40, 40);
			
				if (nLastATR4 < nATR4)
					RenderTarget.FillRectangle(lights, iaBullBrush);
				else if (nLastATR4 > nATR4)
					RenderTarget.FillRectangle(lights, iaBearBrush);
				else
					RenderTarget.FillRectangle(lights, iaNeutralBrush);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
			}
			if (bShowTimeFrame5)
			{
				lights 			= new SharpDX.RectangleF(240, 40, 40, 40);

				if (nLastATR5 < nATR5)
					RenderTarget.FillRectangle(lights, iaBullBrush);
				else if (nLastATR5 > nATR5)
					RenderTarget.FillRectangle(lights, iaBearBrush);
				else
					RenderTarget.FillRectangle(lights, iaNeutralBrush);

				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
			}

			// Columns share the square grid's x positions. Each has a centre line from y 82 to
			// 278, a 40x203 frame from y 80, and a body offset from y 82 by the box's pixel
			// values.
			if (bDisplayBar1)
			{
				aLineAt = new SharpDX.Vector2(60, 82);
				aLineTo = new SharpDX.Vector2(60, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
				
				lights 			= new SharpDX.RectangleF(40, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				// A larger open offset means the close lies above the open, so the body is
				// bullish; the body starts at the smaller offset, the higher price. Using the
				// earlier example (open 160, close 40), the bull body starts at y 122 and is 120
				// tall. Equal offsets give a zero-height bear body.
				if (nBox1OpenPixels > nBox1ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(40, 82 + nBox1ClosePixels, 39	, Math.Abs(nBox1OpenPixels - nBox1ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(40, 82 + nBox1OpenPixels, 39, Math.Abs(nBox1OpenPixels - nBox1ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			if (bDisplayBar2)
			{
				// Column 2 repeats the column 1 drawing, shifted 40 pixels right.
				aLineAt = new SharpDX.Vector2(100, 82);
				aLineTo = new SharpDX.Vector2(100, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
				
				lights 			= new SharpDX.RectangleF(80, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				if (nBox2OpenPixels > nBox2ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(80, 82 + nBox2ClosePixels, 39, Math.Abs(nBox2OpenPixels - nBox2ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(80, 82 + nBox2OpenPixels, 39, Math.Abs(nBox2OpenPixels - nBox2ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			if (bDisplayBar3)
			{
				// Column 3 is the same drawing at x 120.
				aLineAt = new SharpDX.Vector2(140, 82);
				aLineTo = new SharpDX.Vector2(140, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
				
				lights 			= new SharpDX.RectangleF(120, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				if (nBox3OpenPixels > nBox3ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(120, 82 + nBox3ClosePixels, 39, Math.Abs(nBox3OpenPixels - nBox3ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(120, 82 + nBox3OpenPixels, 39, Math.Abs(nBox3OpenPixels - nBox3ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			if (bDisplayBar4)
			{
				// Column 4 is the same drawing at x 160.
				aLineAt = new SharpDX.Vector2(180, 82);
				aLineTo = new SharpDX.Vector2(180, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
	
				lights 			= new SharpDX.RectangleF(160, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				if (nBox4OpenPixels > nBox4ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(160, 82 + nBox4ClosePixels, 39, Math.Abs(nBox4OpenPixels - nBox4ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(160, 82 + nBox4OpenPixels, 39, Math.Abs(nBox4OpenPixels - nBox4ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			if (bDisplayBar5)
			{
				// Column 5 is the same drawing at x 200.
				aLineAt = new SharpDX.Vector2(220, 82);
				aLineTo = new SharpDX.Vector2(220, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
				
				lights 			= new SharpDX.RectangleF(200, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				if (nBox5OpenPixels > nBox5ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(200, 82 + nBox5ClosePixels, 39, Math.Abs(nBox5OpenPixels - nBox5ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(200, 82 + nBox5OpenPixels, 39, Math.Abs(nBox5OpenPixels - nBox5ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			if (bDisplayBar6)
			{
				// Column 6 is the same drawing at x 240.
				aLineAt = new SharpDX.Vector2(260, 82);
				aLineTo = new SharpDX.Vector2(260, 278);
				
				RenderTarget.DrawLine(aLineAt, aLineTo, aOutline);
				
				lights 			= new SharpDX.RectangleF(240, 80, 40, 203);
				
				RenderTarget.DrawRectangle(lights, aOutline, 1);
				
				if (nBox6OpenPixels > nBox6ClosePixels)
				{
					lights 			= new SharpDX.RectangleF(240, 82 + nBox6ClosePixels, 39, Math.Abs(nBox6OpenPixels - nBox6ClosePixels));
					RenderTarget.FillRectangle(lights, iaBullBrush);
				}
				else
				{
					lights 			= new SharpDX.RectangleF(240, 82 + nBox6OpenPixels, 39, Math.Abs(nBox6OpenPixels - nBox6ClosePixels));
					RenderTarget.FillRectangle(lights, iaBearBrush);
				}
			}
			
			// Releases the per-frame shape brushes. The text brush and format below are separate
			// objects, disposed at the end.
			iaBullBrush.Dispose();       
			iaBearBrush.Dispose();       
			aOutline.Dispose();          
			iaNeutralBrush.Dispose();    
			
			// Unlike the shapes, text positions add ChartPanel.X and Y. Values of 10 or more start
			// 5 pixels further left to stay roughly centred, with no further shift for three
			// digits.
			SharpDX.Vector2 vTextPoint = new SharpDX.Vector2(ChartPanel.X + 52, ChartPanel.Y + 49);
			if (nATR0 >= 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 47, ChartPanel.Y + 49);
				
			// A new Arial 20 text format is created each frame and disposed at the end.
			SharpDX.DirectWrite.TextFormat  aTextFormat  = new SharpDX.DirectWrite.TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory, "Arial", 20);
			// The layout box runs from the text point for the panel's full size, so text is not
			// clipped to its square.
			SharpDX.RectangleF rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			SharpDX.Direct2D1.SolidColorBrush textBrush = new SharpDX.Direct2D1.SolidColorBrush(RenderTarget, SharpDX.Color.White);
			RenderTarget.DrawText(nATR0.ToString(), aTextFormat, rect, textBrush);
			
			// Positions are computed for every slot, but each number is drawn only when its square
			// is shown.
			if (nATR1 < 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 92, ChartPanel.Y + 49);
			else
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 87, ChartPanel.Y + 49);
			rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			if (bShowTimeFrame1)
				RenderTarget.DrawText(nATR1.ToString(), aTextFormat, rect, textBrush);
			
			if (nATR2 < 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 132, ChartPanel.Y + 49);
			else
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 127, ChartPanel.Y + 49);
			rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			if (bShowTimeFrame2)
				RenderTarget.DrawText(nATR2.ToString(), aTextFormat, rect, textBrush);
			
			if (nATR3 < 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 172, ChartPanel.Y + 49);
			else
			vTextPoint = new SharpDX.Vector2(ChartPanel.X + 167, ChartPanel.Y + 49);
			rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			if (bShowTimeFrame3)
				RenderTarget.DrawText(nATR3.ToString(), aTextFormat, rect, textBrush);
			
			if (nATR4 < 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 212, ChartPanel.Y + 49);
			else
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 207, ChartPanel.Y + 49);
			rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			if (bShowTimeFrame4)
				RenderTarget.DrawText(nATR4.ToString(), aTextFormat, rect, textBrush);
			
			if (nATR5 < 10)
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 252, ChartPanel.Y + 49);
			else
				vTextPoint = new SharpDX.Vector2(ChartPanel.X + 247, ChartPanel.Y + 49);
			rect = new SharpDX.RectangleF(vTextPoint.X, vTextPoint.Y, ChartPanel.W, ChartPanel.H);
			if (bShowTimeFrame5)
				RenderTarget.DrawText(nATR5.ToString(), aTextFormat, rect, textBrush);

			// Disposes the text resources created in this frame.
			aTextFormat.Dispose();
			textBrush.Dispose();
			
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
		/// Generated factory: instances are cached per input series so repeated calls reuse one
		/// indicator.
		/// </summary>
		private OBVIVAN_MulitATR[] cacheOBVIVAN_MulitATR;
		public OBVIVAN_MulitATR OBVIVAN_MulitATR()
		{
			// Uses the host script's own Input series.
			return OBVIVAN_MulitATR(Input);
		}

		public OBVIVAN_MulitATR OBVIVAN_MulitATR(ISeries<double> input)
		{
			// Linear search for a cached instance on the same input; the first match is returned.
			if (cacheOBVIVAN_MulitATR != null)
				for (int idx = 0; idx < cacheOBVIVAN_MulitATR.Length; idx++)
					if (cacheOBVIVAN_MulitATR[idx] != null && cacheOBVIVAN_MulitATR[idx].EqualsInput(input))
						return cacheOBVIVAN_MulitATR[idx];
			// If there is no match, a new instance is created, registered through CacheIndicator
			// and stored in the cache array.
			return CacheIndicator<OBVIVAN_MulitATR>(new OBVIVAN_MulitATR(), input, ref cacheOBVIVAN_MulitATR);
		}
	}
}

#endregion
