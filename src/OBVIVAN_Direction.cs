/*
 * Draws a lower-panel indicator with three lines: CCI(14) as the energy line, a centred
 * Stochastics(7,14,3) as the histogram line, and a momentum line taken from DoubleStochastics(14)
 * on a 60-tick series. OnStateChange adds the plots, chop-zone lines and defaults. In Configure it
 * can save or reload the user's settings through a one-line CSV template, and it then adds the
 * tick series. On the chart's own bars, OnBarUpdate draws the EMA-stack background, the coloured
 * histogram regions, the run counters and the crossover markers. The tick series only refreshes
 * the shared dDoubleStoch field, which the primary bars copy into Momentum; the remaining members
 * are settings properties, their saved string forms, and lookups that turn saved text back into
 * values.
 */
#region Using declarations

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using SharpDX;
using SharpDX.Direct2D1;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Xml.Serialization;


using DashStyleHelper = NinjaTrader.Gui.DashStyleHelper;
using Brush = System.Windows.Media.Brush;
using NinjaTrader.NinjaScript.DrawingTools;

using System.Globalization;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
	//This creates templates to save for different stocks
	[CategoryOrder("Chop Zone", 8)]
	[CategoryOrder("Energy Line Colors", 2)]
	[CategoryOrder("Trend Background", 7)]
	[CategoryOrder("Template", 0)]
	[CategoryOrder("Histogram Colors", 3)]
	public class OBVIVAN_Direction : Indicator
	{
		private bool				bBelow;
		private int					nBarsInProgressCurrentBar;
		/// <summary>
		/// Numbers the histogram region tags. A new number is taken each time the histogram changes
		/// state, and it wraps after 200, so tag numbers stay between 0 and 201 and the oldest
		/// regions are redrawn under reused tags.
		/// </summary>
		private int					nTagCount	= 0;
		/// <summary>
		/// Set again on each Configure, so the chop-zone regions are drawn exactly once, on the
		/// first primary bar that passes the start check.
		/// </summary>
		private bool 				bPaintedFirstTime = true;
		private bool 				bTimeFirstPaint = true;
		/// <summary>
		/// Histogram state drawn last: 1 is the caution band from -20 to 20, 2 is above 20 and 3 is
		/// below -20. A change of state starts a new region tag; starting at 1 means a chart that
		/// opens in the caution band keeps extending tag 0.
		/// </summary>
		private int					nHistogramFlag		= 1;
		/// <summary>
		/// How many bars back the current region reaches. It resets to 1 on a state change and
		/// rises by one after each draw, so the region under one tag widens bar by bar.
		/// </summary>
		private int					nHistogramCount		= 1;
		/// <summary>
		/// Length of the current run of same-direction CCI steps, shown as numbers on the energy
		/// line. A crossover sets it to 0 and a change of direction restarts it at 1.
		/// </summary>
		private int					nEnergyLineCount	= 0;
		/// <summary>
		/// Bold 10-point font used for the run-count labels.
		/// </summary>
		private SimpleFont			fBarFont			= new SimpleFont("Arial", 10) { Size = 10, Bold = true };
		/// <summary>
		/// Latest centred and scaled DoubleStochastics value written by the tick series and read by
		/// the primary series. It stays 0 until the tick series runs, and the primary series skips
		/// copying it while it is 0.
		/// </summary>
		private double				dDoubleStoch		= 0;
		/// <summary>
		/// CCI value at the last run-count label; the new CCI is compared with it to decide whether
		/// the run continues. A value of 0 means not yet seeded.
		/// </summary>
		private double				dLastEnergyCCINumber= 0;
		/// <summary>
		/// Suffix for the run-count text tags, so each label stays on the chart. It wraps to 0
		/// after 2000, so later labels replace the earliest ones.
		/// </summary>
		private int					nEnergyLineNumber	= 0;
		
		/// <summary>
		/// In SetDefaults this builds the plots and sets the defaults. In Configure it applies the
		/// template options and adds the tick series; the load must come before the plot widths are
		/// read from the fields.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_Direction";
				// With OnBarClose each primary call sees a finished bar, and IsFirstTickOfBar is
				// true on every call in this mode, so the first-tick checks in OnBarUpdate do not
				// filter anything out.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= false;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= false;
				DrawHorizontalGridLines						= false;
				DrawVerticalGridLines						= false;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				ArePlotsConfigurable						= false;
				AreLinesConfigurable						= false;
				IsSuspendedWhileInactive					= true;
				
				// The plot order fixes the Values indexes: EnergyLine is Values[0], HistogramLine
				// Values[1] and Momentum Values[2]. AddLine entries take no Values slot, so
				// reordering the AddPlot calls would break the three series properties.
				// pEnergyLine already holds its field default here.
				AddPlot(new Stroke(pEnergyLine, 2), PlotStyle.Line, "EnergyLine");
				
				AddPlot(new Stroke(Brushes.Purple, DashStyleHelper.Dash, 3), PlotStyle.Line, "HistogramLine");
				
				// Reference lines at 20, 0 and -20 mark the thresholds OnBarUpdate uses to choose
				// the histogram colour.
				AddLine(new Stroke(Brushes.Gold, DashStyleHelper.Dot, 1), 20, "UpperLine");
				
				AddLine(new Stroke(Brushes.Gold, DashStyleHelper.Dot, 1), 0, "MiddleLine");
				
				AddLine(new Stroke(Brushes.Gold, DashStyleHelper.Dot, 1), -20, "LowerLine");
				
				AddPlot(new Stroke(Brushes.Beige, 2), PlotStyle.Line, "Momentum");

				// Defaults for regions
				UpperZoneLevel			= 20;
				// These auto-properties have no initializers, so this is where the chop band first
				// gets its -20..20 bounds, opacities and colour.
				LowerZoneLevel			= -20;
				Opacity					= 10;
				OutsideOpacity			= 10;
				RegionBrush				= Brushes.Gold;
				
				//-------------Licensing code. Moved here from OnBarUpdate due to NT problem with the wizard/compiler

			    
				string PackageName = "GarsaLio";
				string Author = "ABC123Trader";
				string email = "register@vendor.example";
				string PackURL = "https://vendor.example";

				// Registers the package with the platform's vendor licensing call, using the four
				// values set above.
				VendorLicense(Author, PackageName, PackURL, email);
				//----------------------------------	
				
			}
			else if (State == State.Configure)
			{
				Name = "";
				// Saving runs before loading, so with both options on, the file is written from
				// the current settings and then read straight back.
				if( bSaveTemplate )
					SaveTemplateParameters();
				if( bLoadTemplate )
					readParameters();
				
				// Reset so that a reconfigured chart redraws the chop-zone regions once.
				bPaintedFirstTime = true;
				// Widths are applied after a possible template load so that sizes read from the
				// file take effect. The property setters keep both widths at 1 or more, but values
				// read from the template bypass them.
				Plots[0].Width = nEnergyLineSize;
				Plots[1].Width = nHistogramLineSize;
				// This becomes BarsInProgress 1; OnBarUpdate treats any series other than 0 as
				// this one.
				AddDataSeries(BarsPeriodType.Tick, 60); //Used so when I launch the indicator the green/red bar opens up immediately
			}
		}

		/// <summary>
		/// Runs for both series. Primary bars compute and draw everything, while the tick series
		/// only updates dDoubleStoch and Momentum.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// CurrentBars[0] is checked for both series, so the tick series also waits until the
			// chart has at least two primary bars.
			if( CurrentBars[0] < 1 )
				return;

			if(BarsInProgress == 0)
			{
				double myCCI = CCI(14)[0];

				// Seeds the last-label value on the first bar so the first comparison has a
				// reference. A CCI of exactly 0 leaves it unseeded until a later bar.
				if( dLastEnergyCCINumber == 0 )
					dLastEnergyCCINumber = myCCI;
				
				// Shifts the 0..100 stochastic down by 50 to centre it on zero. For example, 82
				// gives 32, which lands in the upper histogram band; 60 gives 10, which lands in
				// the caution band.
				double dKSISpeed = Stochastics(7,14,3)[0] - 50;
				
				if( bShowTrendBackground )
				{
					// The background turns green only when EMA 10 > 20 > 50 > 200 all stack
					// upward, and red only for the reverse stack. Any mixed order leaves this
					// bar's background unchanged.
					if( EMA(10)[0] > EMA(20)[0] && EMA(20)[0] > EMA(50)[0] && EMA(50)[0] > EMA(200)[0] )
					{
						BackBrushAll 				= Brushes.Green; 
						// The stock brush is frozen and cannot take an opacity, so a copy is made
						// and set to the chosen percentage (15 becomes 0.15). The copy is then
						// frozen so the chart can render it off the indicator's thread.
						Brush colorBrush			= BackBrushAll.Clone();
						colorBrush.Opacity			= ((double)nBackGroundOpacity) / 100;
						colorBrush.Freeze();
						BackBrushAll 				= colorBrush;
					}
					else if( EMA(10)[0] < EMA(20)[0] && EMA(20)[0] < EMA(50)[0] && EMA(50)[0] < EMA(200)[0] )
					{
						BackBrushAll 				= Brushes.Red; 
						Brush colorBrush			= BackBrushAll.Clone();
						colorBrush.Opacity			= ((double)nBackGroundOpacity) / 100;
						colorBrush.Freeze();
						BackBrushAll 				= colorBrush;
					}
				}
				
				if( bPaintedFirstTime )
				{
					if( bDisplyChopZone )
					{
						// Draws three fixed-tag regions: the adjustable chop band, plus outer
						// bands from 20 to 160 and from -160 to -20. The outer bands' edges do not
						// follow UpperZoneLevel or LowerZoneLevel.
						Draw.RegionHighlightY(this, "ChopZone", false, UpperZoneLevel, LowerZoneLevel, RegionBrush, RegionBrush, Opacity);
						Draw.RegionHighlightY(this, "UpperChopZone", false, 160, 20, Brushes.Green, Brushes.Green, OutsideOpacity);
						Draw.RegionHighlightY(this, "LowerChopZone", false, -160, -20, Brushes.Red, Brushes.Red, OutsideOpacity);
					}

					bPaintedFirstTime = false;
				}
				
				// Each branch extends the region under the current tag from this bar back
				// nHistogramCount bars, filled between HistogramLine and 0. The tag is redrawn
				// rather than a new object being added.
				if(bShowHistogram && IsFirstTickOfBar)
				{
					if(dKSISpeed > 20)
					{
						// The up and down bands wait until bar 3; the caution band below has no
						// such wait.
						if( CurrentBar > 2 )
						{
							if( nHistogramFlag != 2 )
							{
								// Wraps the tag number before taking a new one; after a wrap, new
								// tags start again at 1.
								if( nTagCount > 200 )
									nTagCount = 0;
								nHistogramCount = 1;
								nTagCount++;
								nHistogramFlag = 2;
							}
							
							// Trace: if the histogram enters the up band from caution with tag 4,
							// this bar draws Tag5 over bars 0..1, the next bar redraws Tag5 over
							// 0..2, then 0..3, and so on until the band changes.
							Draw.Region(this, "Tag" + nTagCount, 0, nHistogramCount, HistogramLine, 0, pHistogramUp, nHistograqmOpacity, 0 );
							nHistogramCount++;
						}
					}
					else if(dKSISpeed < -20)
					{
						if( CurrentBar > 2 )
						{
							if( nHistogramFlag != 3 )
							{
								if( nTagCount > 200 )
									nTagCount = 0;
								nHistogramCount = 1;
								nTagCount++;
								nHistogramFlag = 3;
							}
							
							Draw.Region(this, "Tag" + nTagCount, 0, nHistogramCount, HistogramLine, 0, pHistogramDown, nHistograqmOpacity, 0 );
							nHistogramCount++;
						}
					}
					else
					{
						// Covers values from -20 to 20 inclusive, drawn with ChopOpacity instead
						// of the histogram opacity.
						if( nHistogramFlag != 1 )
						{
							if( nTagCount > 200 )
								nTagCount = 0;
							nHistogramCount = 1;
							nTagCount++;
							nHistogramFlag = 1;
						}
						
						Draw.Region(this, "Tag" + nTagCount, 0, nHistogramCount, HistogramLine, 0, pHistogramCaution, nChopOpacity, 0 );
						nHistogramCount++;
					}
				}
				
				// The centred stochastic is always written, even when the line is hidden. Hiding
				// only paints it transparent, so the region fills and the crossover test still
				// have values.
				HistogramLine[0] =  dKSISpeed; 
				if( bShowHistogramLine )
				{
					PlotBrushes[1][0] =  pHistogramLine; 
				}
				else
				{
					PlotBrushes[1][0] =  Brushes.Transparent; 
				}
			

				// The energy line starts at bar 2, so the crossover test always finds a histogram
				// value on the previous bar.
				if( CurrentBar > 1 )
				{
					EnergyLine[0] =  myCCI;
					if( bShowEnergyLine )
					{
						if( IsFirstTickOfBar )
						{
							// Wraps the label tag counter before it is used, so tags cycle back
							// from EnergyLineCount0.
							if( nEnergyLineNumber > 2000 )
								nEnergyLineNumber = 0;
							// When the energy line is below the histogram line, labels count
							// rising CCI steps. For example, a last label at -80 and a CCI of -60
							// takes the count from 2 to 3; a fall or an equal value restarts it at
							// 1. The label sits one tick under the CCI with a -10 pixel offset.
							if( EnergyLine[0] < HistogramLine[0] )
							{
								if( dLastEnergyCCINumber < myCCI )
								{
									nEnergyLineCount++;
									Draw.Text(this, "EnergyLineCount" + nEnergyLineNumber, false, nEnergyLineCount.ToString(), 0, myCCI - (1 * TickSize), -10, Brushes.White, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);
									nEnergyLineNumber++;
									dLastEnergyCCINumber = myCCI;
								}
								else
								{
									nEnergyLineCount = 1;
									Draw.Text(this, "EnergyLineCount" + nEnergyLineNumber, false, nEnergyLineCount.ToString(), 0, myCCI - (1 * TickSize), -10, Brushes.White, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);
									nEnergyLineNumber++;
									dLastEnergyCCINumber = myCCI;
								}
							}
							// When the energy line is above, the count grows on falling CCI steps
							// and restarts at 1 on a rise or an equal value. When the two lines
							// are exactly equal, neither block draws.
							if( EnergyLine[0] > HistogramLine[0] )
							{
								if( dLastEnergyCCINumber > myCCI )
								{
									nEnergyLineCount++;
									Draw.Text(this, "EnergyLineCount" + nEnergyLineNumber, false, nEnergyLineCount.ToString(), 0, myCCI + (1 * TickSize), 10, Brushes.White, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);
									nEnergyLineNumber++;
									dLastEnergyCCINumber = myCCI;
								}
								else
								{
									nEnergyLineCount = 1;
									Draw.Text(this, "EnergyLineCount" + nEnergyLineNumber, false, nEnergyLineCount.ToString(), 0, myCCI + (1 * TickSize), 10, Brushes.White, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);
									nEnergyLineNumber++;
									dLastEnergyCCINumber = myCCI;
								}
							}
						}
						
						//Mark the bar with a vertical line when crossing to buy or sell
						if( EnergyLine[1] < HistogramLine[1] && EnergyLine[0] > HistogramLine[0]  )
						{
							if( IsFirstTickOfBar )
							{
								// Recolours only this bar's segment of the energy line.
								PlotBrushes[0][0] = pEnergyLineCrossover; 
								PlaySound(BuySoundFile);
								// Drawing is switched to the price panel just for the vertical
								// line and then back, so later drawings stay in the indicator
								// panel. The fixed "Up" tag keeps only the newest upward marker.
								DrawOnPricePanel = true;
								Draw.VerticalLine(this, "Up", Time[0], Brushes.LimeGreen , DashStyleHelper.Solid, 2);
								DrawOnPricePanel = false;
								nEnergyLineCount = 0;
							}
						}
						else if(EnergyLine[1] > HistogramLine[1] && EnergyLine[0] < HistogramLine[0])
						{
							if( IsFirstTickOfBar  )
							{
								PlotBrushes[0][0] = pEnergyLineCrossover; 
								PlaySound(SellSoundFile);
								DrawOnPricePanel = true;
								// The fixed "Down" tag likewise keeps only the newest downward
								// marker.
								Draw.VerticalLine(this, "Down", Time[0], Brushes.SteelBlue , DashStyleHelper.Solid, 2);
								DrawOnPricePanel = false;
								nEnergyLineCount = 0;
							}
						}
						else
						{
							if( IsFirstTickOfBar  )
							{
								// Bars without a cross return the segment to the normal
								// energy-line colour.
								PlotBrushes[0][0] =  pEnergyLine; 
							}
						}	
					}
					else
					{
						// The values were still written above, so EnergyLine stays readable by
						// other code while it is invisible.
						PlotBrushes[0][0] =  Brushes.Transparent; 
					}
				}
			
				// Momentum on primary bars holds the most recent tick-series value. Before the
				// tick series produces a nonzero value, these bars get no Momentum value.
				if( dDoubleStoch != 0 )
					Momentum[0] = dDoubleStoch;
				
			

			}
			else
			{
				// This runs on the 60-tick series only. It maps the 0..100 DoubleStochastics onto
				// -200..200, so 75 becomes (75 - 50) * 4 = 100, and 50 becomes 0.
				// The value is kept in a field so the primary series can copy it into Momentum on
				// its own bars.
				dDoubleStoch = (DoubleStochastics(14)[0] - 50) * 4;


				// Also writes Momentum here, so each tick-series update lands on the primary bar
				// current at that moment.
				Momentum[0] = dDoubleStoch;
			}
		}
	
		#region Properties

		/// <summary>
		/// Gives the plot series names by Values index, matching the AddPlot order. They are hidden
		/// from the property grid and from XML.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> EnergyLine { get { return Values[0]; } }
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> HistogramLine { get { return Values[1]; } }
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Momentum { get { return Values[2]; } }
		
		/// <summary>
		/// Sound file played on an upward cross. It is not a NinjaScriptProperty, so it stays out
		/// of the generated method signature, but it is written to and read from the template.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="Buy Alert sound", Order=2, GroupName="Sounds")]
		public string BuySoundFile { get; set; }

		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="Sell Alert sound", Order=3, GroupName="Sounds")]
		public string SellSoundFile { get; set; }
	
		/// <summary>
		/// Every NinjaScriptProperty becomes a parameter of the generated OBVIVAN_Direction methods
		/// at the end of the file and part of their cache match.
		/// </summary>
		[NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
        public bool ShowTrendBackground
        { 
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
        }
		private bool bShowTrendBackground = true;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 2)]
		[NinjaScriptProperty]
        public int BackGroundOpacity
        { 
			get { return nBackGroundOpacity; }
			// Clamps from below only: -5 becomes 0, while values over 100 pass through unchanged
			// into the brush opacity division.
			set { nBackGroundOpacity = Math.Max(0, value); }
        }
		private int nBackGroundOpacity = 15;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Histogram", GroupName = "Histogram Colors", Order = 4)]
		[NinjaScriptProperty]
        public bool ShowHistogram
        { 
			get { return bShowHistogram; }
			set { bShowHistogram = value; }
        }
		private bool bShowHistogram = true;
		
		[XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Histogram Up", GroupName = "Histogram Colors", Order = 5)]
		[NinjaScriptProperty]
		public Brush HistogramUper
		{
			// Brushes marked XmlIgnore are persisted through the string property beside them,
			// which uses the platform's brush serializer in both directions.
			get { return pHistogramUp; }
			set { pHistogramUp = value; }
		}
		[Browsable(false)]
		public string HistogramUpSerialize
		{
			get { return Serialize.BrushToString(pHistogramUp); }
			set { pHistogramUp = Serialize.StringToBrush(value); }
		}
		private Brush pHistogramUp	= Brushes.Green;
		
		[XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Histogram Down", GroupName = "Histogram Colors", Order = 6)]
		[NinjaScriptProperty]
		public Brush HistogramDowner
		{
			get { return pHistogramDown; }
			set { pHistogramDown = value; }
		}
		[Browsable(false)]
		public string HistogramDownSerialize
		{
			get { return Serialize.BrushToString(pHistogramDown); }
			set { pHistogramDown = Serialize.StringToBrush(value); }
		}
		private Brush pHistogramDown	= Brushes.Red;
		
		[XmlIgnore]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Histogram Caution", GroupName = "Histogram Colors", Order = 7)]
		[NinjaScriptProperty]
		public Brush HistogramCaution
		{
			get { return pHistogramCaution; }
			set { pHistogramCaution = value; }
		}
		[Browsable(false)]
		public string HistogramCautionSerialize
		{
			get { return Serialize.BrushToString(pHistogramCaution); }
			set { pHistogramCaution = Serialize.StringToBrush(value); }
		}
		private Brush pHistogramCaution= Brushes.Thistle;
		
		
		[Display(ResourceType = typeof(Custom.Resource), Name = " Histogram Opacity (0-100)", GroupName = "Histogram Colors", Order = 8)]
		[NinjaScriptProperty]
        public int HistograqmOpacity
        { 
			get { return nHistograqmOpacity; }
			// Same lower-only clamp as the background opacity. The value is passed straight to
			// Draw.Region for the up and down bands.
			set { nHistograqmOpacity = Math.Max(0, value); }
        }
		private int nHistograqmOpacity = 50;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = " Chop Opacity (0-100)", GroupName = "Histogram Colors", Order = 9)]
		[NinjaScriptProperty]
        public int ChopOpacity
        { 
			get { return nChopOpacity; }
			// Lower-only clamp; the value is used for the caution band regions.
			set { nChopOpacity = Math.Max(0, value); }
        }
		private int nChopOpacity = 100;
		
		[NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Histogram Line", GroupName = "Histogram Colors", Order = 1)]
        public bool ShowHistogramLine
        { 
			get { return bShowHistogramLine; }
			set { bShowHistogramLine = value; }
        }
		private bool bShowHistogramLine = true;
		
		
		[NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Histogram Line Size", GroupName = "Histogram Colors", Order = 3)]
        public int HistogramLineSize
        { 
			get { return nHistogramLineSize; }
			// Minimum of 1 because Configure uses it as the plot width.
			set { nHistogramLineSize = Math.Max(1, value); }
        }
		private int nHistogramLineSize	= 2;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Histogram Line", GroupName = "Histogram Colors", Order = 2)]
		public Brush HistogramLiner
		{
			get { return pHistogramLine; }
			set { pHistogramLine = value; }
		}
		[Browsable(false)]
		public string HistogramLineSerialize
		{
			get { return Serialize.BrushToString(pHistogramLine); }
			set { pHistogramLine = Serialize.StringToBrush(value); }
		}
		private Brush pHistogramLine 	= Brushes.Purple;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Energy Line", GroupName = "Energy Line Colors", Order = 1)]
		[NinjaScriptProperty]
        public bool ShowEnergyLine
        { 
			get { return bShowEnergyLine; }
			set { bShowEnergyLine = value; }
        }
		private bool bShowEnergyLine = true;
		
		[NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Energy Line Size", GroupName = "Energy Line Colors", Order = 4)]
        public int EnergyLineSize
        { 
			get { return nEnergyLineSize; }
			// Minimum of 1 because Configure uses it as the energy plot width.
			set { nEnergyLineSize = Math.Max(1, value); }
        }
		private int nEnergyLineSize		= 2;

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Energy Line", GroupName = "Energy Line Colors", Order = 2)]
		public Brush EnergyLiner
		{
			get { return pEnergyLine; }
			set { pEnergyLine = value; }
		}
		[Browsable(false)]
		public string pEnergyLineSerialize
		{
			get { return Serialize.BrushToString(pEnergyLine); }
			set { pEnergyLine = Serialize.StringToBrush(value); }
		}
		private Brush pEnergyLine	= Brushes.SteelBlue;
		
		[NinjaScriptProperty]
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Energy Line Crossover", GroupName = "Energy Line Colors", Order = 3)]
		public Brush EnergyLineCrossover
		{
			get { return pEnergyLineCrossover; }
			set { pEnergyLineCrossover = value; }
		}
		[Browsable(false)]
		public string EnergyLineCrossoverSerialize
		{
			get { return Serialize.BrushToString(pEnergyLineCrossover); }
			set { pEnergyLineCrossover = Serialize.StringToBrush(value); }
		}
		private Brush pEnergyLineCrossover	= Brushes.AntiqueWhite;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Chop Zone", GroupName = "Chop Zone", Order = 1)]
		[NinjaScriptProperty]
        public bool DisplyChopZone
        { 
			get { return bDisplyChopZone; }
			set { bDisplyChopZone = value; }
        }
		private bool bDisplyChopZone = true;
		
		#region Chop Zone 

		/// <summary>
		/// The Range attribute keeps grid input at 20 or higher. The outer green band still starts
		/// at a fixed 20, so raising this level overlaps the two regions.
		/// </summary>
		[Display(Name="Upper Zone Level", Description = "Upper Level for the Chop Zone", GroupName = "Chop Zone", Order = 2)]
		[NinjaScriptProperty]
		[Range(20, double.MaxValue)]
		public double UpperZoneLevel { get; set; }

		/// <summary>
		/// Grid input is limited to -20 or higher, so the lower chop edge can only move up from the
		/// default.
		/// </summary>
		[Display(Name="Lower Zone Level", Description = "Lower Level for the Chop Zone", GroupName = "Chop Zone", Order = 3)]
		[Range(-20, double.MaxValue)]
		[NinjaScriptProperty]
		public double LowerZoneLevel { get; set; }

		[XmlIgnore]
		[Display(Name="Region color", Description = "Color for the chop region", GroupName = "Chop Zone", Order = 4)]
		public Brush RegionBrush { get; set; }

		/// <summary>
		/// String form of RegionBrush, used when the settings are saved, since the brush itself is
		/// XmlIgnore.
		/// </summary>
		[Browsable(false)]
		public string RegionBrushSerializable
		{
			get { return Serialize.BrushToString(RegionBrush); }
			set { RegionBrush = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Opacity passed to the chop band's RegionHighlightY call; the outer bands use
		/// OutsideOpacity.
		/// </summary>
		[Display(Name="Chop Zone Opaciy (0-100%)", Description = "Opacity for the chop region", GroupName = "Chop Zone", Order = 5)]
		[Range(0, 100)]
		[NinjaScriptProperty]
		public int Opacity { get; set;}
		
		[Display(Name="Region area opacity (0-100%)", Description = "Opacity for the outside chop region", GroupName = "Chop Zone", Order = 6)]
		[NinjaScriptProperty]
		[Range(0, 100)]
		public int OutsideOpacity { get; set;}
		
		#endregion
	
		/// <summary>
		/// Checked only in Configure. It has no NinjaScriptProperty, so it is not part of the
		/// generated method parameters.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        { 
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
        }
		private bool bSaveTemplate = false;
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        { 
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
        }
		private bool bLoadTemplate = false;
		
		/// <summary>
		/// Names the template file as "&lt;ReportName&gt; OBVIVAN_Direction.csv"; the default gives
		/// "Direction Parameters OBVIVAN_Direction.csv". It is hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
		public	string	ReportName
		{ 
			get { return sReportName; }
			set { sReportName = value; }
		}
		
		private string		sReportName		= "Direction Parameters";		
#endregion
			
		/// <summary>
		/// This writes one line of 23 comma-separated fields to "&lt;ReportName&gt;
		/// OBVIVAN_Direction.csv" in Documents\ABC123IndicatorTemplates, replacing any earlier
		/// file. The directory is created if it is missing.
		/// </summary>
		public void	SaveTemplateParameters()
		{
			// The folder sits under the expanded user profile and is created when missing, so the
			// writer below can open its file.
			string ssDodViewPath		= Path.Combine( Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			if( !Directory.Exists( ssDodViewPath ) )	// Not here so create
				Directory.CreateDirectory( ssDodViewPath );		// base directory

			string sLine		= "";
			// Create a file to write to.
			using (StreamWriter sw = new StreamWriter( Path.Combine( Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Direction.csv")))	// Most generic
			{
				// This field order defines the 23-column layout readParameters expects. Brushes
				// are written as their ToString text, for example "#FF4682B4" for SteelBlue. Zone
				// levels use the invariant culture, so 20.5 reads back the same under any locale,
				// and a null sound path becomes an empty column.
				sLine		= BuySoundFile+ "," + SellSoundFile + ","+ bShowTrendBackground + "," + nBackGroundOpacity+ "," + bShowHistogram + "," +  pHistogramUp + "," + pHistogramDown + "," + pHistogramCaution+ "," + nHistograqmOpacity + "," + nChopOpacity + "," + bShowHistogramLine + "," + nHistogramLineSize + "," + pHistogramLine + "," + bShowEnergyLine + "," + nEnergyLineSize + "," + pEnergyLine + "," + pEnergyLineCrossover+ "," +bDisplyChopZone + "," + UpperZoneLevel.ToString(CultureInfo.InvariantCulture)+ "," + LowerZoneLevel.ToString(CultureInfo.InvariantCulture)+ "," + RegionBrush+ "," + Opacity+ "," + OutsideOpacity;

				// Writes a single line, replacing any earlier contents of the file.
				sw.WriteLine(	sLine	);
			}
			return;
		}
		/// <summary>
		/// Returns false and changes nothing when no template file exists. Otherwise it reads only
		/// the first line and assigns its columns straight to the backing fields, bypassing the
		/// setters' clamps. The parse calls throw on malformed text, and a line with fewer than 23
		/// columns throws on indexing.
		/// </summary>
		public	bool readParameters()
		{
			string[] values;
			char[] delimiters 	= { ',' };
			string ssDodViewPath		= Path.Combine( Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Direction.csv");
            
			// if templates exists, open up files and read it
			if( File.Exists( ssDodViewPath ) )
			{
				StreamReader sr = new StreamReader( Path.Combine( Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Direction.csv"));	// Machine independent
				string sLine = sr.ReadLine();
			    // StringSplitOptions.None keeps empty columns, so an empty sound path stays in its
			    // position and the later columns keep their indexes.
			    values 							= sLine.Split(delimiters, StringSplitOptions.None);
				BuySoundFile					= values[0];
				SellSoundFile					= values[1];
				bShowTrendBackground			= bool.Parse( values[2] );
				nBackGroundOpacity				= int.Parse( values[3] );
				bShowHistogram					= bool.Parse( values[4] );
				// Colour columns go through FindColor, so any colour missing from its table comes
				// back as Green.
				pHistogramUp					= FindColor( values[5] );
				pHistogramDown					= FindColor( values[6] );
				pHistogramCaution				= FindColor( values[7] );
				nHistograqmOpacity				= int.Parse( values[8] );
				nChopOpacity					= int.Parse( values[9] );
				bShowHistogramLine				= bool.Parse( values[10] );
				nHistogramLineSize				= int.Parse( values[11] );
				pHistogramLine					= FindColor( values[12] );
				bShowEnergyLine					= bool.Parse( values[13] );
				nEnergyLineSize					= int.Parse( values[14] );
				pEnergyLine						= FindColor( values[15] );
				pEnergyLineCrossover			= FindColor( values[16] );
				bDisplyChopZone					= bool.Parse( values[17] );
				// Parsed with the same invariant culture used when saving, so the decimal
				// separator matches.
				UpperZoneLevel					= double.Parse( values[18], CultureInfo.InvariantCulture );
				LowerZoneLevel					= double.Parse( values[19], CultureInfo.InvariantCulture );
				RegionBrush						= FindColor( values[20] );
				Opacity							= int.Parse( values[21] );
				OutsideOpacity					= int.Parse( values[22] );
				

				sr.Close();
				return true;
			}
			return false;
		}

		
		#region colors
		/// <summary>
		/// Maps a saved dash-style name to the enum by exact match; any unmatched name gives Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper enumValue = DashStyleHelper.Solid;
			if( sEnumType == "Solid" )
				enumValue = DashStyleHelper.Solid;
			if( sEnumType == "Dash" )
				enumValue = DashStyleHelper.Dash;
			if( sEnumType == "DashDotDot" )
				enumValue = DashStyleHelper.DashDotDot;
			if( sEnumType == "Dot" )
				enumValue = DashStyleHelper.Dot;
			if( sEnumType == "DashDot" )
				enumValue = DashStyleHelper.DashDot;
			
			return enumValue;
		}
		
		/// <summary>
		/// Maps a saved plot-style name to the enum by exact match; any unmatched name gives Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle enumValue = PlotStyle.Line;
			if( sEnumType == "Line" )
				enumValue = PlotStyle.Line;
			if( sEnumType == "Bar" )
				enumValue = PlotStyle.Bar;
			if( sEnumType == "Block" )
				enumValue = PlotStyle.Block;
			if( sEnumType == "Cross" )
				enumValue = PlotStyle.Cross;
			if( sEnumType == "Dot" )
				enumValue = PlotStyle.Dot;
			if( sEnumType == "Hash" )
				enumValue = PlotStyle.Hash;
			if( sEnumType == "HLine" )
				enumValue = PlotStyle.HLine;
			if( sEnumType == "Square" )
				enumValue = PlotStyle.Square;
			if( sEnumType == "TriangleDown" )
				enumValue = PlotStyle.TriangleDown;
			if( sEnumType == "TriangleLeft" )
				enumValue = PlotStyle.TriangleLeft;
			if( sEnumType == "TriangleRight" )
				enumValue = PlotStyle.TriangleRight;
			if( sEnumType == "TriangleUp" )
				enumValue = PlotStyle.TriangleUp;
			
			return enumValue;
		}
		
		/// <summary>
		/// Turns the ARGB text printed by a named solid brush back into that predefined brush,
		/// using a case-sensitive exact match. For example, the SteelBlue default saves as
		/// "#FF4682B4" and reloads as Brushes.SteelBlue.
		/// </summary>
		public Brush FindColor(string sColor )
		{
			if( sColor == "#FF000000" )
				return Brushes.Black;
			if( sColor == "#FFCD853F" )
				return Brushes.Peru;
			if( sColor == "#FFDC143C" )
				return Brushes.Crimson;
			if( sColor == "#FF0000FF" )
				return Brushes.Blue;
			if( sColor == "#FF4682B4" )
				return Brushes.SteelBlue;
			if( sColor == "#FFF5F5F5" )
				return Brushes.WhiteSmoke;
			if( sColor == "#FFFF0000" )
				return Brushes.Red;
			if( sColor == "#FF00FF00" )
				return Brushes.Lime;
			if( sColor == "#FFFF00FF" )
				return Brushes.Magenta;
			if( sColor == "#FFFFFFFF" )
				return Brushes.White;

			if( sColor == "#FFF0F8FF" )
				return Brushes.AliceBlue;
			if( sColor == "#FFFAEBD7" )
				return Brushes.AntiqueWhite;
			if( sColor == "#FF00FFFF" )
				return Brushes.Cyan;
			if( sColor == "#FF7FFFD4" )
				return Brushes.Aquamarine;
			if( sColor == "#FFF0FFFF" )
				return Brushes.Azure;
			if( sColor == "#FFF5F5DC" )
				return Brushes.Beige;
			if( sColor == "#FFFFE4C4" )
				return Brushes.Bisque;
			if( sColor == "#FFFFEBCD" )
				return Brushes.BlanchedAlmond;
			if( sColor == "#FF8A2BE2" )
				return Brushes.BlueViolet;
			if( sColor == "#FFA52A2A" )
				return Brushes.Brown;
			if( sColor == "#FFDEB887" )
				return Brushes.BurlyWood;
			if( sColor == "#FF5F9EA0" )
				return Brushes.CadetBlue;
			if( sColor == "#FF7FFF00" )
				return Brushes.Chartreuse;
			if( sColor == "#FFD2691E" )
				return Brushes.Chocolate;
			if( sColor == "#FFFF7F50" )
				return Brushes.Coral;
			if( sColor == "#FF6495ED" )
				return Brushes.CornflowerBlue;
			if( sColor == "#FFFFF8DC" )
				return Brushes.Cornsilk;
			if( sColor == "#FF00008B" )
				return Brushes.DarkBlue;
			if( sColor == "#FF008B8B" )
				return Brushes.DarkCyan;
			if( sColor == "#FFB8860B" )
				return Brushes.DarkGoldenrod;
			if( sColor == "#FFA9A9A9" )
				return Brushes.DarkGray;
			if( sColor == "#FF006400" )
				return Brushes.DarkGreen;
			if( sColor == "#FFBDB76B" )
				return Brushes.DarkKhaki;
			if( sColor == "#FF8B008B" )
				return Brushes.DarkMagenta;
			if( sColor == "#FF556B2F" )
				return Brushes.DarkOliveGreen;
			if( sColor == "#FFFF8C00" )
				return Brushes.DarkOrange;
			if( sColor == "#FF9932CC" )
				return Brushes.DarkOrchid;
			if( sColor == "#FF8B0000" )
				return Brushes.DarkRed;
			if( sColor == "#FFE9967A" )
				return Brushes.DarkSalmon;
			if( sColor == "#FF8FBC8F" )
				return Brushes.DarkSeaGreen;
			if( sColor == "#FF483D8B" )
				return Brushes.DarkSlateBlue;
			if( sColor == "#FF2F4F4F" )
				return Brushes.DarkSlateGray;
			if( sColor == "#FF00CED1" )
				return Brushes.DarkTurquoise;
			if( sColor == "#FF9400D3" )
				return Brushes.DarkViolet;
			if( sColor == "#FFFF1493" )
				return Brushes.DeepPink;
			if( sColor == "#FF00BFFF" )
				return Brushes.DeepSkyBlue;
			if( sColor == "#FF696969" )
				return Brushes.DimGray;
			if( sColor == "#FF1E90FF" )
				return Brushes.DodgerBlue;
			if( sColor == "#FFB22222" )
				return Brushes.Firebrick;
			if( sColor == "#FFFFFAF0" )
				return Brushes.FloralWhite;
			if( sColor == "#FF228B22" )
				return Brushes.ForestGreen;
			if( sColor == "#FFDCDCDC" )
				return Brushes.Gainsboro;
			if( sColor == "#FFF8F8FF" )
				return Brushes.GhostWhite;
			if( sColor == "#FFFFD700" )
				return Brushes.Gold;
			if( sColor == "#FFDAA520" )
				return Brushes.Goldenrod;
			if( sColor == "#FF808080" )
				return Brushes.Gray;
			if( sColor == "#FF008000" )
				return Brushes.Green;
			if( sColor == "#FFADFF2F" )
				return Brushes.GreenYellow;
			if( sColor == "#FFF0FFF0" )
				return Brushes.Honeydew;
			if( sColor == "#FFFF69B4" )
				return Brushes.HotPink;
			if( sColor == "#FFCD5C5C" )
				return Brushes.IndianRed;
			if( sColor == "#FF4B0082" )
				return Brushes.Indigo;
			if( sColor == "#FFFFFFF0" )
				return Brushes.Ivory;
			if( sColor == "#FFF0E68C" )
				return Brushes.Khaki;
			if( sColor == "#FFE6E6FA" )
				return Brushes.Lavender;
			if( sColor == "#FFFFF0F5" )
				return Brushes.LavenderBlush;
			if( sColor == "#FF7CFC00" )
				return Brushes.LawnGreen;
			if( sColor == "#FFFFFACD" )
				return Brushes.LemonChiffon;
			if( sColor == "#FFADD8E6" )
				return Brushes.LightBlue;
			if( sColor == "#FFF08080" )
				return Brushes.LightCoral;
			if( sColor == "#FFE0FFFF" )
				return Brushes.LightCyan;
			if( sColor == "#FFFAFAD2" )
				return Brushes.LightGoldenrodYellow;
			if( sColor == "#FFD3D3D3" )
				return Brushes.LightGray;
			if( sColor == "#FF90EE90" )
				return Brushes.LightGreen;
			if( sColor == "#FFFFB6C1" )
				return Brushes.LightPink;
			if( sColor == "#FFFFA07A" )
				return Brushes.LightSalmon;
			if( sColor == "#FF20B2AA" )
				return Brushes.LightSeaGreen;
			if( sColor == "#FF87CEFA" )
				return Brushes.LightSkyBlue;
			if( sColor == "#FF778899" )
				return Brushes.LightSlateGray;
			if( sColor == "#FFB0C4DE" )
				return Brushes.LightSteelBlue;
			if( sColor == "#FFFFFFE0" )
				return Brushes.LightYellow;
			if( sColor == "#FF32CD32" )
				return Brushes.LimeGreen;
			if( sColor == "#FFFAF0E6" )
				return Brushes.Linen;
			if( sColor == "#FF800000" )
				return Brushes.Maroon;
			if( sColor == "#FF66CDAA" )
				return Brushes.MediumAquamarine;
			if( sColor == "#FF0000CD" )
				return Brushes.MediumBlue;
			if( sColor == "#FFBA55D3" )
				return Brushes.MediumOrchid;
			if( sColor == "#FF9370DB" )
				return Brushes.MediumPurple;
			if( sColor == "#FF3CB371" )
				return Brushes.MediumSeaGreen;
			if( sColor == "#FF7B68EE" )
				return Brushes.MediumSlateBlue;
			if( sColor == "#FF00FA9A" )
				return Brushes.MediumSpringGreen;
			if( sColor == "#FF48D1CC" )
				return Brushes.MediumTurquoise;
			if( sColor == "#FFC71585" )
				return Brushes.MediumVioletRed;
			if( sColor == "#FF191970" )
				return Brushes.MidnightBlue;
			if( sColor == "#FFF5FFFA" )
				return Brushes.MintCream;
			if( sColor == "#FFFFE4E1" )
				return Brushes.MistyRose;
			if( sColor == "#FFFFE4B5" )
				return Brushes.Moccasin;
			if( sColor == "#FFFFDEAD" )
				return Brushes.NavajoWhite;
			if( sColor == "#FF000080" )
				return Brushes.Navy;
			if( sColor == "#FFFDF5E6" )
				return Brushes.OldLace;
			if( sColor == "#FF808000" )
				return Brushes.Olive;
			if( sColor == "#FF6B8E23" )
				return Brushes.OliveDrab;
			if( sColor == "#FFFFA500" )
				return Brushes.Orange;
			if( sColor == "#FFFF4500" )
				return Brushes.OrangeRed;
			if( sColor == "#FFDA70D6" )
				return Brushes.Orchid;
			if( sColor == "#FFEEE8AA" )
				return Brushes.PaleGoldenrod;
			if( sColor == "#FF98FB98" )
				return Brushes.PaleGreen;
			if( sColor == "#FFAFEEEE" )
				return Brushes.PaleTurquoise;
			if( sColor == "#FFDB7093" )
				return Brushes.PaleVioletRed;
			if( sColor == "#FFFFEFD5" )
				return Brushes.PapayaWhip;
			if( sColor == "#FFFFDAB9" )
				return Brushes.PeachPuff;
			if( sColor == "#FFFFC0CB" )
				return Brushes.Pink;
			if( sColor == "#FFDDA0DD" )
				return Brushes.Plum;
			if( sColor == "#FFB0E0E6" )
				return Brushes.PowderBlue;
			if( sColor == "#FF800080" )
				return Brushes.Purple;
			if( sColor == "#FFBC8F8F" )
				return Brushes.RosyBrown;
			if( sColor == "#FF4169E1" )
				return Brushes.RoyalBlue;
			if( sColor == "#FF8B4513" )
				return Brushes.SaddleBrown;
			if( sColor == "#FFFA8072" )
				return Brushes.Salmon;
			if( sColor == "#FFF4A460" )
				return Brushes.SandyBrown;
			if( sColor == "#FF2E8B57" )
				return Brushes.SeaGreen;
			if( sColor == "#FFFFF5EE" )
				return Brushes.SeaShell;
			if( sColor == "#FFA0522D" )
				return Brushes.Sienna;
			if( sColor == "#FFC0C0C0" )
				return Brushes.Silver;
			if( sColor == "#FF87CEEB" )
				return Brushes.SkyBlue;
			if( sColor == "#FF6A5ACD" )
				return Brushes.SlateBlue;
			if( sColor == "#FF708090" )
				return Brushes.SlateGray;
			if( sColor == "#FFFFFAFA" )
				return Brushes.Snow;
			if( sColor == "#FF00FF7F" )
				return Brushes.SpringGreen;
			if( sColor == "#FFD2B48C" )
				return Brushes.Tan;
			if( sColor == "#FF008080" )
				return Brushes.Teal;
			if( sColor == "#FFD8BFD8" )
				return Brushes.Thistle;
			if( sColor == "#FFFF6347" )
				return Brushes.Tomato;
			// The only entry with a zero alpha prefix, so a transparent brush survives a save and
			// load.
			if( sColor == "#00FFFFFF" )
				return Brushes.Transparent;
			if( sColor == "#FF40E0D0" )
				return Brushes.Turquoise;
			if( sColor == "#FFEE82EE" )
				return Brushes.Violet;
			if( sColor == "#FFF5DEB3" )
				return Brushes.Wheat;
			if( sColor == "#FFFFFF00" )
				return Brushes.Yellow;
			if( sColor == "#FF9ACD32" )
				return Brushes.YellowGreen;


			

			// Any string not in the table, including custom colours and lower-case text, falls
			// through to Green.
			return Brushes.Green;
			

			
			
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
		/// Holds instances created through the generated methods; one is reused when every
		/// NinjaScriptProperty value and the input match.
		/// </summary>
		private OBVIVAN_Direction[] cacheOBVIVAN_Direction;
		/// <summary>
		/// Convenience overload that uses the caller's current Input as the data series.
		/// </summary>
		public OBVIVAN_Direction OBVIVAN_Direction(bool showTrendBackground, int backGroundOpacity, bool showHistogram, System.Windows.Media.Brush histogramUper, System.Windows.Media.Brush histogramDowner, System.Windows.Media.Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, System.Windows.Media.Brush histogramLiner, bool showEnergyLine, int energyLineSize, System.Windows.Media.Brush energyLiner, System.Windows.Media.Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			return OBVIVAN_Direction(Input, showTrendBackground, backGroundOpacity, showHistogram, histogramUper, histogramDowner, histogramCaution, histograqmOpacity, chopOpacity, showHistogramLine, histogramLineSize, histogramLiner, showEnergyLine, energyLineSize, energyLiner, energyLineCrossover, displyChopZone, upperZoneLevel, lowerZoneLevel, opacity, outsideOpacity);
		}

		public OBVIVAN_Direction OBVIVAN_Direction(ISeries<double> input, bool showTrendBackground, int backGroundOpacity, bool showHistogram, System.Windows.Media.Brush histogramUper, System.Windows.Media.Brush histogramDowner, System.Windows.Media.Brush histogramCaution, int histograqmOpacity, int chopOpacity, bool showHistogramLine, int histogramLineSize, System.Windows.Media.Brush histogramLiner, bool showEnergyLine, int energyLineSize, System.Windows.Media.Brush energyLiner, System.Windows.Media.Brush energyLineCrossover, bool displyChopZone, double upperZoneLevel, double lowerZoneLevel, int opacity, int outsideOpacity)
		{
			// Checks every parameter against each cached instance. The brush parameters are
			// compared with ==, which for Brush objects compares references, so an equal colour in
			// a different brush object does not match.
			if (cacheOBVIVAN_Direction != null)
				for (int idx = 0; idx < cacheOBVIVAN_Direction.Length; idx++)
					if (cacheOBVIVAN_Direction[idx] != null && cacheOBVIVAN_Direction[idx].ShowTrendBackground == showTrendBackground && cacheOBVIVAN_Direction[idx].BackGroundOpacity == backGroundOpacity && cacheOBVIVAN_Direction[idx].ShowHistogram == showHistogram && cacheOBVIVAN_Direction[idx].HistogramUper == histogramUper && cacheOBVIVAN_Direction[idx].HistogramDowner == histogramDowner && cacheOBVIVAN_Direction[idx].HistogramCaution == histogramCaution && cacheOBVIVAN_Direction[idx].HistograqmOpacity == histograqmOpacity && cacheOBVIVAN_Direction[idx].ChopOpacity == chopOpacity && cacheOBVIVAN_Direction[idx].ShowHistogramLine == showHistogramLine && cacheOBVIVAN_Direction[idx].HistogramLineSize == histogramLineSize && cacheOBVIVAN_Direction[idx].HistogramLiner == histogramLiner && cacheOBVIVAN_Direction[idx].ShowEnergyLine == showEnergyLine && cacheOBVIVAN_Direction[idx].EnergyLineSize == energyLineSize && cacheOBVIVAN_Direction[idx].EnergyLiner == energyLiner && cacheOBVIVAN_Direction[idx].EnergyLineCrossover == energyLineCrossover && cacheOBVIVAN_Direction[idx].DisplyChopZone == displyChopZone && cacheOBVIVAN_Direction[idx].UpperZoneLevel == upperZoneLevel && cacheOBVIVAN_Direction[idx].LowerZoneLevel == lowerZoneLevel && cacheOBVIVAN_Direction[idx].Opacity == opacity && cacheOBVIVAN_Direction[idx].OutsideOpacity == outsideOpacity && cacheOBVIVAN_Direction[idx].EqualsInput(input))
						return cacheOBVIVAN_Direction[idx];
			// When nothing matches, a new instance with these values is handed to CacheIndicator,
			// which receives the cache array by ref.
			return CacheIndicator<OBVIVAN_Direction>(new OBVIVAN_Direction(){ ShowTrendBackground = showTrendBackground, BackGroundOpacity = backGroundOpacity, ShowHistogram = showHistogram, HistogramUper = histogramUper, HistogramDowner = histogramDowner, HistogramCaution = histogramCaution, HistograqmOpacity = histograqmOpacity, ChopOpacity = chopOpacity, ShowHistogramLine = showHistogramLine, HistogramLineSize = histogramLineSize, HistogramLiner = histogramLiner, ShowEnergyLine = showEnergyLine, EnergyLineSize = energyLineSize, EnergyLiner = energyLiner, EnergyLineCrossover = energyLineCrossover, DisplyChopZone = displyChopZone, UpperZoneLevel = upperZoneLevel, LowerZoneLevel = lowerZoneLevel, Opacity = opacity, OutsideOpacity = outsideOpacity }, input, ref cacheOBVIVAN_Direction);
		}
	}
}

#endregion
