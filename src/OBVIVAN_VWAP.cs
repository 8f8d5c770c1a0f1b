/*
 * Computes a volume-weighted average price and draws it on the price panel. Two running sums start
 * at an anchor: one of volume, and one of volume times the typical price (high + low + close) / 3.
 * Their ratio is the VWAP plot. The anchor is either the first bar of each trading session or,
 * with Use Manual VWAP, the first bar at or after a chosen clock time each day. On each price
 * change, OnBarUpdate either adds a new bar's share to the sums or swaps in that bar's updated
 * share. It then colors the line by direction, sets bands one 14-bar standard deviation of the
 * input on each side, and may play an alert sound. During Configure, the style settings can first
 * be written to or read from a one-line CSV file, which SaveTemplateParameters and readParameters
 * must lay out in the same field order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Indicator that keeps the anchored volume sums across calls to OnBarUpdate and exposes three
	/// plots: VWAP, DEVUP and DEVDOWN.
	/// </summary>
	[CategoryOrder("Template", 1)]
	public class OBVIVAN_VWAP : Indicator
	{
		/// <summary>
		/// Volume summed since the current anchor. It is the divisor of the VWAP.
		/// </summary>
		private double 			iCumVolume;
		/// <summary>
		/// Volume times typical price, summed since the anchor. For example, a bar of 100 contracts
		/// at typical price 10 and one of 300 at 12 give 4600 / 400 = 11.5 as the VWAP.
		/// </summary>
		private double 			iCumTypicalVolume;
		/// <summary>
		/// Taken on a bar's first tick and reused on that bar's later ticks, so the band width
		/// stays fixed within a bar while the bands follow the VWAP.
		/// </summary>
		private double 			dStdDev;
		/// <summary>
		/// The current bar's volume as it already sits in iCumVolume. Later ticks subtract it
		/// before adding the bar's new volume, so each bar is counted once.
		/// </summary>
		private double 			dBarVolume;
		/// <summary>
		/// The current bar's volume-times-typical-price as it already sits in iCumTypicalVolume. It
		/// pairs with dBarVolume for the same swap.
		/// </summary>
		private double 			dBarTypicalVolume;
		
		private Brush 			pPreviousDayCloseColor		= Brushes.Gold;
		private Brush 			pStandardDevColor			= Brushes.Ivory;		
		
		/// <summary>
		/// Today's manual anchor, built from the bar's date and the hour and minute of dMarketOpen.
		/// </summary>
		private DateTime 		tManualMarketOpenTime;
		/// <summary>
		/// Manual anchor still waiting for its reset. It moves one day ahead after each reset, so
		/// the sums reset once per day.
		/// </summary>
		private DateTime 		tMarketOpenTommorowTime;
		
		private int 			nPreviousDayCloseLineWidth	= 4;
		
		/// <summary>
		/// Number of alert sounds played in a row while price stays within range. It drops back to
		/// zero once price leaves that range.
		/// </summary>
		private int 			nRingCount;
		private int	 			nStandardDevLineWidth		= 1;
		private int				nStandardDevRegionLineWidth	= 10;
		private int				nSessionLineWidth			= 1;
		/// <summary>
		/// Upper limit for nRingCount.
		/// </summary>
		private int				nNumberOfRings				= 5;
		/// <summary>
		/// Alert distance from the VWAP, counted in ticks.
		/// </summary>
		private int				nTicksAway					= 12;
		
		/// <summary>
		/// When set, DEVUP, DEVDOWN and the shaded region are drawn.
		/// </summary>
		private bool 			bDisplayStandardDeviation;
		/// <summary>
		/// Chooses the manual clock-time anchor instead of the session start.
		/// </summary>
		private bool 			bUseManualVWAP;
		private bool 			bUseSessionLine;
		private bool 			bPlayAlert;
		/// <summary>
		/// Read in Configure; when set, the current settings are written to the template file.
		/// </summary>
		private bool 			bSaveTemplate;
		/// <summary>
		/// Read in Configure; when set, settings are loaded from the template file before the plots
		/// are styled.
		/// </summary>
		private bool 			bLoadTemplate;

		private DashStyleHelper ePreviousDayCloseLineStyle	= DashStyleHelper.DashDotDot;
		private DashStyleHelper eStandardDevLineStyle 		= DashStyleHelper.DashDotDot;
		private DashStyleHelper eSessionineStyle			= DashStyleHelper.Solid;

		private PlotStyle 		ePreviousDayClosePlotStyle 	= PlotStyle.Line;
		private PlotStyle 		eStandardDevPlotStyle 		= PlotStyle.Line;
		
		private Brush 			pStandardDevRegionColor		= Brushes.Ivory;
		private Brush			pSessionLineColor			= Brushes.Gray;
		
		/// <summary>
		/// Prefix of the template file name, used by both the save and the load path.
		/// </summary>
		private string			sReportName					= "VWAP Report";

		/// <summary>
		/// Sets the defaults, then in Configure applies the template actions and copies the style
		/// properties onto the plots.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_VWAP";
				// OnPriceChange makes OnBarUpdate run on every price change within a bar, which is
				// why it keeps a separate path for ticks after the first.
				Calculate									= Calculate.OnPriceChange;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				ArePlotsConfigurable						= false;
				IsAutoScale 								= false;

				string sProductName							= "GarsaLio";
				string sVendorName							= "ABC123Trader";
				string sEmail								= "register@vendor.example";
				string sWebSiteName							= "https://vendor.example";
				// Passes licensing details to the platform's vendor license check.
				VendorLicense(sVendorName, sProductName, sWebSiteName, sEmail, null);
								
				// Plot order fixes the indices: VWAP is Values[0], DEVUP is Values[1] and DEVDOWN
				// is Values[2], as the properties below expect.
				AddPlot(new Stroke(pPreviousDayCloseColor, ePreviousDayCloseLineStyle, nPreviousDayCloseLineWidth), ePreviousDayClosePlotStyle, "VWAP");
				
				AddPlot(new Stroke(pStandardDevColor, eStandardDevLineStyle, nStandardDevLineWidth), eStandardDevPlotStyle, "DEVUP");
				AddPlot(new Stroke(pStandardDevColor, eStandardDevLineStyle, nStandardDevLineWidth), eStandardDevPlotStyle, "DEVDOWN");
				
				// Default alert sound, a wav file under the platform install directory's sounds
				// folder.
				sBuyReEntrySoundFile  = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\sms-alert-1.wav";				
				
				// Only the hour and minute of this value are used when anchors are built; its date
				// part is ignored.
				dMarketOpen	= new DateTime(2017, 1, 1, 12, 0, 0);
								
			}
			else if (State == State.Configure)
			{
				Name = "";
				
				// Save runs before load. When both are set, the load reads back the values that
				// were just written.
				if (bSaveTemplate)
					SaveTemplateParameters();
				
				if (bLoadTemplate)
					readParameters();
				
				// Plots were created in SetDefaults with default strokes. These lines apply the
				// user's (or loaded) color, dash style, plot style and width.
				Plots[0].Brush				     		 = pPreviousDayCloseColor;
				((Stroke)(Plots[0])).DashStyleHelper 	 = ePreviousDayCloseLineStyle;
				Plots[0].PlotStyle					 	 = ePreviousDayClosePlotStyle;
				((Stroke)(Plots[0])).Width 				 = nPreviousDayCloseLineWidth;

				// DEVUP and DEVDOWN share one set of standard deviation settings.
				Plots[1].Brush				    		 = pStandardDevColor;
				((Stroke)(Plots[1])).DashStyleHelper 	 = eStandardDevLineStyle;
				Plots[1].PlotStyle						 = eStandardDevPlotStyle;
				((Stroke)(Plots[1])).Width 				 = nStandardDevLineWidth;
				
				Plots[2].Brush				     		 = pStandardDevColor;
				((Stroke)(Plots[2])).DashStyleHelper 	 = eStandardDevLineStyle;
				Plots[2].PlotStyle					 	 = eStandardDevPlotStyle;
				((Stroke)(Plots[2])).Width 				 = nStandardDevLineWidth;
				
				// Provisional anchors taken from the wall clock. OnBarUpdate replaces them from
				// the first bar's own time when CurrentBar is 0.
				tManualMarketOpenTime		= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
				tMarketOpenTommorowTime 	=  tManualMarketOpenTime;
				
			}
		}

		/// <summary>
		/// Keeps the anchored sums current and writes the plot values for the bar being built.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// The resets and plots are set up on the first tick of each bar. Later ticks of the
			// same bar replace that bar's share of the sums and feed the alert check.
			if (IsFirstTickOfBar)
			{
				// Seeds both anchors from the first bar's date, so a historical replay starts its
				// manual anchors from the data and not from today.
				if (CurrentBar == 0)
				{
					tManualMarketOpenTime		= new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
					tMarketOpenTommorowTime		= tManualMarketOpenTime;
				}
				
				// Manual anchor mode. The sums reset at the first bar whose time reaches today's
				// anchor, with that bar's data.
				if (bUseManualVWAP)
				{
					var _BarTime	= Time[0];
					tManualMarketOpenTime	= new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
					
					// A reset needs both conditions: the bar has reached today's anchor time, and
					// that anchor is the pending one. For example, with anchor 12:00 and pending
					// Tue 12:00, a Tue 12:05 bar resets the sums and pending becomes Wed 12:00.
					// Later Tuesday bars fail the equality test and accumulate.
					if (_BarTime.ToOADate() >= tManualMarketOpenTime.ToOADate() && tManualMarketOpenTime.ToOADate() == tMarketOpenTommorowTime.ToOADate())
					{										
						iCumVolume			= VOL()[0];
						iCumTypicalVolume	= VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
						
						// Advancing the pending anchor blocks a second reset on the same day.
						tMarketOpenTommorowTime	= tMarketOpenTommorowTime.AddDays(1);
						
						if (bUseSessionLine)
							Draw.VerticalLine(this, CurrentBar.ToString() + "SessionStart", 0, pSessionLineColor, eSessionineStyle, nSessionLineWidth);
					}
					else
					{
						iCumVolume			+= VOL()[0];
						iCumTypicalVolume	+= VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
						// Rebuilt here because the else branch is also reached on a new day before
						// its anchor time.
						tManualMarketOpenTime	= new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
						
						// Today's anchor passing the pending one means a day went by without a
						// reset, for example pending Sat 12:00 with the next bar on Mon 09:00. The
						// sums restart at this bar and pending moves to today's anchor, so the
						// normal reset fires again at Monday's anchor time.
						if (tManualMarketOpenTime.ToOADate() > tMarketOpenTommorowTime.ToOADate())
						{
							iCumVolume = VOL()[0];
							iCumTypicalVolume = VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
							tMarketOpenTommorowTime	= new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
						}
					}
				}
				else if (Bars.IsFirstBarOfSession && !bUseManualVWAP)
				{
					// Session mode: the first bar of each session starts new sums from its own
					// volume.
					iCumVolume			= VOL()[0];
					iCumTypicalVolume	= VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
					
					if (bUseSessionLine)
						Draw.VerticalLine(this, CurrentBar.ToString() + "SessionStart", 0, pSessionLineColor, eSessionineStyle, nSessionLineWidth);
						
					
				}
				else if (!bUseManualVWAP)
				{
					// Any other bar in session mode adds its first-tick volume to the running
					// sums.
					iCumVolume			+= VOL()[0];
					iCumTypicalVolume	+=  VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
				}
				
				// Standard deviation of the input series over 14 bars. It is not measured around
				// the VWAP.
				dStdDev				= StdDev(14)[0];
				// Records what this bar has just added to the sums, so later ticks can replace it.
				dBarVolume			= VOL()[0];
				dBarTypicalVolume	= VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
				// Ratio of the running sums. It is the average typical price weighted by volume
				// since the anchor.
				VWAP[0]				= iCumTypicalVolume / iCumVolume;
				
				// Needs a previous VWAP value to compare against. A rising VWAP is painted
				// LimeGreen; a flat or falling one is painted OrangeRed.
				if (CurrentBar > 1)
				{					
					if (VWAP[0] > VWAP[1])
						PlotBrushes[0][0]	= Brushes.LimeGreen;
					else
						PlotBrushes[0][0]		= Brushes.OrangeRed;
				}

				if (bDisplayStandardDeviation)
				{
					DEVUP[0]		= VWAP[0] + dStdDev;
					DEVDOWN[0]		= VWAP[0] - dStdDev;					
					// The fixed tag makes this one region, redrawn each bar from the current bar
					// back to bar 0 between DEVDOWN and DEVUP. It has a transparent outline, and
					// the StandardDevRegionLineWidth value serves as the area opacity.
					Draw.Region(this, "VWapRegion", 0, CurrentBar, DEVDOWN, DEVUP, Brushes.Transparent, pStandardDevRegionColor, nStandardDevRegionLineWidth, 0);
				}
			}
			else
			{
				
				// Later ticks of the same bar: the volume and typical price now cover more
				// trading, so they replace what the bar added earlier.
				double dTypicalVolume	= VOL()[0] * ((High[0] + Low[0] + Close[0]) / 3);
				// Adds only the growth since the last tick. Example: the bar held 40, VOL now
				// reads 55, so the sum gains 15 and dBarVolume becomes 55.
				iCumVolume			+= VOL()[0] - dBarVolume;
				iCumTypicalVolume	+= dTypicalVolume - dBarTypicalVolume;
				dBarVolume			= VOL()[0];
				dBarTypicalVolume	= dTypicalVolume;
				// Recomputed with the same ratio as on the first tick, now from the updated sums.
				VWAP[0]				= iCumTypicalVolume / iCumVolume;
				
				if (CurrentBar > 1)
					PlotBrushes[0][0]	= VWAP[0] > VWAP[1] ? Brushes.LimeGreen : Brushes.OrangeRed;
				
				if (bDisplayStandardDeviation)
				{
					// Bands move with the new VWAP while keeping the standard deviation taken at
					// the bar's first tick. The region drawn on the first tick is not redrawn
					// here.
					DEVUP[0]		= VWAP[0] + dStdDev;
					DEVDOWN[0]		= VWAP[0] - dStdDev;
				}
				
				// Runs only on ticks after the first tick of a bar, so it compares the live close
				// against the VWAP value updated on this tick. The distance is measured in
				// ticks. Example: with a 0.25 tick size, a close 2.00 away is 8 ticks, which is
				// under the default 12.
				if (Math.Abs(Close[0] - VWAP[0])/TickSize < nTicksAway && bPlayAlert)
				{
					// Caps consecutive plays at NumberOfRings. With 5, the first five qualifying
					// ticks play the sound, then it stays silent until price moves TicksAway or
					// more from the VWAP and returns.
					if(nRingCount < nNumberOfRings)
					{
						PlaySound(sBuyReEntrySoundFile);
						nRingCount++;
					}

				}
				else
					nRingCount = 0;
			}
		}

		#region Properties
		/// <summary>
		/// Plot series exposed to other scripts and hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> VWAP
		{
			get { return Values[0]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> DEVUP
		{
			get { return Values[1]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> DEVDOWN
		{
			get { return Values[2]; }
		}
		
		/// <summary>
		/// Brush properties are excluded from XML, and a matching string property carries their
		/// value instead.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP Color", GroupName="VWAP Parameters", Order=16)]
		[XmlIgnore()]
		public Brush PreviousDayCloseColor
		{
			get { return pPreviousDayCloseColor; }
			set { pPreviousDayCloseColor = value; }
		}

		[Browsable(false)]
		public string pPreviousDayCloseColorSerialize
		{
			get { return Serialize.BrushToString(pPreviousDayCloseColor); }
			set { pPreviousDayCloseColor = Serialize.StringToBrush(value); }
		}
		
		[Display(Name="VWAP  Line Width", Order = 17, GroupName = "VWAP Parameters")]
		public int PreviousDayCloseLineWidth
		{
			get { return nPreviousDayCloseLineWidth; }
			// Widths are clamped to at least 1; zero or negative input becomes 1.
			set { nPreviousDayCloseLineWidth = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "VWAP  Line Style", GroupName = "VWAP Parameters", Order = 18)]
		public DashStyleHelper PreviousDayCloseLineStyle
		{
			get { return ePreviousDayCloseLineStyle; }
			set { ePreviousDayCloseLineStyle = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP Plot Style", GroupName="VWAP Parameters", Order=19)]
		public PlotStyle PreviousDayClosePlotStyle
		{
			get { return ePreviousDayClosePlotStyle; }
			set { ePreviousDayClosePlotStyle = value; }
		}
		
		/// <summary>
		/// The negative Order puts this switch first in its group.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Standard Deviation", GroupName="Standard Dev Parameters", Order = -1)]
      	public bool DisplayStandardDeviation
      	{
          	get { return bDisplayStandardDeviation;}
          	set { bDisplayStandardDeviation = value; }
      	}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Standard Dev Color", GroupName="Standard Dev Parameters", Order=16)]
		[XmlIgnore()]
		public Brush StandardDevColor
		{
			get { return pStandardDevColor; }
			set { pStandardDevColor = value; }
		}
		
		/// <summary>
		/// Serialized text form of StandardDevColor, used because the brush itself is excluded from
		/// XML.
		/// </summary>
		[Browsable(false)]
		public string pStandardDevColorSerialize
		{
			get { return Serialize.BrushToString(pStandardDevColor); }
			set { pStandardDevColor = Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Standard Dev Line Width", Order = 17, GroupName = "Standard Dev Parameters")]
		public int StandardDevLineWidth
		{
			get { return nStandardDevLineWidth; }
			set { nStandardDevLineWidth = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Line Style", GroupName = "Standard Dev Parameters", Order = 18)]
		public DashStyleHelper StandardDevLineStyle
		{
			get { return eStandardDevLineStyle; }
			set { eStandardDevLineStyle = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP  Plot Style", GroupName="Standard Dev Parameters", Order=19)]
		public PlotStyle StandardDevPlotStyle
		{
			get { return eStandardDevPlotStyle; }
			set { eStandardDevPlotStyle = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Standard Dev Region Color", GroupName="Standard Dev Parameters", Order=50)]
		[XmlIgnore()]
		public Brush StandardDevRegionColor
		{
			get { return pStandardDevRegionColor; }
			set { pStandardDevRegionColor = value; }
		}
		
		
		/// <summary>
		/// Serialized text form of StandardDevRegionColor.
		/// </summary>
		[Browsable(false)]
		public string pStandardDevRegionColorSerialize
		{
			get { return Serialize.BrushToString(pStandardDevRegionColor); }
			set { pStandardDevRegionColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Shown as opacity. Its value is passed to Draw.Region as the area opacity.
		/// </summary>
		[Display(Name="Standard Dev Opacity", Order = 51, GroupName = "Standard Dev Parameters")]
		public int StandardDevRegionLineWidth
		{
			get { return nStandardDevRegionLineWidth; }
			set { nStandardDevRegionLineWidth = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Switches OnBarUpdate from session anchoring to the daily clock-time anchor.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Manual VWAP", GroupName="Market Hour", Order=0)]
      	public bool UseManualVWAP
      	{
          	get { return bUseManualVWAP;}
          	set { bUseManualVWAP = value; }
      	}
		
		/// <summary>
		/// The time editor sets this value. Only its hour and minute feed the anchors.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Manual VWAP Time", GroupName = "Market Hour", Order = 1)]
		public DateTime dMarketOpen { get; set; }
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Use Session Line", GroupName="Session Line", Order=0)]
      	public bool UseSessionLine
      	{
          	get { return bUseSessionLine;}
          	set { bUseSessionLine = value; }
      	}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Session Line Color", GroupName="Session Line", Order=2)]
		[XmlIgnore()]
		public Brush SessionLineColor
		{
			get { return pSessionLineColor; }
			set { pSessionLineColor = value; }
		}
		
		
		/// <summary>
		/// Serialized text form of SessionLineColor.
		/// </summary>
		[Browsable(false)]
		public string pSessionLineColorSerialize
		{
			get { return Serialize.BrushToString(pSessionLineColor); }
			set { pSessionLineColor = Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Session Line Width", Order = 4, GroupName = "Session Line")]
		public int SessionLineWidth
		{
			get { return nSessionLineWidth; }
			set { nSessionLineWidth = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Session Line Style", GroupName = "Session Line", Order = 3)]
		public DashStyleHelper SessionineStyle
		{
			get { return eSessionineStyle; }
			set { eSessionineStyle = value; }
		}
		
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Play Alert Sound", GroupName="Alert", Order=0)]
      	public bool PlayAlert
      	{
          	get { return bPlayAlert;}
          	set { bPlayAlert = value; }
      	}
		
		[Display(Name="Repeat Number of Times", Order = 1, GroupName = "Alert")]
		public int NumberOfRings
		{
			get { return nNumberOfRings; }
			// At least one ring per alert episode.
			set { nNumberOfRings = Math.Max(1, value); }
		}
		
		[Display(Name="Ticks Away", Order = 2, GroupName = "Alert")]
		public int TicksAway
		{
			get { return nTicksAway; }
			// At least one tick of distance, so the alert range is never empty.
			set { nTicksAway = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Path picked through a wav-file dialog and passed to PlaySound.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		[Display(Name="Buy Re entry Alert sound", Order=4 , GroupName="Alert")]
		public string sBuyReEntrySoundFile  { get; set; }
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName="Template", Order=1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName="Template", Order=2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		
		/// <summary>
		/// Hidden from the grid. It still sets the template file name for both save and load.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Report", Order=1)]
      	public  string ReportName
      	{
          	get { return sReportName; }
          	set { sReportName	= value; }
      	}
		#endregion
		
		/// <summary>
		/// Writes one comma-separated line with 17 fields to "&lt;ReportName&gt; OBVIVAN_VWAP.csv"
		/// under the Documents template folder, creating the folder if needed. Any existing file
		/// with the same name is overwritten. The field order must match the indices read in
		/// readParameters.
		/// </summary>
		public void SaveTemplateParameters()
		{
			
			// Builds the template folder under the user profile's Documents directory.
			var _UserDocumentsDirectory 	= (System.Environment.GetEnvironmentVariable("USERPROFILE") + @"\Documents");
			var _TemplateFolder				= @"\ABC123IndicatorTemplates\";
			var _IndicatorSubDir			= _UserDocumentsDirectory + _TemplateFolder;
			
			
			// Creates the folder on first use so the file open below has a directory to write
			// into.
			if(!System.IO.Directory.Exists(_IndicatorSubDir))
				System.IO.Directory.CreateDirectory(_IndicatorSubDir);
			
			var 		sLineOfText	= "";
			// Overwrites any existing file of this name.
			System.IO.StreamWriter 	file = new System.IO.StreamWriter(System.Environment.GetEnvironmentVariable("USERPROFILE") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_VWAP.csv");
			
			// Seventeen fields in fixed order. Brushes are written as text, which for a solid
			// brush is its ARGB hex string, the form FindColor compares against. Enums are written
			// by name, and dMarketOpen uses the current culture's date format.
			sLineOfText		= pPreviousDayCloseColor 		+ "," + nPreviousDayCloseLineWidth 		+ "," + ePreviousDayCloseLineStyle + "," + ePreviousDayClosePlotStyle + "," + bDisplayStandardDeviation + "," + pStandardDevColor + "," + nStandardDevLineWidth + "," + eStandardDevLineStyle + "," + eStandardDevPlotStyle + "," + pStandardDevRegionColor + "," + nStandardDevRegionLineWidth + "," + bUseManualVWAP + "," + dMarketOpen + "," + bUseSessionLine + "," + pSessionLineColor + "," + nSessionLineWidth + "," + eSessionineStyle;
			file.WriteLine( sLineOfText );

			file.Close();
			
		}
		
		/// <summary>
		/// Loads the template written by SaveTemplateParameters. It returns false, leaving all
		/// settings unchanged, when the file does not exist. Only the first line is read.
		/// </summary>
		public bool readParameters()
		{
			string[]  	words;
			char[] delimiters = new char[] {','};  
			
			
			var _UserDocumentsDirectory 	= (System.Environment.GetEnvironmentVariable("USERPROFILE") + @"\Documents");
			var _TemplateFolder				= @"\ABC123IndicatorTemplates\";
			var _IndicatorSubDir			= _UserDocumentsDirectory + _TemplateFolder;
			var _IndicatorSourceFile		= _IndicatorSubDir + sReportName + " OBVIVAN_VWAP.csv";
			
			if (File.Exists( _IndicatorSourceFile))
			{
				System.IO.StreamReader 	file 			= new System.IO.StreamReader(System.Environment.GetEnvironmentVariable("USERPROFILE") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_VWAP.csv");
				var 		sLine			= file.ReadLine();
				// Splits on commas and drops empty fields before the indices below are applied.
				words = sLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
				
				// Each index matches the write order in SaveTemplateParameters. Reordering fields
				// in one method without the other breaks loading.
				pPreviousDayCloseColor				= FindColor(words[0]);
				nPreviousDayCloseLineWidth			= Int32.Parse(words[1]);
				ePreviousDayCloseLineStyle			= FindDashStyleValue(words[2]);
				ePreviousDayClosePlotStyle			= FindPlotStyleValue(words[3]);
				bDisplayStandardDeviation  			= Boolean.Parse(words[4]);
				pStandardDevColor					= FindColor(words[5]);
				nStandardDevLineWidth			 	= Int32.Parse(words[6]);
				eStandardDevLineStyle				= FindDashStyleValue(words[7]);
				eStandardDevPlotStyle				= FindPlotStyleValue(words[8]);
				pStandardDevRegionColor				= FindColor(words[9]);
				nStandardDevRegionLineWidth			= Int32.Parse(words[10]);
				bUseManualVWAP						= Boolean.Parse(words[11]);
				// Parsed with the current culture, matching the culture of the write.
				dMarketOpen							= DateTime.Parse(words[12]);
				bUseSessionLine						= Boolean.Parse(words[13]);
				pSessionLineColor					= FindColor(words[14]);
				nSessionLineWidth					= Int32.Parse(words[15]);
				eSessionineStyle  					= FindDashStyleValue(words[16]);
				
				file.Close();
				
				return true;
			}
			else
				return false;
		}
		
		
		/// <summary>
		/// Turns a saved enum name into a dash style. Names outside the five it checks return
		/// Solid.
		/// </summary>
		public  DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			// Default result when no name matches.
			DashStyleHelper 			sValue 		= DashStyleHelper.Solid;
					
			if (sEnumType == "Solid") {
				sValue = DashStyleHelper.Solid;
			}
			if (sEnumType == "Dash") {
				sValue = DashStyleHelper.Dash;
			}
			if (sEnumType == "DashDotDot") {
				sValue = DashStyleHelper.DashDotDot;
			}
			
			if (sEnumType == "Dot") {
				sValue = DashStyleHelper.Dot;
			}
			
			if (sEnumType == "DashDot") {
				sValue = DashStyleHelper.DashDot;
			}
			
			return sValue;
		}
		
		/// <summary>
		/// Turns a saved plot style name into a PlotStyle. Unrecognized names return Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle 			sValue 		= PlotStyle.Line;
			
		
			if (sEnumType == "Line") {
				sValue = PlotStyle.Line;
			}
			
			if (sEnumType == "Bar") {
				sValue = PlotStyle.Bar;
			}
			
			if (sEnumType == "Block") {
				sValue = PlotStyle.Block;
			}
			
			if (sEnumType == "Cross") {
				sValue = PlotStyle.Cross;
			}
			
			if (sEnumType == "Dot") {
				sValue = PlotStyle.Dot;
			}
			
			if (sEnumType == "Hash") {
				sValue = PlotStyle.Hash;
			}			
			
			if (sEnumType == "HLine") {
				sValue = PlotStyle.HLine;
			}
			
			if (sEnumType == "Square") {
				sValue = PlotStyle.Square;
			}
			
			if (sEnumType == "TriangleDown") {
				sValue = PlotStyle.TriangleDown;
			}
			
			if (sEnumType == "TriangleLeft") {
				sValue = PlotStyle.TriangleLeft;
			}
			
			if (sEnumType == "TriangleRight") {
				sValue = PlotStyle.TriangleRight;
			}
			
			if (sEnumType == "TriangleUp") {
				sValue = PlotStyle.TriangleUp;
			}
			
			return sValue;
			
		}
		
		/// <summary>
		/// Compares the saved ARGB hex text against a fixed table of named brushes. Text that
		/// matches no entry, such as a custom color, returns Green.
		/// </summary>
		public Brush FindColor(string sColor)
		{			
			// Fallback brush when no entry matches.
			Brush pWorkingColor = Brushes.Green;
			
			// Every test runs, with no early exit. Where two entries share a string, the later one
			// decides the result.
			if (sColor == "#FFF0F8FF") {
				pWorkingColor = Brushes.AliceBlue;
			}
			
			if (sColor == "#FFFAEBD7") {
				pWorkingColor = Brushes.AntiqueWhite;
			}
			
			if (sColor == "#FF00FFFF") {
				pWorkingColor = Brushes.Aqua;
			}
			if (sColor == "#FF7FFFD4") {
				pWorkingColor = Brushes.Aquamarine;
			}
			if (sColor == "#FFF0FFFF") {
				pWorkingColor = Brushes.Azure;
			}
			if (sColor == "#FFF5F5DC") {
				pWorkingColor = Brushes.Beige;
			}
			if (sColor == "#FFFFE4C4") {
				pWorkingColor = Brushes.Bisque;
			}
			if (sColor == "#FF000000") {
				pWorkingColor = Brushes.Black;
			}
			if (sColor == "#FFFFEBCD") {
				pWorkingColor = Brushes.BlanchedAlmond;
			}
			if (sColor == "#FF0000FF") {
				pWorkingColor = Brushes.Blue;
			}
			if (sColor == "#FF8A2BE2") {
				pWorkingColor = Brushes.BlueViolet;
			}
			if (sColor == "#FFA52A2A") {
				pWorkingColor = Brushes.Brown;
			}
			if (sColor == "#FFDEB887") {
				pWorkingColor = Brushes.BurlyWood;
			}
			
			if (sColor == "#FF5F9EA0") {
				pWorkingColor = Brushes.CadetBlue;
			}
			
			if (sColor == "#FF7FFF00") {
				pWorkingColor = Brushes.Chartreuse;
			}
			
			if (sColor == "#FFD2691E") {
				pWorkingColor = Brushes.Chocolate;
			}
					
			if (sColor == "#FFFF7F50") {
				pWorkingColor = Brushes.Coral;
			}
			
			if (sColor == "#FF6495ED") {
				pWorkingColor = Brushes.CornflowerBlue;
			}
			
			if (sColor == "#FFFFF8DC") {
				pWorkingColor = Brushes.Cornsilk;
			}
			
			if (sColor == "#FFDC143C") {
				pWorkingColor = Brushes.Crimson;
			}
			
			// Same string as the Aqua test above. Since this test comes later, that value comes
			// back as Cyan.
			if (sColor == "#FF00FFFF") {
				pWorkingColor = Brushes.Cyan;
			}
			
			if (sColor == "#FF00008B") {
				pWorkingColor = Brushes.DarkBlue;
			}
			
			if (sColor == "#FF008B8B") {
				pWorkingColor = Brushes.DarkCyan;
			}
			
			if (sColor == "#FFB8860B") {
				pWorkingColor = Brushes.DarkGoldenrod;
			}
			
			if (sColor == "#FFA9A9A9") {
				pWorkingColor = Brushes.DarkGray;
			}
			
			if (sColor == "#FF006400") {
				pWorkingColor = Brushes.DarkGreen;
			}
			
			if (sColor == "#FFBDB76B") {
				pWorkingColor = Brushes.DarkKhaki;
			}
			
			if (sColor == "#FF8B008B") {
				pWorkingColor = Brushes.DarkMagenta;
			}
			if (sColor == "#FF556B2F") {
				pWorkingColor = Brushes.DarkOliveGreen;
			}
			
			if (sColor == "#FFFF8C00") {
				pWorkingColor = Brushes.DarkOrange;
			}
			
			if (sColor == "#FF9932CC") {
				pWorkingColor = Brushes.DarkOrchid;
			}
			
			if (sColor == "#FF8B0000") {
				pWorkingColor = Brushes.DarkRed;
			}			
			
			if (sColor == "#FFE9967A") {
				pWorkingColor = Brushes.DarkSalmon;
			}
			
			if (sColor == "#FF8FBC8F") {
				pWorkingColor = Brushes.DarkSeaGreen;
			}
			
			if (sColor == "#FF483D8B") {
				pWorkingColor = Brushes.DarkSlateBlue;
			}
			
			if (sColor == "#FF2F4F4F") {
				pWorkingColor = Brushes.DarkSlateGray;
			}
			
			if (sColor == "#FF00CED1") {
				pWorkingColor = Brushes.DarkTurquoise;
			}
			
			if (sColor == "#FF9400D3") {
				pWorkingColor = Brushes.DarkViolet;
			}
			
			if (sColor == "#FFFF1493") {
				pWorkingColor = Brushes.DeepPink;
			}
			
			if (sColor == "#FF00BFFF") {
				pWorkingColor = Brushes.DeepSkyBlue;
			}
			
			if (sColor == "#FF696969") {
				pWorkingColor = Brushes.DimGray;
			}
			
			if (sColor == "#FF1E90FF") {
				pWorkingColor = Brushes.DodgerBlue;
			}
			
			if (sColor == "#FFB22222") {
				pWorkingColor = Brushes.Firebrick;
			}
			
			if (sColor == "#FFFFFAF0") {
				pWorkingColor = Brushes.FloralWhite;
			}
			
			if (sColor == "#FF228B22") {
				pWorkingColor = Brushes.ForestGreen;
			}
			
			if (sColor == "#FFFF00FF") {
				pWorkingColor = Brushes.Fuchsia;
			}
			
			if (sColor == "#FFDCDCDC") {
				pWorkingColor = Brushes.Gainsboro;
			}
			
			if (sColor == "#FFF8F8FF") {
				pWorkingColor = Brushes.GhostWhite;
			}
			
			if (sColor == "#FFFFD700") {
				pWorkingColor = Brushes.Gold;
			}
			
			if (sColor == "#FFDAA520") {
				pWorkingColor = Brushes.Goldenrod;
			}
			
			if (sColor == "#FF808080") {
				pWorkingColor = Brushes.Gray;
			}
			
			if (sColor == "#FF008000") {
				pWorkingColor = Brushes.Green;
			}
			
			if (sColor == "#FFADFF2F") {
				pWorkingColor = Brushes.GreenYellow;
			}
			
			if (sColor == "#FFF0FFF0") {
				pWorkingColor = Brushes.Honeydew;
			}
			
			if (sColor == "#FFFF69B4") {
				pWorkingColor = Brushes.HotPink;
			}
			
			if (sColor == "#FFCD5C5C") {
				pWorkingColor = Brushes.IndianRed;
			}
			
			if (sColor == "#FF4B0082") {
				pWorkingColor = Brushes.Indigo;
			}
			
			if (sColor == "#FFFFFFF0") {
				pWorkingColor = Brushes.Ivory;
			}
			
			if (sColor == "#FFF0E68C") {
				pWorkingColor = Brushes.Khaki;
			}
			
			if (sColor == "#FFE6E6FA") {
				pWorkingColor = Brushes.Lavender;
			}
			
			if (sColor == "#FFFFF0F5") {
				pWorkingColor = Brushes.LavenderBlush;
			}
			
			if (sColor == "#FF7CFC00") {
				pWorkingColor = Brushes.LawnGreen;
			}
					
			if (sColor == "#FFFFFACD") {
				pWorkingColor = Brushes.LemonChiffon;
			}
			
			if (sColor == "#FFADD8E6") {
				pWorkingColor = Brushes.LightBlue;
			}
			
			if (sColor == "#FFF08080") {
				pWorkingColor = Brushes.LightCoral;
			}
			
			if (sColor == "#FFE0FFFF") {
				pWorkingColor = Brushes.LightCyan;
			}
			
			if (sColor == "#FFFAFAD2") {
				pWorkingColor = Brushes.LightGoldenrodYellow;
			}
			
			if (sColor == "#FFD3D3D3") {
				pWorkingColor = Brushes.LightGray;
			}
			
			if (sColor == "#FF90EE90") {
				pWorkingColor = Brushes.LightGreen;
			}
			
			if (sColor == "#FFFFB6C1") {
				pWorkingColor = Brushes.LightPink;
			}
			
			if (sColor == "#FFFFA07A") {
				pWorkingColor = Brushes.LightSalmon;
			}
			
			if (sColor == "#FF20B2AA") {
				pWorkingColor = Brushes.LightSeaGreen;
			}
			
			if (sColor == "#FF87CEFA") {
				pWorkingColor = Brushes.LightSkyBlue;
			}
			
			if (sColor == "#FF778899") {
				pWorkingColor = Brushes.LightSlateGray;
			}
			
			if (sColor == "#FFB0C4DE") {
				pWorkingColor = Brushes.LightSteelBlue;
			}
			
			if (sColor == "#FFFFFFE0") {
				pWorkingColor = Brushes.LightYellow;
			}
			
			if (sColor == "#FF00FF00") {
				pWorkingColor = Brushes.Lime;
			}
			
			if (sColor == "#FF32CD32") {
				pWorkingColor = Brushes.LimeGreen;
			}
			
			if (sColor == "#FFFAF0E6") {
				pWorkingColor = Brushes.Linen;
			}
			
			// Same string as the Fuchsia test above. Since this test comes later, that value comes
			// back as Magenta.
			if (sColor == "#FFFF00FF") {
				pWorkingColor = Brushes.Magenta;
			}
			
			if (sColor == "#FF800000") {
				pWorkingColor = Brushes.Maroon;
			}
			
			if (sColor == "#FF66CDAA") {
				pWorkingColor = Brushes.MediumAquamarine;
			}
			
			if (sColor == "#FF0000CD") {
				pWorkingColor = Brushes.MediumBlue;
			}
			
			if (sColor == "#FFBA55D3") {
				pWorkingColor = Brushes.MediumOrchid;
			}
			
			if (sColor == "#FF9370DB") {
				pWorkingColor = Brushes.MediumPurple;
			}
			
			if (sColor == "#FF3CB371") {
				pWorkingColor = Brushes.MediumSeaGreen;
			}
			
			if (sColor == "#FF7B68EE") {
				pWorkingColor = Brushes.MediumSlateBlue;
			}
			
			if (sColor == "#FF00FA9A") {
				pWorkingColor = Brushes.MediumSpringGreen;
			}
			
			if (sColor == "#FF48D1CC") {
				pWorkingColor = Brushes.MediumTurquoise;
			}
			
			if (sColor == "#FFC71585") {
				pWorkingColor = Brushes.MediumVioletRed;
			}
			
			if (sColor == "#FF191970") {
				pWorkingColor = Brushes.MidnightBlue;
			}
			
			if (sColor == "#FFF5FFFA") {
				pWorkingColor = Brushes.MintCream;
			}
			
			if (sColor == "#FFFFE4E1") {
				pWorkingColor = Brushes.MistyRose;
			}
			
			if (sColor == "#FFFFE4B5") {
				pWorkingColor = Brushes.Moccasin;
			}
			
			if (sColor == "#FFFFDEAD") {
				pWorkingColor = Brushes.NavajoWhite;
			}
			
			if (sColor == "#FF000080") {
				pWorkingColor = Brushes.Navy;
			}
			
			if (sColor == "#FFFDF5E6") {
				pWorkingColor = Brushes.OldLace;
			}
			
			if (sColor == "#FF808000") {
				pWorkingColor = Brushes.Olive;
			}
			
			if (sColor == "#FF6B8E23") {
				pWorkingColor = Brushes.OliveDrab;
			}
			
			if (sColor == "#FFFFA500") {
				pWorkingColor = Brushes.Orange;
			}
			
			if (sColor == "#FFFF4500") {
				pWorkingColor = Brushes.OrangeRed;
			}			
			
			if (sColor == "#FFDA70D6") {
				pWorkingColor = Brushes.Orchid;
			}
			
			if (sColor == "#FFEEE8AA") {
				pWorkingColor = Brushes.PaleGoldenrod;
			}
			
			if (sColor == "#FF98FB98") {
				pWorkingColor = Brushes.PaleGreen;
			}
			
			if (sColor == "#FFAFEEEE") {
				pWorkingColor = Brushes.PaleTurquoise;
			}
			
			if (sColor == "#FFDB7093") {
				pWorkingColor = Brushes.PaleVioletRed;
			}
			
			if (sColor == "#FFFFEFD5") {
				pWorkingColor = Brushes.PapayaWhip;
			}
			
			if (sColor == "#FFFFDAB9") {
				pWorkingColor = Brushes.PeachPuff;
			}
			
			if (sColor == "#FFCD853F") {
				pWorkingColor = Brushes.Peru;
			}
			
			if (sColor == "#FFFFC0CB") {
				pWorkingColor = Brushes.Pink;
			}
			
			if (sColor == "#FFDDA0DD") {
				pWorkingColor = Brushes.Plum;
			}
			
			if (sColor == "#FFB0E0E6") {
				pWorkingColor = Brushes.PowderBlue;
			}
			
			if (sColor == "#FF800080") {
				pWorkingColor = Brushes.Purple;
			}
			
			if (sColor == "#FFFF0000") {
				pWorkingColor = Brushes.Red;
			}
			
			if (sColor == "#FFBC8F8F") {
				pWorkingColor = Brushes.RosyBrown;
			}
			
			if (sColor == "#FF4169E1") {
				pWorkingColor = Brushes.RoyalBlue;
			}
			
			if (sColor == "#FF8B4513") {
				pWorkingColor = Brushes.SaddleBrown;
			}
			
			if (sColor == "#FFFA8072") {
				pWorkingColor = Brushes.Salmon;
			}
			
			if (sColor == "#FFF4A460") {
				pWorkingColor = Brushes.SandyBrown;
			}
			
			if (sColor == "#FF2E8B57") {
				pWorkingColor = Brushes.SeaGreen;
			}
			
			if (sColor == "#FFFFF5EE") {
				pWorkingColor = Brushes.SeaShell;
			}
			
			if (sColor == "#FFA0522D") {
				pWorkingColor = Brushes.Sienna;
			}
			
			if (sColor == "#FFC0C0C0") {
				pWorkingColor = Brushes.Silver;
			}
			
			if (sColor == "#FF87CEEB") {
				pWorkingColor = Brushes.SkyBlue;
			}
			
			if (sColor == "#FF6A5ACD") {
				pWorkingColor = Brushes.SlateBlue;
			}
			
			if (sColor == "#FF708090") {
				pWorkingColor = Brushes.SlateGray;
			}
			
			if (sColor == "#FFFFFAFA") {
				pWorkingColor = Brushes.Snow;
			}
			
			if (sColor == "#FF00FF7F") {
				pWorkingColor = Brushes.SpringGreen;
			}
			
			if (sColor == "#FF4682B4") {
				pWorkingColor = Brushes.SteelBlue;
			}
			
			if (sColor == "#FFD2B48C") {
				pWorkingColor = Brushes.Tan;
			}
			
			if (sColor == "#FF008080") {
				pWorkingColor = Brushes.Teal;
			}
			
			if (sColor == "#FFD8BFD8") {
				pWorkingColor = Brushes.Thistle;
			}
			
			if (sColor == "#FFFF6347") {
				pWorkingColor = Brushes.Tomato;
			}
			
			// The only entry with a zero alpha byte, so a transparent brush round-trips.
			if (sColor == "#00FFFFFF") {
				pWorkingColor = Brushes.Transparent;
			}
			
			if (sColor == "#FF40E0D0") {
				pWorkingColor = Brushes.Turquoise;
			}
			
			if (sColor == "#FFEE82EE") {
				pWorkingColor = Brushes.Violet;
			}
			
			if (sColor == "#FFF5DEB3") {
				pWorkingColor = Brushes.Wheat;
			}
			
			if (sColor == "#FFFFFFFF") {
				pWorkingColor = Brushes.White;
			}
			
			if (sColor == "#FFF5F5F5") {
				pWorkingColor = Brushes.WhiteSmoke;
			}
			
			if (sColor == "#FFFFFF00") {
				pWorkingColor = Brushes.Yellow;
			}
			
			if (sColor == "#FF9ACD32") {
				pWorkingColor = Brushes.YellowGreen;
			}
			
			return pWorkingColor;
			
		}
		
	}
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already created by the helper below, kept for reuse.
		/// </summary>
		private OBVIVAN_VWAP[] cacheOBVIVAN_VWAP;
		/// <summary>
		/// Shorthand that uses the calling script's own Input series.
		/// </summary>
		public OBVIVAN_VWAP OBVIVAN_VWAP()
		{
			return OBVIVAN_VWAP(Input);
		}

		public OBVIVAN_VWAP OBVIVAN_VWAP(ISeries<double> input)
		{
			// Returns a cached instance built on the same input, if one exists.
			if (cacheOBVIVAN_VWAP != null)
				for (int idx = 0; idx < cacheOBVIVAN_VWAP.Length; idx++)
					if (cacheOBVIVAN_VWAP[idx] != null && cacheOBVIVAN_VWAP[idx].EqualsInput(input))
						return cacheOBVIVAN_VWAP[idx];
			// Otherwise creates a new instance and adds it to the cache through the platform's
			// CacheIndicator.
			return CacheIndicator<OBVIVAN_VWAP>(new OBVIVAN_VWAP(), input, ref cacheOBVIVAN_VWAP);
		}
	}
}

#endregion
