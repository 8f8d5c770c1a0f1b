/*
 * Measures, in ticks, how far each bar sits above or below a baseline and decorates the chart from
 * that distance. The baseline is either a session VWAP or an EMA or SMA of a configurable period.
 * OnBarUpdate computes the baseline, writes the Range and RangeLine plots and records every bar in
 * Rangelist. It also colors the background from the bar's position against 200, 800 and 1600
 * period EMAs, and draws crossover lines, running extreme lines and transition highlights. Once,
 * at the bar before the last, a projection pass copies each bar's Range forward by
 * nProjectionInDays into the Range1 plot, draws the part that falls within the next day as line
 * objects, and labels the times of large peaks. A toolbar button flips the projection's sign: its
 * click handler only sets flags, and OnRender picks them up to negate Range1, clear drawings and
 * rerun DrawProjection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Gives the Template property group an order of -1, so it sorts ahead of groups with higher
	/// order values in the property grid.
	/// </summary>
	[CategoryOrder("Template", -1)]
	public class OBVIVAN_MarketScanner : Indicator
	{
		#region Enumerations
		/// <summary>
		/// Selects how dEMA200 is built on each bar in OnBarUpdate. The names are also the exact
		/// strings that the template file stores and GetEnumType reads back.
		/// </summary>
		public enum eEnumMarketScannerType
		{
			/// <summary>
			/// Session VWAP, rebuilt from running sums of volume and volume times typical price
			/// that restart each session.
			/// </summary>
			VWAP,	
			/// <summary>
			/// Exponential average of the input over nMarketPeriod bars.
			/// </summary>
			EMA,	
			/// <summary>
			/// Simple average of the input over nMarketPeriod bars.
			/// </summary>
			SMA
		}
		#endregion
		#region Initialize Variables
			/// <summary>
			/// Font for the peak-time labels. Configure replaces it with one sized by
			/// nTimeFontSize, so this first value only lasts until then.
			/// </summary>
			private SimpleFont 			fBarFont					= new SimpleFont("Arial",10) { Size = 10, Bold = true};
		#endregion
		
		#region Custom Variables 	
		/// <summary>
		/// Tag counter for projection line objects. OnBarUpdate raises it once per bar and the
		/// projection pass once per line, so it only grows and never repeats a value within a run.
		/// </summary>
		private int				nCount						= 0;
		/// <summary>
		/// Gives each vertical crossover line its own tag number.
		/// </summary>
		private int				nCrossoverCount				= 0;
		/// <summary>
		/// Baseline for the current bar, chosen by eMarketType: session VWAP, or the SMA or EMA of
		/// nMarketPeriod. It is not a fixed 200-period EMA.
		/// </summary>
		public	double			dEMA200;
		/// <summary>
		/// Side of zero that Range was on at the previous bar. bMarketActivated stays false until
		/// the first bar is classified, so that bar records its side without drawing a crossover
		/// line. bAboveZero and bBelowZero both start true, so the first bar on either side resets
		/// the opposite extreme.
		/// </summary>
		private	bool 			bAboveMarket,
								bBelowMarket,
								bMarketActivated,
								bAboveZero							= true,
								bBelowZero							= true;
		/// <summary>
		/// Index into the ring of crossover horizontal-line tags. It wraps back to 0 once it passes
		/// nNumberOfLines - 1.
		/// </summary>
		private int    			nLineCount;
		private Series<double>  dFuturePrice;
		/// <summary>
		/// Running session sums of volume and of volume times typical price. Their ratio is the
		/// VWAP baseline.
		/// </summary>
		private	double			iCumVolume,
								iCumTypicalVolume;
		private int				nScenario;
		/// <summary>
		/// dBearLineValue and dBullLineValue hold the most negative and most positive Range since
		/// Range last changed side. Each is reset to 0 when Range moves to the other side.
		/// </summary>
		private double			dBearLineValue,
								dBullLineValue,
								dLastBullLineValue,
								dLastBearLineValue;
		/// <summary>
		/// bDataLoaded lets the projection pass run once and is cleared to allow a rerun.
		/// bIsInverted and bIsNotInverted are requests from the click handler, which OnRender
		/// consumes and clears.
		/// </summary>
		private bool			bDataLoaded,
								bIsInverted,
								bIsNotInverted;
		/// <summary>
		/// Holds one entry per processed bar from bar 1 on, appended in bar order and never
		/// trimmed. The projection pass walks it to find peak and trough times.
		/// </summary>
		private	List<RangeArrayInformation> Rangelist = new List<RangeArrayInformation>();
		private	List<RangeArrayInformation> ZigZaglist = new List<RangeArrayInformation>();
		/// <summary>
		/// Receives each bar's Range as it is computed.
		/// </summary>
		private	List<RangeBarsInformation> RangeBarsInfo = new List<RangeBarsInformation>();
		/// <summary>
		/// Set when State.Historical begins, to the chart panel scale whose justification matches
		/// the indicator's.
		/// </summary>
		private	ChartScale					chartScale;
		/// <summary>
		/// True while a run of transition bars is being highlighted on the price chart. Leaving the
		/// band then moves the highlight to a new tag.
		/// </summary>
		private	bool						bTrendReversed;
		/// <summary>
		/// Number appended to the highlight tags. All bars of one transition run share it, so they
		/// redraw a single region.
		/// </summary>
		private	int							nReverseTrendCount				= 0;
		/// <summary>
		/// How many bars back the current highlight reaches. It grows by one for each bar in the
		/// run.
		/// </summary>
		private	int							nReverseTrendNumber				= 1;
		/// <summary>
		/// Working state for the peak-time scan: the side of the current entry, the price and time
		/// of the running extreme, its tick range, and how many straddling entries have passed
		/// since the extreme was last updated.
		/// </summary>
		private	bool						bAboveEma;
		private	double						dLastRangePrice;
		private	DateTime					tPeakTime;
		private	int							nTickRange;
		private	int							nTimeCount;
		/// <summary>
		/// Suffix for the PeakTime, Timeline and TimeLineChart tags. It rises once per drawn label
		/// and is never reset.
		/// </summary>
		private	int							nTimeText;		
		/// <summary>
		/// Last projection line drawn, held so its ZOrder can be lowered right after creation.
		/// </summary>
		private NinjaTrader.NinjaScript.DrawingTools.Line					LN;
		#endregion
		
		#region Plot Setting
		/// <summary>
		/// Steps through the indicator lifecycle. It sets defaults and plots, applies template and
		/// style settings in Configure, creates the extra series once data is loaded, finds the
		/// chart scale and adds the toolbar button when Historical begins, and removes the button
		/// at Terminated.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_MarketScanner";
				// Values are computed once per closed bar, so the Range drawn for a bar does not
				// change afterwards.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= false;
				DisplayInDataBox							= true;
				// Drawing goes to the indicator panel by default. Code turns this on only around
				// the calls meant for the price chart.
				DrawOnPricePanel							= false;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				ArePlotsConfigurable						= false;
				// Plot order fixes the Values index used by the Range1, Range and RangeLine
				// properties: 0 is the projection, 1 the range bars, 2 the range line. Adding a
				// plot ahead of these would shift every index.
				AddPlot(new Stroke(eProjectionColor, eRangeLineStyle , nLineThickness), PlotStyle.Bar, "Range1");	
				AddPlot(new Stroke(eRangeColor, eRangeLineStyle , nLineThickness), PlotStyle.Bar, "Range");
				// Zero line of the panel. Range is positive above the baseline and negative below
				// it.
				AddLine(new Stroke(Brushes.Gold,DashStyleHelper.Solid,2),0,"MiddleLine");	
				AddPlot(new Stroke(eRangeLineColor, eRangeLineStyle , nRangeLineThickness), PlotStyle.Line, "RangeLine");				
				eMarketType					= eEnumMarketScannerType.VWAP;	
				
			string	sLicenseKey = "LICENSE_KEY_PLACEHOLDER";
			string	sVendorLogin = "VENDOR_LOGIN_PLACEHOLDER";
			string	sSupportEmailAddress = "support@vendor.example";
			string	sWebSite = "https://vendor.example";
				// Registers the vendor license check with the platform while defaults are set.
				VendorLicense(sVendorLogin,sLicenseKey,sWebSite,sSupportEmailAddress,null);
					
			}
			else if (State == State.Configure)
			{
				
				Name										= "";
				// Template save and load run before the plot settings below, so values just read
				// from the file are the ones applied to the plots and font. When both flags are
				// set, the file is first written from the current settings and then read straight
				// back.
				if( bSaveTemplate == true)
					{
						SaveTemplateParameters();
					}
					if(bLoadTemplate == true)
					{
					readParameters();
					}

				// Widths and brushes are applied again here because the strokes in SetDefaults
				// were built from the field values at that moment, before any user or template
				// values were in place.
				Plots[1].Width = nLineThickness;
				// Hiding the range bars only makes their brush transparent. Range is still
				// computed and feeds every other part of the indicator.
				if (bDisplayRangeBars == true)
				{
					Plots[1].Brush = eRangeColor;	
				}
				else
				{
					Plots[1].Brush = Brushes.Transparent;		
				}
				// The font size comes from nTimeFontSize, which its setter keeps at 1 or more.
				fBarFont = new SimpleFont("Arial",nTimeFontSize) { Size = nTimeFontSize, Bold = true};
				// Reset so the projection pass can run again after each reconfiguration.
				bDataLoaded = false;		
				Plots[2].Brush 								= eRangeLineColor;
				Plots[2].DashStyleHelper					= eRangeLineStyle;
				Plots[2].Width 								= nRangeLineThickness;
				Plots[0].Brush 								= eProjectionColor;
				Plots[0].Width 								= nLineThickness;
				Plots[1].Opacity 							= nMarketOpacity;
			}
			else if (State == State.DataLoaded)
			{
				// The series is created at DataLoaded, once the bars it is sized to exist.
				dFuturePrice				= new Series<double>(this, MaximumBarsLookBack.Infinite);
			}
			// This is a plain if, not an else-if, so it is tested on every state change. Only
			// Historical and Terminated act here.
			if (State == State.Historical)
			{
				if (ChartControl != null)
				{
					// If more than one scale has the same justification, the last one in the
					// collection wins.
					foreach (ChartScale scale in ChartPanel.Scales)
					{
						if (scale.ScaleJustification == ScaleJustification)
							chartScale = scale;
					}
				}
				
				// Window and toolbar objects belong to the UI thread, so they are reached through
				// the Dispatcher. Without a chart there is no toolbar.
				if (!isToolBarButtonAdded && ChartControl != null)
					Dispatcher.Invoke(new Action(() =>
					{
						// we'll check to see if the button exists already first. This can happen if you remove the indicator from
						// the chart in the middle of an existing Historical state cycle
						chartWindow = Window.GetWindow(ChartControl.Parent) as Chart;
						// A host window that is not a Chart gets no button.
						if (chartWindow == null)
							return;
						
						// The automation id marks the button, so a second copy is not added when
						// the indicator is reloaded on the same chart.
						foreach (DependencyObject obj in chartWindow.MainMenu)
						{
							if (AutomationProperties.GetAutomationId(obj) == "endLineButton")
								isToolBarButtonAdded = true;
						}

						if (!isToolBarButtonAdded)
						{
							btnEndLineButton = new Button()
							{
								Content				="Normal",
							};
							
							// The click handler runs on the UI thread and only sets flags; the
							// series work happens later in OnRender.
							chartWindow.MainMenu.Add(btnEndLineButton);
							btnEndLineButton.Click += new RoutedEventHandler(btnEndLine_Click);
							AutomationProperties.SetAutomationId(btnEndLineButton, "endLineButton");
						}
					}));
			}
			else if (State == State.Terminated)
			{
				// remove our button when the indicator terminates
				if (chartWindow != null)
				{
					// The button is removed on the UI thread as well. Its handler is detached so a
					// later click no longer reaches this indicator.
					if (btnEndLineButton != null)
						Dispatcher.Invoke(new Action(() =>
							{
								chartWindow.MainMenu.Remove(btnEndLineButton);
								btnEndLineButton.Click -= new RoutedEventHandler(btnEndLine_Click);

								btnEndLineButton = null;
							}));
					chartWindow = null;
                }
			}
		}
        #endregion
        #region Tool Bar Button
		/// <summary>
		/// Toolbar button that toggles projection inversion. It is null until added and again after
		/// Terminated.
		/// </summary>
		private Button					btnEndLineButton;
		/// <summary>
		/// Set once a button with the marking automation id is found or added, so Historical does
		/// not add another.
		/// </summary>
		private bool					isToolBarButtonAdded;
		/// <summary>
		/// Chart window that owns the toolbar. Terminated clears it after removing the button.
		/// </summary>
		private Chart					chartWindow;
		
		// the toolbar button event
		private void btnEndLine_Click(object sender, RoutedEventArgs e)
		{
			// The label doubles as the state: "Normal" means the projection is not inverted, so a
			// click switches to "Inverted" and requests inversion. Both branches clear bDataLoaded
			// so that DrawProjection, called from OnRender, may redraw.
			if (btnEndLineButton.Content == "Normal")
			{
				btnEndLineButton.Content = "Inverted";
				btnEndLineButton.FontStyle = FontStyles.Normal;
				btnEndLineButton.FontSize = 6;
				btnEndLineButton.Foreground = Brushes.White;
				btnEndLineButton.Background = Brushes.Gray;
				btnEndLineButton.FontFamily =new FontFamily("Times New Roman");
				bDataLoaded					= false;
				// Only flags are set here. The series and drawings are changed in OnRender,
				// through TriggerCustomEvent.
				bIsInverted					= true;
			}
			else
			{
				btnEndLineButton.Content = "Normal";
				btnEndLineButton.FontSize = 6;
				btnEndLineButton.FontStyle = FontStyles.Normal;
				btnEndLineButton.Foreground = Brushes.White;
				btnEndLineButton.Background = Brushes.Black;
				bDataLoaded					= false;
				bIsNotInverted				= true;
			}
	}
        #endregion
        #region Projection
        /// <summary>
        /// Projection pass callable from OnRender after a toggle. It acts only when CurrentBar is
        /// Bars.Count - 2, projection display is on and bDataLoaded is false, and it sets
        /// bDataLoaded so it runs once per reset. Unlike the copy in OnBarUpdate, it does not
        /// repaint plot 0 red.
        /// </summary>
        public void DrawProjection()
		{
			if (CurrentBar == Bars.Count-2 && bDisplayProjection && bDataLoaded == false)
			{
				bDataLoaded = true;


				// Both values are overwritten on every pass of the loop below.
				int nSixteenToEight 		= CurrentBar - Bars.GetBar(Bars.GetTime(0).AddDays(nProjectionInDays));
				int nSixteenOff				= CurrentBar - Bars.GetBar(Bars.GetTime(0));

				// For each bar i, counted by absolute index, the bar nProjectionInDays later is
				// found with GetBar, and both positions become bars-ago offsets from CurrentBar.
				// Example: with CurrentBar 1000, bar i = 300 and its match seven days later at
				// index 640, nSixteenOff is 700 and nSixteenToEight is 360.
				for (int i=0;i<CurrentBar;i++)
				{
					nSixteenToEight 			= CurrentBar - Bars.GetBar(Bars.GetTime(i).AddDays(nProjectionInDays));
					nSixteenOff					= CurrentBar - Bars.GetBar(Bars.GetTime(i));
					// A projected time before the current bar lands on an existing bar, so the
					// value is written into Range1. nShiftBars adds to the bars-ago index, moving
					// the copy that many bars earlier: 360 plus 2 shift bars writes to
					// Range1[362]. A negative total would point past the current bar and is
					// skipped.
					if (Bars.GetTime(i).AddDays(nProjectionInDays) < Time[0])
					{
						if (nSixteenToEight + nShiftBars >= 0)
						{
							if (bInvertProjection == true)
								Range1[nSixteenToEight + nShiftBars] = -1*Range[nSixteenOff];
							else
							Range1[nSixteenToEight + nShiftBars] = Range[nSixteenOff];
						}
					}
					else if (Bars.GetTime(i).AddDays(nProjectionInDays) < Time[0].AddDays(1))
					{
						// Projected times from the current bar up to one day ahead have no bar
						// yet. They are drawn as vertical line objects from 0 to the source Range
						// at that future time. Times more than a day ahead are not drawn.
						var	dtPlotDate				= Bars.GetTime(i).AddDays(nProjectionInDays);
						if (nShiftBars != 0)
							dtPlotDate					= dtPlotDate.AddMinutes(-1 * (BarsPeriod.Value * nShiftBars));
						if (bInvertProjection == false)
							LN = Draw.Line(this,"line" +  nCount.ToString(), false, dtPlotDate,0,dtPlotDate, Range[nSixteenOff],eProjectionColor,DashStyleHelper.Solid,nLineThickness);
						else
							LN = Draw.Line(this,"line" +  nCount.ToString(), false, dtPlotDate,0,dtPlotDate, -1*Range[nSixteenOff],eProjectionColor,DashStyleHelper.Solid,nLineThickness);	
						// The lowest ZOrder keeps the projection lines behind other chart objects.
						LN.ZOrder = -32768;
						nCount++;
					}
				}

					
                // Peak-time scan over every recorded bar. It keeps a running extreme: an
                // above-baseline entry replaces it when its high is higher, a below-baseline entry
                // when its low is lower. When a straddling entry with TickRange 0 arrives, the
                // extreme ends, and if its tick range reaches nTimeRangeTickAllowance in either
                // direction, its clock time is labelled nProjectionInDays later.
                for (int i=0;i<Rangelist.Count;i++)
				{
					bAboveEma					= Rangelist[i].Above200EMA;
					// The first entry only seeds the price and time. nTickRange keeps whatever
					// value it already held.
					if(i == 0)
					{
						dLastRangePrice		= Rangelist[i].Price;
						tPeakTime			= Rangelist[i].RangeTime;
						nTimeCount = 0;
					}
					if(i != 0)
					{
						// Example with an allowance of 15: above entries at 4, 12 and 16 ticks
						// with rising highs each take over, leaving nTickRange at 16, and the next
						// straddling entry labels that peak's time. An above entry whose high is
						// below the running price leaves the extreme as it is.
						if ((bAboveEma == true) && (Rangelist[i].TickRange != 0) && (dLastRangePrice < Rangelist[i].Price))
						{
							dLastRangePrice		= Rangelist[i].Price;
							tPeakTime			= Rangelist[i].RangeTime;
							nTickRange			= Rangelist[i].TickRange;
							nTimeCount = 0;
						}
						if ((bAboveEma == false) && (Rangelist[i].TickRange != 0) && (dLastRangePrice > Rangelist[i].Price))
						{
							dLastRangePrice		= Rangelist[i].Price;
							tPeakTime			= Rangelist[i].RangeTime;
							nTickRange			= Rangelist[i].TickRange;
							nTimeCount = 0;
						}
						
						if(Rangelist[i].TickRange == 0)
						{
							// nTimeCount is 0 only right after a new extreme, so a run of
							// straddling entries gives at most one label per extreme.
							if(nTimeCount == 0)
							{
							if((nTickRange >= nTimeRangeTickAllowance) || (nTickRange <= -1 * nTimeRangeTickAllowance))
							{
								// The pixel offset carries the sign of nTickRange, so labels for
								// peaks and troughs are offset in opposite directions.
								var		TimeOffset = nTimeOffset;
								if(nTickRange < 0)
									TimeOffset = -1 * TimeOffset;
								if (bInvertProjection == false)
								{						
									// The label text is the peak's own clock time in H:mm. A peak
									// at 9:45 is written as "9:45" at the projected date.
									Draw.Text(this,"PeakTime" + nTimeText.ToString(), false, String.Format("{0:H:mm}",tPeakTime),tPeakTime.AddDays(nProjectionInDays), nTickRange, TimeOffset, this.eTimeColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
									Draw.Line(this,"Timeline" + nTimeText.ToString(), false, tPeakTime.AddDays(nProjectionInDays),0,tPeakTime.AddDays(nProjectionInDays), nTickRange,eTimeColor,DashStyleHelper.Solid,nLineThickness);	
								}
								else
								{
									// Inverted mode mirrors both the line and the label, including
									// the sign of the offset.
									Draw.Line(this,"Timeline" + nTimeText.ToString(), false, tPeakTime.AddDays(nProjectionInDays),0,tPeakTime.AddDays(nProjectionInDays), -1 * nTickRange,eTimeColor,DashStyleHelper.Solid,nLineThickness);
									Draw.Text(this,"PeakTime" + nTimeText.ToString(), false, String.Format("{0:H:mm}",tPeakTime),tPeakTime.AddDays(nProjectionInDays), -1 * nTickRange, -1 * TimeOffset, this.eTimeColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
								}
								if (bDrawTimeLineOnChart == true)
								{
									// DrawOnPricePanel is on only around this call, so this
									// vertical line goes to the price chart while the other
									// objects stay in the indicator panel.
									DrawOnPricePanel		= true;
									Draw.VerticalLine(this, "TimeLineChart" + nTimeText.ToString(), tPeakTime.AddDays(nProjectionInDays), eTimeColor,DashStyleHelper.Solid,nLineThickness);
									DrawOnPricePanel		= false;
								}
								nTimeText++;
							}
							nTimeCount++;
							}
							// The straddling entry becomes the new reference with nTickRange 0, so
							// the next extreme is measured from that bar's close.
							dLastRangePrice		= Rangelist[i].Price;
							tPeakTime			= Rangelist[i].RangeTime;
							nTickRange			= Rangelist[i].TickRange;
						}							
					}
				}
			}
		}
		#endregion	
		#region Render
		/// <summary>
		/// Renders as usual, then handles any toggle request left by the toolbar button.
		/// </summary>
		protected override void OnRender(ChartControl chartControl, ChartScale chartScale)
		{
			base.OnRender(chartControl, chartScale);
			if(bIsInverted == true || bIsNotInverted == true)
			{
				// TriggerCustomEvent runs the delegate with the bar series synchronized, which the
				// writes to Range1 and the redraw rely on.
				TriggerCustomEvent(o =>
				{
					// Every stored projection value except the oldest index is negated in place.
					// Range1[i] counts bars ago, so i runs from the current bar back to Count - 2.
					for (int i=0; i<Range1.Count-1; i++)
					{
						Range1[i] = -1*Range1[i];
					}
					if(bIsInverted == true)
						bInvertProjection = true;
					else
					bInvertProjection					= false;
					bIsInverted					= false;
					bIsNotInverted				= false;
				    // All drawing objects of this indicator are removed, including crossover lines
				    // and highlights, before DrawProjection rebuilds the projection lines and
				    // labels. DrawProjection still needs CurrentBar to equal Bars.Count - 2 at
				    // this moment to draw anything.
				    RemoveDrawObjects();
					DrawProjection();
				}, null);
			}
					
		}
        #endregion
        #region On Bar Update
        /// <summary>
        /// Runs per closed bar and in this order: update the baseline, compute Range, color the
        /// background, track side changes and extremes, run the projection pass once, then draw
        /// transition highlights.
        /// </summary>
        protected override void OnBarUpdate()
		{
			
			// Bar 0 is skipped, so Rangelist and the VWAP sums start from bar 1.
			if(CurrentBar < 1)
				return;
			#region First Bar of Session VWAP
			// The sums restart on the first bar of each session, so the VWAP covers that session
			// only. Example: a first bar with volume 100 and typical price 10 gives 1000 / 100 =
			// 10, and a second with volume 300 and typical price 12 gives (1000 + 3600) / 400 =
			// 11.5.
			if (Bars.IsFirstBarOfSession) 
			{
				iCumVolume	= VOL()[0];
				iCumTypicalVolume = VOL()[0]*((High[0]+Low[0]+Close[0])/3);
			}
			else	
			{	
				iCumVolume += VOL()[0];
				iCumTypicalVolume += VOL()[0]*((High[0]+Low[0]+Close[0])/3);
				
			}
			#endregion	

			// Only one of the three branches matches, since eMarketType holds a single value.
			if (eMarketType == eEnumMarketScannerType.VWAP)
			{
				dEMA200					= iCumTypicalVolume/iCumVolume;	
			}
			
			if (eMarketType == eEnumMarketScannerType.SMA)
			{
				dEMA200					= SMA(nMarketPeriod)[0];	
			}

			if (eMarketType == eEnumMarketScannerType.EMA)
			{
				dEMA200					= EMA(nMarketPeriod)[0];
			}
			// Also advances the line tag counter once per bar.
			nCount++;
		#region Range	
				// Range is measured from the bar's far end: its low when the bar is wholly below
				// the baseline, its high when wholly above. Example: baseline 100.00, TickSize
				// 0.25, high 99.50 and low 99.00 give (99.00 - 100.00) / 0.25 = -4.
				if (High[0] < dEMA200)
				{
				Range[0]					= (Low[0] - dEMA200) / TickSize;	
				RangeLine[0]				= (Low[0] - dEMA200) / TickSize;
				// The int cast truncates toward zero, so -4.6 ticks is stored as -4 in TickRange.
				Rangelist.Add(new RangeArrayInformation(Low[0],Time[0],false,(int)Range[0]));
				RangeBarsInfo.Add(new RangeBarsInformation(Range[0]));
				}
				else if (Low[0] > dEMA200)
				{

				// Example: baseline 100.00, TickSize 0.25, low 100.50 and high 101.25 give (101.25
				// - 100.00) / 0.25 = 5.
				Range[0]					= (High[0] - dEMA200) / TickSize;	
				RangeLine[0]				= (High[0] - dEMA200) / TickSize;
				Rangelist.Add(new RangeArrayInformation(High[0],Time[0],true,(int)Range[0]));
				RangeBarsInfo.Add(new RangeBarsInformation(Range[0]));
				}
				else
				{
					// A bar touching or straddling the baseline gets Range 0 and the crossover
					// color on the range line. It is stored with its close and TickRange 0, which
					// the peak-time scan treats as the end of an extreme.
					Range[0]				= 0;	
					RangeLine[0]			= 0;
					PlotBrushes[2][0]		= eCrossOverColor;
					Rangelist.Add(new RangeArrayInformation(Close[0],Time[0],false,(int)Range[0]));
					RangeBarsInfo.Add(new RangeBarsInformation(Range[0]));
					if (bDisplayCrossOverVerticalLine)
					{
						
						// The vertical line's color depends on the close against a fixed
						// 200-period EMA, not the selected baseline.
						if(Close[0] > EMA(200)[0])
							Draw.VerticalLine(this, "line" + nCrossoverCount.ToString(), Time[0], eTrendChangeUpColor,eTrendChangeLineStyle,nTrendChangeLineThickness,false);
						else
							Draw.VerticalLine(this, "line" + nCrossoverCount.ToString(), Time[0], eTrendChangeDownColor,eTrendChangeLineStyle,nTrendChangeLineThickness,false);
						nCrossoverCount++;	
					}	
				}
				
						#region BackGround Coloring		
			// Background zones come from three EMAs, tested in order with the first match winning.
			// A bar wholly below all three is down and one wholly above all three is up. The four
			// mixed cases pick the early or late transition color by which EMAs lie above and
			// below the bar. A bar matching none gets no background color here.
			if ((High[0] < EMA(800)[0]) && (High[0] < EMA(1600)[0]) && (High[0] < EMA(200)[0]))
			{
				BackBrush				= this.eBackGroundDownColor;				
				// The configured brush is cloned so changing opacity leaves it untouched, then the
				// copy is frozen so it can be used off the UI thread. An opacity of 15 becomes
				// 0.15.
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			else if ((Low[0] > EMA(800)[0]) && (Low[0] > EMA(1600)[0]) && (Low[0] > EMA(200)[0]))
			{
				BackBrush				= this.eBackGroundUpColor;				
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			else if ((High[0] < EMA(200)[0]) && (Low[0] > EMA(800)[0]))
			{
				// Bar below the 200 EMA but above the 800 EMA.
				BackBrush				= this.eBackGroundEarlyTransition;				
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			else if ((High[0] < EMA(200)[0]) && (High[0] < EMA(800)[0]) && (Low[0] > EMA(1600)[0]))
			{
				// Bar below the 200 and 800 EMAs but above the 1600 EMA.
				BackBrush				= this.eBackGroundLateTransition;				
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			else if ((Low[0] > EMA(200)[0]) && (High[0] < EMA(800)[0]) && (High[0] < EMA(1600)[0]))
			{
				// Bar above the 200 EMA but below the 800 and 1600 EMAs.
				BackBrush				= this.eBackGroundEarlyTransition;				
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			else if ((Low[0] > EMA(200)[0]) && (Low[0] > EMA(800)[0]) && (High[0] < EMA(1600)[0]))
			{
				// Bar above the 200 and 800 EMAs but below the 1600 EMA.
				BackBrush				= this.eBackGroundLateTransition;				
				var			tempBrush	= BackBrush.Clone();
				tempBrush.Opacity		= nBackGroundOpacity / 100.0;
				tempBrush.Freeze();
				BackBrush				= tempBrush;
			}
			#endregion	
				// Range above 0 is the above side. Zero falls to the else branch, so a straddling
				// bar counts as below. The first classified bar only records its side; later
				// changes of side draw a crossover line at the close when enabled.
				if (Range[0]				> 0)
				{	
					// Moving up resets the trough tracker, so the next run below starts again from
					// 0.
					if(bBelowZero == true)
						dBearLineValue			= 0;
					bAboveZero							= true;
					bBelowZero							= false;
					if  (bMarketActivated			== false)
					{
						bAboveMarket				= true;
						bBelowMarket				= false;
						bMarketActivated			= true;
					}
					else
					{
						if  (bAboveMarket			== false)
						{
						bAboveMarket				= true;
						bBelowMarket				= false;
						if(bDisplayCrossoverLine)
						{
							// Tags cycle Cross10, Cross11 and so on, for nNumberOfLines tags.
							// Reusing a tag replaces the older line, so with 2 lines the third
							// crossover replaces the first.
							if (nLineCount > nNumberOfLines -1)
								nLineCount				= 0;
							// The line goes on the price panel at the crossing bar's close, and
							// drawing then returns to the indicator panel.
							DrawOnPricePanel		= true;
							Draw.HorizontalLine(this, "Cross1" + nLineCount.ToString(), Close[0], eCrossOverBuyColor,this.eCrossoverBuyLineStyle,nCrossoverBuyLineThickness);
							DrawOnPricePanel		= false;
							nLineCount++;
						}
						}
					}
				}
				else
				{
					// Moving below resets the peak tracker, so the Top line restarts from 0 on the
					// next rise.
					if(bAboveZero == true)
						dBullLineValue			= 0;
					bAboveZero							= false;
					bBelowZero							= true;
					if  (bMarketActivated			== false)
					{
						bAboveMarket				= false;
						bBelowMarket				= true;
						bMarketActivated			= true;
					}
					else
					{
						if  (bBelowMarket				== false)
						{	
							bAboveMarket				= false;
							bBelowMarket				= true;
							if(bDisplayCrossoverLine)
							{
								DrawOnPricePanel		= true;
								if (nLineCount > nNumberOfLines -1)
									nLineCount				= 0;
								// Sell crossings share the same tag ring as buy crossings, so the
								// two kinds replace each other in turn.
								Draw.HorizontalLine(this, "Cross1" + nLineCount.ToString(), Close[0], eCrossOverSellColor,eCrossoverSellLineStyle,nCrossoverSellLineThickness);
								DrawOnPricePanel		= false;
								nLineCount++;
								
							}
						}
					}
				}
				// Top is drawn at the previous maximum before the current bar can raise it, so it
				// trails by one bar. Ranges 3, 5 and 4 draw Top at 0, 3 and then 5.
				if (bAboveZero == true)
				{
					Draw.HorizontalLine(this, "Top", dBullLineValue, eHorizontalLineColor, eHorizontalLineStyle,nHorizontalLineThickness);
					if(Range[0] > dBullLineValue)
						dBullLineValue			= Range[0];
				}
				// Bottom is redrawn only when a new minimum is set, and at that new value at once.
				// Ranges -3, -5 and -4 draw Bottom at -3 and -5 only.
				if ((bBelowZero == true)&&(Range[0] < dBearLineValue))
				{
					dBearLineValue			= Range[0];
					Draw.HorizontalLine(this, "Bottom", dBearLineValue, eHorizontalLineColor, eHorizontalLineStyle,nHorizontalLineThickness);
				}		
		#endregion
		
		#region Projection
				// This is the same projection pass as DrawProjection, over the same nProjectionInDays
				// horizon.
				if (CurrentBar == Bars.Count-2 && bDisplayProjection && bDataLoaded == false)
				{
					bDataLoaded = true;
	
	
					int nSixteenToEight 		= CurrentBar - Bars.GetBar(Bars.GetTime(0).AddDays(nProjectionInDays));
					int nSixteenOff				= CurrentBar - Bars.GetBar(Bars.GetTime(0));



					for (int i=0;i<CurrentBar;i++)
					{
						nSixteenToEight 			= CurrentBar - Bars.GetBar(Bars.GetTime(i).AddDays(nProjectionInDays));
						nSixteenOff					= CurrentBar - Bars.GetBar(Bars.GetTime(i));
						// The index arithmetic and guards are those explained in DrawProjection.
						if (Bars.GetTime(i).AddDays(nProjectionInDays) < Time[0])
						{
							if (nSixteenToEight + nShiftBars >= 0)
							{
								if (bInvertProjection == true)
									Range1[nSixteenToEight + nShiftBars] = -1*Range[nSixteenOff];
								else
								Range1[nSixteenToEight + nShiftBars] = Range[nSixteenOff];
							}
						}
						else if (Bars.GetTime(i).AddDays(nProjectionInDays) < Time[0].AddDays(1))
						{
							var	dtPlotDate				= Bars.GetTime(i).AddDays(nProjectionInDays);
							if (nShiftBars != 0)
								dtPlotDate					= dtPlotDate.AddMinutes(-1 * (BarsPeriod.Value * nShiftBars));
							if (bInvertProjection == false)
								LN = 	Draw.Line(this,"line" +  nCount.ToString(), false, dtPlotDate,0,dtPlotDate, Range[nSixteenOff],eProjectionColor,DashStyleHelper.Solid,nLineThickness);
							else
								LN = 	Draw.Line(this,"line" +  nCount.ToString(), false, dtPlotDate,0,dtPlotDate, -1*Range[nSixteenOff],eProjectionColor,DashStyleHelper.Solid,nLineThickness);								
							LN.ZOrder = -32768;
							nCount++;
						}
					}


					// Colors every projection bar red through PlotBrushes, which takes precedence
					// over the plot's own brush. DrawProjection does not do this, so a toggle
					// leaves these per-bar brushes as they are.
					for (int i=0;i<Range.Count-1;i++)
					{	
						PlotBrushes[0][i]		= Brushes.Red;
					}

						
		                // Peak-time scan as in DrawProjection. Tags continue from nTimeText, so a
		                // rerun after a toggle creates new tags rather than reusing these.
		                for (int i=0;i<Rangelist.Count;i++)
						{
							bAboveEma					= Rangelist[i].Above200EMA;
							if(i == 0)
							{
								dLastRangePrice		= Rangelist[i].Price;
								tPeakTime			= Rangelist[i].RangeTime;
								nTimeCount = 0;
							}
							if(i != 0)
							{
								if ((bAboveEma == true) && (Rangelist[i].TickRange != 0) && (dLastRangePrice < Rangelist[i].Price))
								{
									dLastRangePrice		= Rangelist[i].Price;
									tPeakTime			= Rangelist[i].RangeTime;
									nTickRange			= Rangelist[i].TickRange;
									nTimeCount = 0;
								}
								if ((bAboveEma == false) && (Rangelist[i].TickRange != 0) && (dLastRangePrice > Rangelist[i].Price))
								{
									dLastRangePrice		= Rangelist[i].Price;
									tPeakTime			= Rangelist[i].RangeTime;
									nTickRange			= Rangelist[i].TickRange;
									nTimeCount = 0;
								}
								
								if(Rangelist[i].TickRange == 0)
								{
									if(nTimeCount == 0)
									{
									if((nTickRange >= nTimeRangeTickAllowance) || (nTickRange <= -1 * nTimeRangeTickAllowance))
									{
										var		TimeOffset = nTimeOffset;
										if(nTickRange < 0)
											TimeOffset = -1 * TimeOffset;
										if (bInvertProjection == false)
										{
											Draw.Text(this,"PeakTime" + nTimeText.ToString(), false, String.Format("{0:H:mm}",tPeakTime),tPeakTime.AddDays(nProjectionInDays), nTickRange, TimeOffset, this.eTimeColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
											Draw.Line(this,"Timeline" + nTimeText.ToString(), false, tPeakTime.AddDays(nProjectionInDays),0,tPeakTime.AddDays(nProjectionInDays), nTickRange,eTimeColor,DashStyleHelper.Solid,nLineThickness);	
										}
										else
										{
											Draw.Line(this,"Timeline" + nTimeText.ToString(), false, tPeakTime.AddDays(nProjectionInDays),0,tPeakTime.AddDays(nProjectionInDays), -1 * nTickRange,eTimeColor,DashStyleHelper.Solid,nLineThickness);
											Draw.Text(this,"PeakTime" + nTimeText.ToString(), false, String.Format("{0:H:mm}",tPeakTime),tPeakTime.AddDays(nProjectionInDays),  -1 * nTickRange, -1 * TimeOffset, this.eTimeColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
										}
										if (bDrawTimeLineOnChart == true)
										{
											DrawOnPricePanel		= true;
											Draw.VerticalLine(this, "TimeLineChart" + nTimeText.ToString(), tPeakTime.AddDays(nProjectionInDays), eTimeColor,DashStyleHelper.Solid,nLineThickness);
											DrawOnPricePanel		= false;
										}
										nTimeText++;
									}
									nTimeCount++;
									}
									dLastRangePrice		= Rangelist[i].Price;
									tPeakTime			= Rangelist[i].RangeTime;
									nTickRange			= Rangelist[i].TickRange;
								}							
							}
						}
				}
		#endregion
				// A bar within nTransitionRange ticks of the baseline on either side counts as
				// transition; with the default of 1, that is Range from -1 to 1. Each consecutive
				// such bar redraws the same tag with nReverseTrendNumber one larger, so the
				// highlight widens back over the run: 1 bar ago to now, then 2, then 3.
				if(Range[0] <= nTransitionRange && Range[0] >= -1*nTransitionRange)
				{
					if (bShowTranistionOnChart == true)
					{
						bTrendReversed					= true;
						DrawOnPricePanel				= true;
						// Drawn on the price panel, like the crossover lines.
						Draw.RegionHighlightX(this, "Highlight" + nReverseTrendCount, nReverseTrendNumber , 0,  pMajorTrendColor,pMajorTrendColor, nMajorTrendOpacity);
						DrawOnPricePanel				= false;
					}
						if (bShowTranistionOnIndicator == true)
						{
							// The same region in the indicator panel, with its own tag prefix so
							// both can exist at once.
							Draw.RegionHighlightX(this, "HighlightIndicator" + nReverseTrendCount, nReverseTrendNumber , 0,  pMajorTrendColor,pMajorTrendColor, nMajorTrendOpacity);
						}
					
						nReverseTrendNumber++;
				}
				else
				{
					// Leaving the band closes the run. The next run gets a new tag and starts one
					// bar wide again.
					if (bTrendReversed == true)
					{
						nReverseTrendCount++;
						nReverseTrendNumber		=	1;
						bTrendReversed			= 	false;
					}
					// Tag numbers wrap after 50, so at most 51 highlight tags exist and newer
					// highlights replace older ones with the same number.
					if (nReverseTrendCount > 50)
					{
						nReverseTrendCount		= 	0;
					}
				}	
			}
		
			/// <summary>
			/// Snapshot of one bar for the peak-time scan. It holds the price used (high when
			/// above, low when below, close when straddling), the bar time, whether the bar was
			/// above the selected baseline, and Range truncated to whole ticks.
			/// </summary>
			public class RangeArrayInformation
			{
				public	double			Price;
				public	DateTime		RangeTime;
				public	bool			Above200EMA;
				/// <summary>
				/// Zero marks a bar that touched the baseline; the scan ends an extreme there.
				/// </summary>
				public	int				TickRange;

				public RangeArrayInformation(double dPrice,DateTime tRangeTime,bool bAbove200EMA,int nTickRange )
				{
					Price				= dPrice;
					RangeTime			= tRangeTime;
					Above200EMA			= bAbove200EMA;
					TickRange			= nTickRange;

				}
			}
			/// <summary>
			/// Holds one Range value for a bar.
			/// </summary>
			public class RangeBarsInformation
			{
				public	double			RangePrice;
				public RangeBarsInformation(double dPrice )
				{
					RangePrice				= dPrice;
				}
			}
		#endregion
		#region Properties
		/// <summary>
		/// Brush properties come in pairs. The visible one is XmlIgnore because a Brush cannot be
		/// XML-serialized, and a hidden string twin stores it through Serialize.
		/// </summary>
		[Display(Name = "Range Color", Description = "", GroupName = "Range Parameters",Order=1)]
		[XmlIgnore()]
		public Brush RangeColor
		{
			get {return this.eRangeColor;}
			set {this.eRangeColor = value;}
		}
		[Browsable(false)]
		public string eRangeColorSerialize
		{
			// Converts the brush to and from the string form used for saved settings.
			get { return Serialize.BrushToString(this.eRangeColor); }
			set { this.eRangeColor = Serialize.StringToBrush(value); }
		}
		[Display(Name="Line Thickness", Order=2, GroupName="Range Parameters")]
		public int LineThickness
		{
			get { return nLineThickness; }
			// Widths are kept at 1 or more.
			set { nLineThickness = Math.Max(1, value); }
		}
		[Display(Name="Current Market Opacity", Order=3, GroupName="Range Parameters")]
		public int MarketOpacity
		{
			get { return nMarketOpacity; }
			// Kept at 1 or more; applied to the range bars' opacity in Configure.
			set { nMarketOpacity = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Range Bars", GroupName="Range Parameters", Order=3)]
		public bool DisplayRangeBars
		{
			get { return bDisplayRangeBars; }
			set { bDisplayRangeBars = value; }
		}
		[Display(Name = "Crossover Color", Description = "", GroupName = "Range Line Parameters",Order=2)]
		[XmlIgnore()]
		public Brush CrossOverColor
		{
			get {return this.eCrossOverColor;}
			set {this.eCrossOverColor = value;}
		}
		[Browsable(false)]
		public string eCrossOverColorSerialize
		{
			get { return Serialize.BrushToString(this.eCrossOverColor); }
			set { this.eCrossOverColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Line Style", GroupName="Range Line Parameters", Order=4)]
		public DashStyleHelper RangeLineStyle
		{
			// Applied to the range line in Configure.
			get { return eRangeLineStyle; }
			set { eRangeLineStyle = value; }
		}
		[Display(Name = "Horizontal Line Color", Description = "", GroupName = "Horizontal Line Parameters",Order=1)]
		[XmlIgnore()]
		public Brush HorizontalLineColor
		{
			get {return this.eHorizontalLineColor;}
			set {this.eHorizontalLineColor = value;}
		}
		[Browsable(false)]
		public string eHorizontalLineColorSerialize
		{
			get { return Serialize.BrushToString(this.eHorizontalLineColor); }
			set { this.eHorizontalLineColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Horizontal Line Style", GroupName="Horizontal Line Parameters", Order=4)]
		public DashStyleHelper HorizontalLineStyle
		{
			get { return eHorizontalLineStyle; }
			set { eHorizontalLineStyle = value; }
		}
		[Display(Name="Horizontal Line Thickness", Order=3, GroupName="Horizontal Line Parameters")]
		public int HorizontalLineThickness
		{
			get { return nHorizontalLineThickness; }
			// Kept at 1 or more; used for both the Top and Bottom lines.
			set { nHorizontalLineThickness = Math.Max(1, value); }
		}
		[Display(Name = "Background Up Color", Description = "", GroupName = "Background", Order=1)]
		[XmlIgnore()]
		public Brush BackGroundUpColor
		{
			get {return this.eBackGroundUpColor;}
			set {this.eBackGroundUpColor = value;}
		}
		[Browsable(false)]
		public string eBackGroundUpColorSerialize
		{
			get { return Serialize.BrushToString(this.eBackGroundUpColor); }
			set { this.eBackGroundUpColor = Serialize.StringToBrush(value); }
		}
		[Display(Name = "Background Down Color", Description = "", GroupName = "Background", Order=1)]
		[XmlIgnore()]
		public Brush BackGroundDownColor
		{
			get {return this.eBackGroundDownColor;}
			set {this.eBackGroundDownColor = value;}
		}
		[Browsable(false)]
		public string eBackGroundDownColorSerialize
		{
			get { return Serialize.BrushToString(this.eBackGroundDownColor); }
			set { this.eBackGroundDownColor = Serialize.StringToBrush(value); }
		}
		[Display(Name = "Background Early Transition Color", Description = "", GroupName = "Background", Order=1)]
		[XmlIgnore()]
		public Brush BackGroundEarlyTransition
		{
			get {return this.eBackGroundEarlyTransition;}
			set {this.eBackGroundEarlyTransition = value;}
		}
		[Browsable(false)]
		public string eBackGroundEarlyTransitionSerialize
		{
			get { return Serialize.BrushToString(this.eBackGroundEarlyTransition); }
			set { this.eBackGroundEarlyTransition = Serialize.StringToBrush(value); }
		}
		[Display(Name = "Background Late Transition Color", Description = "", GroupName = "Background", Order=1)]
		[XmlIgnore()]
		public Brush BackGroundLateTransition
		{
			get {return this.eBackGroundLateTransition;}
			set {this.eBackGroundLateTransition = value;}
		}
		[Browsable(false)]
		public string eBackGroundLateTransitionSerialize
		{
			get { return Serialize.BrushToString(this.eBackGroundLateTransition); }
			set { this.eBackGroundLateTransition = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Opacity (0-100)", GroupName="Background", Order=2)]
		public int BackGroundOpacity
		{
			get { return nBackGroundOpacity; }
			// Only the lower bound is enforced. The value is divided by 100 for the background
			// brush opacity.
			set { nBackGroundOpacity = Math.Max(0, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Shift Bars", GroupName="Shift", Order=2)]
		public int ShiftBars
		{
			get { return nShiftBars; }
			// Bars to move the projection earlier. A negative value moves it later, and copies
			// landing past the current bar are dropped.
			set { nShiftBars = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Invert Projection", GroupName="Projection", Order=1)]
		public bool InvertProjection
		{
			get { return bInvertProjection; }
			// Also set from OnRender when the toolbar button is clicked.
			set { bInvertProjection = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Projection", GroupName="Projection", Order=1)]
		public bool DisplayProjection
		{
			get { return bDisplayProjection; }
			// When false, the projection pass never runs, so Range1 stays empty and no peak labels
			// are drawn.
			set { bDisplayProjection = value; }
		}
		[Display(Name = "Projection Color", Description = "", GroupName = "Projection", Order=1)]
		[XmlIgnore()]
		public Brush ProjectionColor
		{
			get {return this.eProjectionColor;}
			set {this.eProjectionColor = value;}
		}
		[Browsable(false)]
		public string eProjectionColorSerialize
		{
			get { return Serialize.BrushToString(this.eProjectionColor); }
			set { this.eProjectionColor = Serialize.StringToBrush(value); }
		}
		[Display(Name = "Projection Time Color", Description = "", GroupName = "Projection", Order=2)]
		[XmlIgnore()]
		public Brush TimeColor
		{
			get {return this.eTimeColor;}
			set {this.eTimeColor = value;}
		}
		[Browsable(false)]
		public string eTimeColorSerialize
		{
			get { return Serialize.BrushToString(this.eTimeColor); }
			set { this.eTimeColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Time Font Size", GroupName="Projection", Order=3)]
		public int TimeFontSize
		{
			get { return nTimeFontSize; }
			// Kept at 1 or more, since it sizes the label font.
			set { nTimeFontSize = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Time Offset", GroupName="Projection", Order=4)]
		public int TimeOffset
		{
			get { return nTimeOffset; }
			// Pixel offset for peak-time labels. Its sign is set at draw time from the peak's
			// direction.
			set { nTimeOffset = Math.Max(0, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Time Range Tick Allowance", GroupName="Projection", Order=5)]
		public int TimeRangeTickAllowance
		{
			get { return nTimeRangeTickAllowance; }
			// Smallest absolute tick range a peak needs before its time is labelled.
			set { nTimeRangeTickAllowance = Math.Max(0, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Time line on Chart", GroupName="Projection", Order=6)]
		public bool DrawTimeLineOnChart
		{
			get { return bDrawTimeLineOnChart; }
			// Adds a vertical line on the price chart at each labelled projected time.
			set { bDrawTimeLineOnChart = value; }
		}
		[Display(Name = "Range Line Color", Description = "", GroupName = "Range Line Parameters",Order=1)]
		[XmlIgnore()]
		public Brush RangeLineColor
		{
			get {return this.eRangeLineColor;}
			set {this.eRangeLineColor = value;}
		}
		[Browsable(false)]
		public string eRangeLineColorSerialize
		{
			get { return Serialize.BrushToString(this.eRangeLineColor); }
			set { this.eRangeLineColor = Serialize.StringToBrush(value); }
		}
		[Display(Name=" Range Line Thickness", Order=3, GroupName="Range Line Parameters")]
		public int RangeLineThickness
		{
			get { return nRangeLineThickness; }
			// Kept at 1 or more; used for the range line plot.
			set { nRangeLineThickness = Math.Max(1, value); }
		}
		[Display(Name = "Trend Change Up Color", Description = "", GroupName = "Trend Change", Order=0)]
		[XmlIgnore()]
		public Brush TrendChangeUpColor
		{
			get {return this.eTrendChangeUpColor;}
			set {this.eTrendChangeUpColor = value;}
		}
		[Browsable(false)]
		public string eTrendChangeUpColorSerialize
		{
			get { return Serialize.BrushToString(this.eTrendChangeUpColor); }
			set { this.eTrendChangeUpColor = Serialize.StringToBrush(value); }
		}
		[Display(Name = "Trend Change Down Color", Description = "", GroupName = "Trend Change", Order=1)]
		[XmlIgnore()]
		public Brush TrendChangeDownColor
		{
			get {return this.eTrendChangeDownColor;}
			set {this.eTrendChangeDownColor = value;}
		}
		[Browsable(false)]
		public string eTrendChangeDownColorSerialize
		{
			get { return Serialize.BrushToString(this.eTrendChangeDownColor); }
			set { this.eTrendChangeDownColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Trend Change Line Style", GroupName="Trend Change", Order=2)]
		public DashStyleHelper TrendChangeLineStyle
		{
			get { return eTrendChangeLineStyle; }
			set { eTrendChangeLineStyle = value; }
		}
		[Display(Name="Trend Change Line Thickness", Order=3, GroupName="Trend Change")]
		public int TrendChangeLineThickness
		{
			get { return nTrendChangeLineThickness; }
			// Kept at 1 or more; used for the vertical crossover lines.
			set { nTrendChangeLineThickness = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Crossover Line", GroupName="Trend Change", Order=4)]
		[Browsable(false)]
		public bool DisplayCrossOverLine
		{
			get { return bDisplayCrossOverLine; }
			set { bDisplayCrossOverLine = value; }
		}
		[Display(Name="Transition Range", Order=3, GroupName="Transition Trend")]
		[Browsable(false)]
		public int TransitionRange
		{
			get { return nTransitionRange; }
			// Hidden from the grid, and its setter keeps it at 1 or more.
			set { nTransitionRange = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name=" Transition Opacity (0-100)", GroupName="Transition Trend", Order=4)]
		[Browsable(false)]
		public int MajorTrendOpacity
		{
			get { return nMajorTrendOpacity; }
			// Passed as the opacity of transition highlights; only the lower bound is enforced.
			set { nMajorTrendOpacity = Math.Max(0, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Transition Color", GroupName="Transition Trend",Order=4)]
		[Browsable(false)]
		[XmlIgnore()]
		public Brush MajorTrendColor
		{
			get { return this.pMajorTrendColor; }
			// Used for both the fill and the outline of transition highlights.
			set { this.pMajorTrendColor = value; }
		}
		[Browsable(false)]
		public string MajorTrendColorSerialize
		{
			get { return Serialize.BrushToString(this.pMajorTrendColor); }
			set { this.pMajorTrendColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Transition On Price Indicator", GroupName="Transition Trend", Order=2)]
		public bool ShowTranistionOnIndicator
		{
			get { return bShowTranistionOnIndicator; }
			set { bShowTranistionOnIndicator = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Transition On Price Chart", GroupName="Transition Trend", Order=1)]
		public bool ShowTranistionOnChart
		{
			get { return bShowTranistionOnChart; }
			set { bShowTranistionOnChart = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Market Scan Type", GroupName="Market Scan Type")]
		public eEnumMarketScannerType eMarketType
		{ get; set; }
		[Display(Name="Market Period", Order=3, GroupName="Market Scan Type")]
		public int MarketPeriod
		{
			get { return nMarketPeriod; }
			// Periods below 100 are raised to 100, so the SMA and EMA baselines always span at
			// least 100 bars.
			set { nMarketPeriod = Math.Max(100, value); }
		}
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> RangeLine
		{
			// Values are indexed in AddPlot order; 2 is RangeLine.
			get { return Values[2]; }
		}
		#region Plots
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> Range
		{
			// Index 1 holds the range bars written each bar in OnBarUpdate.
			get { return Values[1]; }
		}
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> Range1
		{
			// Index 0 holds the projection, written only by the projection pass.
			get { return Values[0]; }
		}
        #endregion
        [Display(Name="Projection Ahead", Order=3, GroupName="Projection")]
		public int ProjectionInDays
		{
			get { return nProjectionInDays; }
			// Days added to each bar's time to find where its Range is projected; at least 1.
			set { nProjectionInDays = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Crossover Line", GroupName="Crossover Line", Order=0)]
		public bool DisplayCrossoverLine
		{
			get { return bDisplayCrossoverLine; }
			set { bDisplayCrossoverLine = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Display Vertical Crossover Line", GroupName="Crossover Line", Order=1)]
		public bool DisplayCrossOverVerticalLine
		{
			get { return bDisplayCrossOverVerticalLine; }
			// Enables a vertical line on each bar that touches the baseline.
			set { bDisplayCrossOverVerticalLine = value; }
		}
		[Display(Name="Number of Lines Drawn", Order=2, GroupName="Crossover Line")]
		public int NumberOfLines
		{
			get { return nNumberOfLines; }
			// Size of the crossover line tag ring; at least 1.
			set { nNumberOfLines = Math.Max(1, value); }
		}
		[Display(Name = "Crossover Buy Color", Description = "", GroupName = "Crossover Line", Order=3)]
		[XmlIgnore()]
		public Brush CrossOverBuyColor
		{
			get {return this.eCrossOverBuyColor;}
			set {this.eCrossOverBuyColor = value;}
		}
		[Browsable(false)]
		public string eCrossOverBuyColorSerialize
		{
			get { return Serialize.BrushToString(this.eCrossOverBuyColor); }
			set { this.eCrossOverBuyColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Line Style", GroupName="Crossover Line", Order=4)]
		public DashStyleHelper CrossoverBuyLineStyle
		{
			get { return eCrossoverBuyLineStyle; }
			set { eCrossoverBuyLineStyle = value; }
		}
		[Display(Name="Line Width", Order=5, GroupName="Crossover Line")]
		public int CrossoverBuyLineThickness
		{
			get { return nCrossoverBuyLineThickness; }
			set { nCrossoverBuyLineThickness = Math.Max(1, value); }
		}
		[Display(Name = "Crossover Sell Color", Description = "", GroupName = "Crossover Line", Order=6)]
		[XmlIgnore()]
		public Brush CrossOverSellColor
		{
			get {return this.eCrossOverSellColor;}
			set {this.eCrossOverSellColor = value;}
		}
		[Browsable(false)]
		public string eCrossOverSellColorSerialize
		{
			get { return Serialize.BrushToString(this.eCrossOverSellColor); }
			set { this.eCrossOverSellColor = Serialize.StringToBrush(value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Line Style", GroupName="Crossover Line", Order=7)]
		public DashStyleHelper CrossoverSellLineStyle
		{
			get { return eCrossoverSellLineStyle; }
			set { eCrossoverSellLineStyle = value; }
		}
		[Display(Name="Line Width", Order=8, GroupName="Crossover Line")]
		public int CrossoverSellLineThickness
		{
			get { return nCrossoverSellLineThickness; }
			set { nCrossoverSellLineThickness = Math.Max(1, value); }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName="Template", Order=1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			// Both template flags are acted on in State.Configure.
			set { bSaveTemplate = value; }
		}
		[Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName="Template", Order=2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Template", Order=3)]
		public string ReportName
		{
			get { return sReportName; }
			// Also forms the template file name, so each report name maps to its own file.
			set { sReportName = value; }
		}
		#endregion
		#region Command
		/// <summary>
		/// Writes the current settings as one comma-separated line to a fixed folder under the user
		/// profile's Documents. It creates the folder if needed and overwrites any file with the
		/// same report name. Field order is the contract with readParameters, which reads the
		/// fields back by index 0 to 39.
		/// </summary>
		public void SaveTemplateParameters()
		{
			string desktopPath			= System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");
			if( !Directory.Exists(desktopPath) )
			{   
			Directory.CreateDirectory(desktopPath);
			}
			var DataFileName		= "";
			StreamWriter DataFile	= new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv"));
			// Brushes are written with their ToString text, the form FindColor matches, and enums
			// by name, the form FindDashStyleValue and GetEnumType match. Shift bars, the
			// time-line-on-chart flag, the vertical crossover flag and the transition settings are
			// not in the line.
			DataFileName = eRangeColor + "," +
			nLineThickness + "," +
			nMarketOpacity + "," +
			bDisplayRangeBars + "," +
			eCrossOverColor + "," +
			eRangeLineStyle + "," +
			eHorizontalLineColor + "," +
			eHorizontalLineStyle + "," +
			nHorizontalLineThickness + "," +
			eBackGroundUpColor + "," +
			eBackGroundDownColor + "," +
			eBackGroundEarlyTransition + "," +
			eBackGroundLateTransition + "," +
			nBackGroundOpacity + "," +
			bInvertProjection + "," +
			bDisplayProjection + "," +
			eProjectionColor + "," +
			eTimeColor + "," +
			nTimeFontSize + "," +
			nTimeOffset + "," +
			nTimeRangeTickAllowance + "," +
			eRangeLineColor + "," +
			nRangeLineThickness + "," +
			eTrendChangeUpColor + "," +
			eTrendChangeDownColor + "," +
			eTrendChangeLineStyle + "," +
			nTrendChangeLineThickness + "," +
			bShowTranistionOnIndicator + "," +
			bShowTranistionOnChart + "," +
			eMarketType + "," +
			nMarketPeriod + "," +
			nProjectionInDays + "," +
			bDisplayCrossoverLine + "," +
			nNumberOfLines + "," +
			eCrossOverBuyColor + "," +
			eCrossoverBuyLineStyle + "," +
			nCrossoverBuyLineThickness + "," +
			eCrossOverSellColor + "," +
			eCrossoverSellLineStyle + "," +
			nCrossoverSellLineThickness;
			DataFile.WriteLine(DataFileName);
			DataFile.Close();
		}
		/// <summary>
		/// Reads the first line of the template file and assigns each field by position, straight
		/// to the backing fields, so the property setters' limits are not applied. When the file
		/// does not exist, it returns false and leaves every field as it was.
		/// </summary>
		public bool readParameters()
		{
			char [] delimiters	= new char[] { ',' };
			var		TempFile	= System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv");
			if (System.IO.File.Exists(TempFile) == true)
			{
				StreamReader	DataFile = new StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv"));
				string				CurrentLine = DataFile.ReadLine();
				// Empty entries are dropped, so an empty field would shift every later index by
				// one. The local array named Values hides the indicator's plot Values inside this
				// method.
				string [] Values	= CurrentLine.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
				eRangeColor			= FindColor(Values[0]);
				nLineThickness		= Int32.Parse(Values[1]);
				nMarketOpacity		= Int32.Parse(Values[2]);
				bDisplayRangeBars	= Boolean.Parse(Values[3]);
				eCrossOverColor		= FindColor(Values[4]);
				eRangeLineStyle		= FindDashStyleValue(Values[5]);
				eHorizontalLineColor	= FindColor(Values[6]);
				eHorizontalLineStyle	= FindDashStyleValue(Values[7]);
				nHorizontalLineThickness	= Int32.Parse(Values[8]);
				eBackGroundUpColor			= FindColor(Values[9]);
				eBackGroundDownColor		= FindColor(Values[10]);
				eBackGroundEarlyTransition	= FindColor(Values[11]);
				eBackGroundLateTransition	= FindColor(Values[12]);
				nBackGroundOpacity			= Int32.Parse(Values[13]);
				bInvertProjection			= Boolean.Parse(Values[14]);
				bDisplayProjection			= Boolean.Parse(Values[15]);
				eProjectionColor			= FindColor(Values[16]);
				eTimeColor					= FindColor(Values[17]);
				nTimeFontSize				= Int32.Parse(Values[18]);
				
				nTimeOffset					= Int32.Parse(Values[19]);
				nTimeRangeTickAllowance		= Int32.Parse(Values[20]);
				eRangeLineColor				= FindColor(Values[21]);
				nRangeLineThickness			= Int32.Parse(Values[22]);
				eTrendChangeUpColor			= FindColor(Values[23]);
				eTrendChangeDownColor		= FindColor(Values[24]); 
				eTrendChangeLineStyle		= FindDashStyleValue(Values[25]);
				nTrendChangeLineThickness	= Int32.Parse(Values[26]);
				bShowTranistionOnIndicator	= Boolean.Parse(Values[27]);
				bShowTranistionOnChart		= Boolean.Parse(Values[28]);
				// Any name other than the three enum members comes back as VWAP.
				eMarketType					= GetEnumType(Values[29]);
				nMarketPeriod				= Int32.Parse(Values[30]);
				nProjectionInDays			= Int32.Parse(Values[31]);
				bDisplayCrossoverLine		= Boolean.Parse(Values[32]);
				nNumberOfLines				= Int32.Parse(Values[33]);
				eCrossOverBuyColor			= FindColor(Values[34]);
				eCrossoverBuyLineStyle		= FindDashStyleValue(Values[35]);
				nCrossoverBuyLineThickness	= Int32.Parse(Values[36]);
				eCrossOverSellColor			= FindColor(Values[37]);
				eCrossoverSellLineStyle		= FindDashStyleValue(Values[38]);
				nCrossoverSellLineThickness	= Int32.Parse(Values[39]);
				DataFile.Close();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Maps an enum name back to a DashStyleHelper. Any string not listed, including null,
		/// yields Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper		sPlotStyle		= DashStyleHelper.Solid;
			if (sEnumType == "Solid")
			{
				sPlotStyle			= DashStyleHelper.Solid;
			}
			if (sEnumType == "Dash")
			{
				sPlotStyle			= DashStyleHelper.Dash;
			}
			if (sEnumType == "DashDotDot")
			{
				sPlotStyle			= DashStyleHelper.DashDotDot;
			}
			if (sEnumType == "Dot")
			{
				sPlotStyle			= DashStyleHelper.Dot;
			}
			if (sEnumType == "DashDot")
			{
				sPlotStyle			= DashStyleHelper.DashDot;
			}
			return sPlotStyle;
		}
		/// <summary>
		/// Same lookup for the baseline type; anything unrecognised returns VWAP.
		/// </summary>
		private	eEnumMarketScannerType GetEnumType(string sEnumType)
		{   
			if (sEnumType == "VWAP"	)
			{
				return eEnumMarketScannerType.VWAP	;
			}
			if (sEnumType == "SMA")
			{
				return eEnumMarketScannerType.SMA	;
			}
			if (sEnumType == "EMA")
			{
				return eEnumMarketScannerType.EMA;
			}
			return eEnumMarketScannerType.VWAP	;
		}		
		/// <summary>
		/// Same pattern for PlotStyle names, defaulting to Line when nothing matches.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{   
			PlotStyle		sPlotStyle		= PlotStyle.Line;
			if (sEnumType == "Line"	)
			{
				sPlotStyle			= PlotStyle.Line	;
			}
			if (sEnumType == "Bar")
			{
				sPlotStyle			= PlotStyle.Bar;
			}
			if (sEnumType == "Block")
			{
				sPlotStyle			= PlotStyle.Block	;
			}
			if (sEnumType == "Cross")
			{
				sPlotStyle			= PlotStyle.Cross	;
			}
			if (sEnumType == "Dot")
			{
				sPlotStyle			= PlotStyle.Dot	;
			}
			if (sEnumType == "Hash")
			{
				sPlotStyle			= PlotStyle.Hash;
			}
			if (sEnumType == "HLine")
			{
				sPlotStyle			= PlotStyle.HLine;
			}
			if (sEnumType == "Square")
			{
				sPlotStyle			= PlotStyle.Square	;
			}
			if (sEnumType == "TriangleDown")
			{
				sPlotStyle			= PlotStyle.TriangleDown;
			}
			if (sEnumType == "TriangleLeft")
			{
				sPlotStyle			= PlotStyle.TriangleLeft;
			}
			if (sEnumType == "TriangleRight")
			{
				sPlotStyle			= PlotStyle.TriangleRight	;
			}
			if (sEnumType == "TriangleUp")
			{
				sPlotStyle			= PlotStyle.TriangleUp;
			}
			return sPlotStyle;
		}
		/// <summary>
		/// Maps a brush's ToString text back to one of the shared named brushes. A string not in
		/// the list, such as one for a custom color, returns Green. Every test runs, so where the
		/// same string appears twice the later branch wins.
		/// </summary>
		public Brush FindColor(string sColor)
		{   
			Brush		sBrushColor		= Brushes.Green;
			if (sColor == "#FFF0F8FF")
			{
				sBrushColor				= Brushes.AliceBlue	;
			}
			if (sColor == "#FFFAEBD7")
			{
				sBrushColor				= Brushes.AntiqueWhite	;
			}
			if (sColor == "#FF00FFFF")
			{
				sBrushColor				= Brushes.Aqua	;
			}			
			if (sColor == "#FF7FFFD4")
			{
				sBrushColor				= Brushes.Aquamarine	;
			}
			if (sColor == "#FFF0FFFF")
			{
				sBrushColor				= Brushes.Azure	;
			}
			if (sColor == "#FFF5F5DC")
			{
				sBrushColor				= Brushes.Beige	;
			}
			if (sColor == "#FFFFE4C4")
			{
				sBrushColor				= Brushes.Bisque	;
			}
			if (sColor == "#FF000000")
			{
				sBrushColor				= Brushes.Black	;
			}
			if (sColor == "#FFFFEBCD")
			{
				sBrushColor				= Brushes.BlanchedAlmond	;
			}
			if (sColor == "#FF0000FF")
			{
				sBrushColor				= Brushes.Blue	;
			}
			if (sColor == "#FF8A2BE2")
			{
				sBrushColor				= Brushes.BlueViolet	;
			}
			if (sColor == "#FFA52A2A")
			{
				sBrushColor				= Brushes.Brown	;
			}
			if (sColor == "#FFDEB887")
			{
				sBrushColor				= Brushes.BurlyWood	;
			}
			if (sColor == "#FF5F9EA0")
			{
				sBrushColor				= Brushes.CadetBlue	;
			}
			if (sColor == "#FF7FFF00")
			{
				sBrushColor				= Brushes.Chartreuse	;
			}
			if (sColor == "#FFD2691E")
			{
				sBrushColor				= Brushes.Chocolate	;
			}
			if (sColor == "#FFFF7F50")
			{
				sBrushColor				= Brushes.Coral	;
			}
			if (sColor == "#FF6495ED")
			{
				sBrushColor				= Brushes.CornflowerBlue;
			}
			if (sColor == "#FFFFF8DC")
			{
				sBrushColor				= Brushes.Cornsilk	;
			}
			if (sColor == "#FFDC143C")
			{
				sBrushColor				= Brushes.Crimson	;
			}
			// This string was already tested above; as the later test, this branch is the one that
			// takes effect.
			if (sColor == "#FF00FFFF")
			{
				sBrushColor				= Brushes.Cyan	;
			}
			if (sColor == "#FF00008B")
			{
				sBrushColor				= Brushes.DarkBlue	;
			}
			if (sColor == "#FF008B8B")
			{
				sBrushColor				= Brushes.DarkCyan	;
			}
			if (sColor == "#FFB8860B")
			{
				sBrushColor				= Brushes.DarkGoldenrod	;
			}
			if (sColor == "#FFA9A9A9")
			{
				sBrushColor				= Brushes.DarkGray	;
			}
			if (sColor == "#FF006400")
			{
				sBrushColor				= Brushes.DarkGreen	;
			}
			if (sColor == "#FFBDB76B")
			{
				sBrushColor				= Brushes.DarkKhaki	;
			}
			if (sColor == "#FF8B008B")
			{
				sBrushColor				= Brushes.DarkMagenta	;
			}
			if (sColor == "#FF556B2F")
			{
				sBrushColor				= Brushes.DarkOliveGreen;
			}
			if (sColor == "#FFFF8C00")
			{
				sBrushColor				= Brushes.DarkOrange	;
			}
			if (sColor == "#FF9932CC")
			{
				sBrushColor				= Brushes.DarkOrchid	;
			}
			if (sColor == "#FF8B0000")
			{
				sBrushColor				= Brushes.DarkRed	;
			}
			if (sColor == "#FFE9967A")
			{
				sBrushColor				= Brushes.DarkSalmon	;
			}
			if (sColor == "#FF8FBC8F")
			{
				sBrushColor				= Brushes.DarkSeaGreen	;
			}
			if (sColor == "#FF483D8B")
			{
				sBrushColor				= Brushes.DarkSlateBlue	;
			}
			if (sColor == "#FF2F4F4F")
			{
				sBrushColor				= Brushes.DarkSlateGray	;
			}
			if (sColor == "#FF00CED1")
			{
				sBrushColor				= Brushes.DarkTurquoise	;
			}
			if (sColor == "#FF9400D3")
			{
				sBrushColor				= Brushes.DarkViolet	;
			}
			if (sColor == "#FFFF1493")
			{
				sBrushColor				= Brushes.DeepPink	;
			}
			if (sColor == "#FF00BFFF")
			{
				sBrushColor				= Brushes.DeepSkyBlue	;
			}
			if (sColor == "#FF696969")
			{
				sBrushColor				= Brushes.DimGray	;
			}
			if (sColor == "#FF1E90FF")
			{
				sBrushColor				= Brushes.DodgerBlue	;
			}
			if (sColor == "#FFB22222")
			{
				sBrushColor				= Brushes.Firebrick	;
			}
			if (sColor == "#FFFFFAF0")
			{
				sBrushColor				= Brushes.FloralWhite	;
			}
			if (sColor == "#FF228B22")
			{
				sBrushColor				= Brushes.ForestGreen	;
			}
			if (sColor == "#FFFF00FF")
			{
				sBrushColor				= Brushes.Fuchsia	;
			}
			if (sColor == "#FFDCDCDC")
			{
				sBrushColor				= Brushes.Gainsboro	;
			}
			if (sColor == "#FFF8F8FF")
			{
				sBrushColor				= Brushes.GhostWhite	;
			}
			if (sColor == "#FFFFD700")
			{
				sBrushColor				= Brushes.Gold		;
			}
			if (sColor == "#FFDAA520")
			{
				sBrushColor				= Brushes.Goldenrod	;
			}
			if (sColor == "#FF808080")
			{
				sBrushColor				= Brushes.Gray	;
			}
			if (sColor == "#FF008000")
			{
				sBrushColor				= Brushes.Green	;
			}
			if (sColor == "#FFADFF2F")
			{
				sBrushColor				= Brushes.GreenYellow	;
			}
			if (sColor == "#FFF0FFF0")
			{
				sBrushColor				= Brushes.Honeydew	;
			}
			if (sColor == "#FFFF69B4")
			{
				sBrushColor				= Brushes.HotPink	;
			}
			if (sColor == "#FFCD5C5C")
			{
				sBrushColor				= Brushes.IndianRed	;
			}
			if (sColor == "#FF4B0082")
			{
				sBrushColor				= Brushes.Indigo	;
			}
			if (sColor == "#FFFFFFF0")
			{
				sBrushColor				= Brushes.Ivory	;
			}
			if (sColor == "#FFF0E68C")
			{
				sBrushColor				= Brushes.Khaki	;
			}
			if (sColor == "#FFE6E6FA")
			{
				sBrushColor				= Brushes.Lavender	;
			}
			if (sColor == "#FFFFF0F5")
			{
				sBrushColor				= Brushes.LavenderBlush	;
			}
			if (sColor == "#FF7CFC00")
			{
				sBrushColor				= Brushes.LawnGreen	;
			}
			if (sColor == "#FFFFFACD")
			{
				sBrushColor				= Brushes.LemonChiffon	;
			}
			if (sColor == "#FFADD8E6")
			{
				sBrushColor				= Brushes.LightBlue	;
			}
			if (sColor == "#FFF08080")
			{
				sBrushColor				= Brushes.LightCoral	;
			}
			if (sColor == "#FFE0FFFF")
			{
				sBrushColor				= Brushes.LightCyan	;
			}
			if (sColor == "#FFFAFAD2")
			{
				sBrushColor				= Brushes.LightGoldenrodYellow;
			}
			if (sColor == "#FFD3D3D3")
			{
				sBrushColor				= Brushes.LightGray	;
			}
			if (sColor == "#FF90EE90")
			{
				sBrushColor				= Brushes.LightGreen	;
			}
			if (sColor == "#FFFFB6C1")
			{
				sBrushColor				= Brushes.LightPink	;
			}
			if (sColor == "#FFFFA07A")
			{
				sBrushColor				= Brushes.LightSalmon	;
			}
			if (sColor == "#FF20B2AA")
			{
				sBrushColor				= Brushes.LightSeaGreen	;
			}
			if (sColor == "#FF87CEFA")
			{
				sBrushColor				= Brushes.LightSkyBlue	;
			}
			if (sColor == "#FF778899")
			{
				sBrushColor				= Brushes.LightSlateGray;
			}
			if (sColor == "#FFB0C4DE")
			{
				sBrushColor				= Brushes.LightSteelBlue;
			}
			if (sColor == "#FFFFFFE0")
			{
				sBrushColor				= Brushes.LightYellow;
			}
			if (sColor == "#FF00FF00")
			{
				sBrushColor				= Brushes.Lime;
			}
			if (sColor == "#FF32CD32")
			{
				sBrushColor				= Brushes.LimeGreen	;
			}
			if (sColor == "#FFFAF0E6")
			{
				sBrushColor				= Brushes.Linen	;
			}
			// This string was already tested above; as the later test, this branch is the one that
			// takes effect.
			if (sColor == "#FFFF00FF")
			{
				sBrushColor				= Brushes.Magenta	;
			}
			if (sColor == "#FF800000")
			{
				sBrushColor				= Brushes.Maroon	;
			}
			if (sColor == "#FF66CDAA")
			{
				sBrushColor				= Brushes.MediumAquamarine;
			}
			if (sColor == "#FF0000CD")
			{
				sBrushColor				= Brushes.MediumBlue;
			}
			if (sColor == "#FFBA55D3")
			{
				sBrushColor				= Brushes.MediumOrchid;
			}
			if (sColor == "#FF9370DB")
			{
				sBrushColor				= Brushes.MediumPurple;
			}
			if (sColor == "#FF3CB371")
			{
				sBrushColor				= Brushes.MediumSeaGreen;
			}
			if (sColor == "#FF7B68EE")
			{
				sBrushColor				= Brushes.MediumSlateBlue;
			}
			if (sColor == "#FF00FA9A")
			{
				sBrushColor				= Brushes.MediumSpringGreen;
			}
			if (sColor == "#FF48D1CC")
			{
				sBrushColor				= Brushes.MediumTurquoise	;
			}
			if (sColor == "#FFC71585")
			{
				sBrushColor				= Brushes.MediumVioletRed	;
			}
			if (sColor == "#FF191970")
			{
				sBrushColor				= Brushes.MidnightBlue	;
			}
			if (sColor == "#FFF5FFFA")
			{
				sBrushColor				= Brushes.MintCream			;
			}
			if (sColor == "#FFFFE4E1")
			{
				sBrushColor				= Brushes.MistyRose	;
			}
			if (sColor == "#FFFFE4B5")
			{
				sBrushColor				= Brushes.Moccasin	;
			}
			if (sColor == "#FFFFDEAD")
			{
				sBrushColor				= Brushes.NavajoWhite	;
			}
			if (sColor == "#FF000080")
			{
				sBrushColor				= Brushes.Navy	;
			}
			if (sColor == "#FFFDF5E6")
			{
				sBrushColor				= Brushes.OldLace			;
			}
			if (sColor == "#FF808000")
			{
				sBrushColor				= Brushes.Olive	;
			}
			if (sColor == "#FF6B8E23")
			{
				sBrushColor				= Brushes.OliveDrab		;
			}
			if (sColor == "#FFFFA500")
			{
				sBrushColor				= Brushes.Orange		;
			}
			if (sColor == "#FFFF4500")
			{
				sBrushColor				= Brushes.OrangeRed		;
			}
			if (sColor == "#FFDA70D6")
			{
				sBrushColor				= Brushes.Orchid	;
			}
			if (sColor == "#FFEEE8AA")
			{
				sBrushColor				= Brushes.PaleGoldenrod	;
			}
			if (sColor == "#FF98FB98")
			{
				sBrushColor				= Brushes.PaleGreen	;
			}
			if (sColor == "#FFAFEEEE")
			{
				sBrushColor				= Brushes.PaleTurquoise	;
			}
			if (sColor == "#FFDB7093")
			{
				sBrushColor				= Brushes.PaleVioletRed;
			}
			if (sColor == "#FFFFEFD5")
			{
				sBrushColor				= Brushes.PapayaWhip;
			}
			if (sColor == "#FFFFDAB9")
			{
				sBrushColor				= Brushes.PeachPuff;
			}
			if (sColor == "#FFCD853F")
			{
				sBrushColor				= Brushes.Peru	;
			}
			if (sColor == "#FFFFC0CB")
			{
				sBrushColor				= Brushes.Pink	;
			}
			if (sColor == "#FFDDA0DD")
			{
				sBrushColor				= Brushes.Plum	;
			}
			if (sColor == "#FFB0E0E6")
			{
				sBrushColor				= Brushes.PowderBlue	;
			}
			if (sColor == "#FF800080")
			{
				sBrushColor				= Brushes.Purple	;
			}
			if (sColor == "#FFFF0000")
			{
				sBrushColor				= Brushes.Red	;
			}
			if (sColor == "#FFBC8F8F")
			{
				sBrushColor				= Brushes.RosyBrown;
			}
			if (sColor == "#FF4169E1")
			{
				sBrushColor				= Brushes.RoyalBlue;
			}
			if (sColor == "#FF8B4513")
			{
				sBrushColor				= Brushes.SaddleBrown;
			}
			if (sColor == "#FFFA8072")
			{
				sBrushColor				= Brushes.Salmon			;
			}
			if (sColor == "#FFF4A460")
			{
				sBrushColor				= Brushes.SandyBrown		;
			}
			if (sColor == "#FF2E8B57")
			{
				sBrushColor				= Brushes.SeaGreen			;
			}
			if (sColor == "#FFFFF5EE")
			{
				sBrushColor				= Brushes.SeaShell			;
			}
			if (sColor == "#FFA0522D")
			{
				sBrushColor				= Brushes.Sienna			;
			}
			if (sColor == "#FFC0C0C0")
			{
				sBrushColor				= Brushes.Silver			;
			}
			if (sColor == "#FF87CEEB")
			{
				sBrushColor				= Brushes.SkyBlue			;
			}
			if (sColor == "#FF6A5ACD")
			{
				sBrushColor				= Brushes.SlateBlue			;
			}
			if (sColor == "#FF708090")
			{
				sBrushColor				= Brushes.SlateGray			;
			}
			if (sColor == "#FFFFFAFA")
			{
				sBrushColor				= Brushes.Snow				;
			}
			if (sColor == "#FF00FF7F")
			{
				sBrushColor				= Brushes.SpringGreen		;
			}
			if (sColor == "#FF4682B4")
			{
				sBrushColor				= Brushes.SteelBlue		;
			}
			if (sColor == "#FFD2B48C")
			{
				sBrushColor				= Brushes.Tan		;
			}
			if (sColor == "#FF008080")
			{
				sBrushColor				= Brushes.Teal		;
			}
			if (sColor == "#FFD8BFD8")
			{
				sBrushColor				= Brushes.Thistle	;
			}
			if (sColor == "#FFFF6347")
			{
				sBrushColor				= Brushes.Tomato	;
			}
			if (sColor == "#00FFFFFF")
			{
				sBrushColor				= Brushes.Transparent;
			}
			if (sColor == "#FF40E0D0")
			{
				sBrushColor				= Brushes.Turquoise	;
			}
			if (sColor == "#FFEE82EE")
			{
				sBrushColor				= Brushes.Violet	;
			}
			if (sColor == "#FFF5DEB3")
			{
				sBrushColor				= Brushes.Wheat		;
			}
			if (sColor == "#FFFFFFFF")
			{
				sBrushColor				= Brushes.White		;
			}
			if (sColor == "#FFF5F5F5")
			{
				sBrushColor				= Brushes.WhiteSmoke;
			}
			if (sColor == "#FFFFFF00")
			{
				sBrushColor				= Brushes.Yellow;
			}
			if (sColor == "#FF9ACD32")
			{
				sBrushColor				= Brushes.YellowGreen;
			}

			return sBrushColor;
		}	
		#endregion custom code
		#region Initialize
		//		Range
		private	Brush					eRangeColor	 		= Brushes.RoyalBlue;
		/// <summary>
		/// Backing fields for the properties. Their initializers are the starting values, and
		/// SetDefaults builds the plot strokes from them.
		/// </summary>
		private int						nLineThickness	 	= 3;
		private	int						nMarketOpacity	 	= 40;
		bool							bDisplayRangeBars	= true;
		private	Brush					eCrossOverColor	 	= Brushes.White;
		/// <summary>
		/// No initializer, so the range line style starts at the enum's default value.
		/// </summary>
		private	DashStyleHelper			eRangeLineStyle;
		//		Horizontal Line
		private	Brush					eHorizontalLineColor= Brushes.White;
		private	int						nHorizontalLineThickness		= 2;
		private	DashStyleHelper			eHorizontalLineStyle;
		//		Background Colors
		private	Brush					eBackGroundUpColor		= Brushes.Green;
		private	Brush					eBackGroundDownColor	= Brushes.Red;
		private	Brush					eBackGroundEarlyTransition	= Brushes.Yellow;
		private	Brush					eBackGroundLateTransition	= Brushes.Orange;
		/// <summary>
		/// Percent, divided by 100 when the background brush is built.
		/// </summary>
		private	int						nBackGroundOpacity		= 15;
		private	int						nShiftBars;
		private	bool					bInvertProjection;
		private	bool					bDisplayProjection		= true;
		private	Brush					eProjectionColor		= Brushes.Red;
		private	Brush					eTimeColor				= Brushes.White;
		private	int						nTimeFontSize			= 12;
		private	int						nTimeOffset				= 10;
		private	int						nTimeRangeTickAllowance	= 15;
		private	bool					bDrawTimeLineOnChart;
		//		Range Line
		private	Brush					eRangeLineColor			= Brushes.Orange;
		private	int						nRangeLineThickness		= 2;
		private	Brush					eTrendChangeUpColor		= Brushes.Green;
		private	Brush					eTrendChangeDownColor	= Brushes.Red;
		private	DashStyleHelper			eTrendChangeLineStyle	= DashStyleHelper.Dash;
		private	int						nTrendChangeLineThickness		= 1;
		private	bool					bDisplayCrossOverLine;
		/// <summary>
		/// Ticks on either side of the baseline that count as transition.
		/// </summary>
		private	int						nTransitionRange			= 1;
		private	int						nMajorTrendOpacity		= 10;
		private	Brush					pMajorTrendColor		= Brushes.BurlyWood;	
		private	bool					bShowTranistionOnIndicator;
		private	bool					bShowTranistionOnChart;
		#region Market
		/// <summary>
		/// Used as the SMA or EMA period. The property setter would raise anything under 100.
		/// </summary>
		private	int						nMarketPeriod 	= 120;
		#endregion
		#region Projection
		/// <summary>
		/// Days ahead for the projection; also shifts the peak-time labels.
		/// </summary>
		private	int						nProjectionInDays 	= 7;
		#endregion
		#region Crossover Line
		private	bool					bDisplayCrossoverLine;
		private	bool					bDisplayCrossOverVerticalLine;
		/// <summary>
		/// Number of crossover line tags kept before the oldest is replaced.
		/// </summary>
		private	int						nNumberOfLines	 	= 2;
		private	Brush					eCrossOverBuyColor 				= Brushes.Green;
		private	DashStyleHelper			eCrossoverBuyLineStyle		= DashStyleHelper.DashDotDot;
		private int						nCrossoverBuyLineThickness					= 1;
		private	Brush					eCrossOverSellColor 				= Brushes.Red;
		private	DashStyleHelper			eCrossoverSellLineStyle		= DashStyleHelper.DashDotDot;
		private int						nCrossoverSellLineThickness					= 1;
		#endregion
		#region Template
		private	bool					bSaveTemplate;
		private	bool					bLoadTemplate;
		/// <summary>
		/// Default report name, which becomes part of the template file name.
		/// </summary>
		private string					sReportName	 		= "OBVIVAN_MarketScanner Report";
		#endregion
		#endregion
	}
}
#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Cache of created instances, shared by the factory methods below.
		/// </summary>
		private OBVIVAN_MarketScanner[] cacheOBVIVAN_MarketScanner;
		public OBVIVAN_MarketScanner OBVIVAN_MarketScanner()
		{
			// Uses the hosting script's Input series.
			return OBVIVAN_MarketScanner(Input);
		}

		public OBVIVAN_MarketScanner OBVIVAN_MarketScanner(ISeries<double> input)
		{
			// Scans for an instance whose input matches and reuses it. Otherwise CacheIndicator
			// creates one and adds it to the array.
			if (cacheOBVIVAN_MarketScanner != null)
				for (int idx = 0; idx < cacheOBVIVAN_MarketScanner.Length; idx++)
					if (cacheOBVIVAN_MarketScanner[idx] != null && cacheOBVIVAN_MarketScanner[idx].EqualsInput(input))
						return cacheOBVIVAN_MarketScanner[idx];
			return CacheIndicator<OBVIVAN_MarketScanner>(new OBVIVAN_MarketScanner(), input, ref cacheOBVIVAN_MarketScanner);
		}
	}
}

#endregion
