/*
 * Builds a chart overlay on NinjaTrader that scales the gap between a 10-period and a 50-period
 * EMA into the MajorTrend plot, and treats each change of its sign as a crossover. OnBarUpdate
 * does the trend work on the first tick of each primary-series bar. There it colors candles and
 * plots, draws crossover lines, a support/resistance line and tick-range labels, and appends one
 * SwingInformation record per crossover. On later ticks of the bar it tracks the swing extreme and
 * shows live excursion figures. Fields such as dStartPrice, dHighLowPrice, dEntryPrice and
 * bIsUptrend carry swing state from call to call, so crossover handling runs before extreme
 * tracking within a bar. During Configure, settings can be saved to a one-line CSV template and
 * read back from it, and writeSuperTrendTradeFile exports the collected swings to CSV.
 */
#region Using declarations

using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows.Controls;
using System.Collections.Generic;

#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	[Gui.CategoryOrder("Template", -1)]
	[Gui.CategoryOrder("Transition Trend", 3)]
	[Gui.CategoryOrder("Trade Logic", 4)]
	[Gui.CategoryOrder("Trend Background", 5)]
	[Gui.CategoryOrder("Major Trend", 2)]
		public class OBVIVAN_SuperTrend : Indicator
	{
		#region Variables
		
		/// <summary>
		/// One record per crossover, appended in OnBarUpdate and written out by
		/// writeSuperTrendTradeFile; it is a plain holder with public fields and no logic.
		/// </summary>
		public class SwingInformation
		{
			/// <summary>
			/// 1 for a crossover where MajorTrend turns positive, -1 where it turns negative.
			/// </summary>
			public	int TrendDirection;
			/// <summary>
			/// Size of the swing that ended at this crossover, in ticks, from the absolute gap
			/// between dHighLowPrice and dStartPrice.
			/// </summary>
			public	int NumberOfTicks;
			/// <summary>
			/// For the first record this is the crossover bar's time; for later records it is the
			/// StartTime of the record before, so each row spans from the previous crossover to
			/// this one.
			/// </summary>
			public	DateTime TimeStamp;
			/// <summary>
			/// The start price of the finished swing as held when the crossover fired.
			/// </summary>
			public	double StartPrice;
			/// <summary>
			/// Time of the bar on which this crossover was detected.
			/// </summary>
			public	DateTime StartTime;
			
			/// <summary>
			/// Copies each argument into the field of the same role, in the order direction, ticks,
			/// timestamp, start price, start time.
			/// </summary>
			public SwingInformation(int nTrendDirection, int nNumberOfTicks, DateTime tTimeStamp, double dStartPrice, DateTime tStartTime)
				{
					 TrendDirection = nTrendDirection;
					 NumberOfTicks = nNumberOfTicks;
					 TimeStamp = tTimeStamp;
					 StartPrice = dStartPrice;
					 StartTime = tStartTime;
				}
		}
		
		/// <summary>
		/// Suffix for the "Cross" drawing tags; it only grows, so every vertical line gets a tag of
		/// its own and none replaces an earlier one.
		/// </summary>
		private int nCrossCount = 0;

		/// <summary>
		/// True while the last seen crossover took MajorTrend above zero; the two crossover tests
		/// flip it, so each sign change fires exactly once.
		/// </summary>
		private bool bSuperTrendCrossedUp = false;
		/// <summary>
		/// Current and previous EMA(20) values, read on each new bar and compared only by the
		/// candle-color test.
		/// </summary>
		private double dEMA20 = 0;
		private double dEMA20Old= 0;
		/// <summary>
		/// Live excursion in ticks: nTicksProfit is the distance from dEntryPrice to Close,
		/// nTotalTicksProfit the largest favourable distance seen since the last reset.
		/// </summary>
		private int nTicksProfit = 0;	
		private int nTotalTicksProfit = 0;	
		/// <summary>
		/// Reference price for the live figures, set to the crossover bar's Low or High.
		/// </summary>
		private double dEntryPrice;	
		/// <summary>
		/// Bar index of the last crossover label; starts at 1 and is used to place the next label
		/// midway between crossovers.
		/// </summary>
		private int nLastCurrentBarLocation = 1;	
		/// <summary>
		/// Level of the horizontal CrossOverPrice plot, taken from the bar where the last crossover
		/// set it.
		/// </summary>
		private double dSuperTrendCrossoverPrice;	
		/// <summary>
		/// Stays false until the first crossover runs its block; until then no crossover price is
		/// plotted, no range label is drawn and the down branch skips its line and record.
		/// </summary>
		private bool bSuperTrendCrossoverPriceActivated = false;
		/// <summary>
		/// dStartPrice is where the current swing is measured from and dHighLowPrice is its running
		/// extreme; their gap in ticks becomes the label and NumberOfTicks.
		/// </summary>
		private double dStartPrice;
		private double dHighLowPrice;
		/// <summary>
		/// False after a crossover where MajorTrend turns positive and true after one where it
		/// turns negative; it decides whether highs or lows are tracked and which colors apply.
		/// </summary>
		private bool bIsUptrend = false ;
		/// <summary>
		/// This 10-point font is replaced by a 12-point one in SetDefaults.
		/// </summary>
		private SimpleFont fTextFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true, };
		private bool bDataLoaded = false;
		/// <summary>
		/// Grows by one entry per recorded crossover and is never cleared in this class.
		/// </summary>
		private List<SwingInformation> lSwingInformation = new List<SwingInformation>();
		#endregion
		
		#region OnStateChange() - Set up the Indicator
		//---------------------------------------------------------------------------------------
		// Indicator Set Up
		//---------------------------------------------------------------------------------------
		protected override void OnStateChange()
		{
			#region State: Set Defaults
			// SetDefaults sets the plots, their order and the default behavior before any user
			// settings are applied.
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_SuperTrend";
				// OnEachTick is what lets OnBarUpdate split into a first-tick branch for trend
				// logic and a branch for the remaining ticks of the bar.
				Calculate									= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= false;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				// The order of these AddPlot calls fixes Values[0], [1] and [2], which the
				// MajorTrend, CrossOverPrice and TrendLine properties read.
				AddPlot(new Stroke(Brushes.LimeGreen,0,3),PlotStyle.Line,"MajorTrend");
				AddPlot(new Stroke(Brushes.LimeGreen,0,3),PlotStyle.Hash,"CrossOverPrice");
				AddPlot(new Stroke(Brushes.LimeGreen,0,2),PlotStyle.Line,"TrendLine");
				// Plots cannot be edited in the UI; the CrossOverPrice plot's width and styles
				// come from the Price Line properties during Configure instead.
				ArePlotsConfigurable						= false;
				AreLinesConfigurable					= true;
				IsAutoScale								= false;
				// The labels and the live text all use this font.
				fTextFont									= new SimpleFont("Arial", 12) { Size = 12, Bold = true, };
				string sProductName									= @"GarsaLio";
				string sCompanyName									= @"LanteNia";
				string sEmail										= @"licensing@vendor.example";
				string sWebSite									= @"https://www.vendor.example";
				
				// Asks the platform to check a vendor license for this indicator using the four
				// strings above; the last argument is passed as null.
				VendorLicense(sCompanyName, sProductName, sWebSite, sEmail,null);
				//---------------------------------------------------------------------------------------
			}
			#endregion
			
			#region State: Configure
			else if (State == State.Configure)
				{
						// Blanks the display name once the indicator moves past SetDefaults.
						Name					= @"";
						
					// Saving runs before loading, so with both flags set the current values are
					// written and then read straight back from the same file.
					if(bSaveTemplate)
					{
							SaveTemplateParameters();
					}
					
					if(bLoadTemplate)
					{
						// The return value is ignored; with no template file present the current
						// settings simply stay as they are.
						readParameters();
					}
					
					// Setup Price Line Settings
					Plots[1].Width = nPriceLineWidth;
					// These plot settings are applied after any template load, so width, dash
					// style and plot style read from the file reach the CrossOverPrice plot.
					Plots[1].DashStyleHelper = ePriceLineStyle;
					Plots[1].PlotStyle = ePriceLinePlotStyle;

				}
			#endregion

			
				#endregion
		}

		#region OnBarUpdate() - Main Indicator Calculations
		//---------------------------------------------------------------------------------------
		// Main Indicator
		//---------------------------------------------------------------------------------------
		protected override void OnBarUpdate()
		{
			// Sets the flag when processing reaches the second-to-last bar of the loaded series;
			// it is set once and never cleared.
			if (CurrentBar == Bars.Count-2 && !bDataLoaded)
			{
				bDataLoaded = true;
			}
							
			// new bar
			if (IsFirstTickOfBar)
			{
				
				// Get EMA Slope (the slopes below read 10 bars back, so 10 bars must exist)
				if( CurrentBar > 9 && BarsInProgress == 0)
				{
					// EMA(20)[1] reads one bar back, which the CurrentBar > 9 guard already
					// allows.
					dEMA20 = EMA(20)[0];
					dEMA20Old = EMA(20)[1];
					
					// Candle Colors Based on EMA Current and Last Bar
					double dBarSize = High[0] - Low[0];
					// Each ratio places a price within the bar's range as a fraction from 0 to 1:
					// this one measures Open up from Low, the next measures Close up from Low, and
					// the two below measure the same prices down from High.
					double dBodyPositionBottom = (Open[0] - Low[0])/dBarSize; // top of the body
					double dBodyPosition2Bottom = (Close[0] - Low[0])/dBarSize; // bottom of the body

					double dBodyPositionTop = (High[0] - Open[0])/dBarSize;
					double dBodyPosition2Top = (High[0] - Close[0])/dBarSize;
					
					// Both Open and Close must lie at least this fraction of the range away from
					// the relevant end for a candle to be recolored.
					double dDifference = 0.45;
					
					double dEMA200CurrentSlope = Slope(EMA(200),10,0);
					double dEMA200LastSlope = Slope(EMA(200),10,1);
		

					double dEMA50CurrentSlope = Slope(EMA(50),10,0);
					double dEMA50LastSlope= Slope(EMA(50),10,1);
					

					
					double dEMA20CurrentSlope = Slope(EMA(20),10,0);
					double dEMA20LastSlope= Slope(EMA(20),10,1);

					
					// Worked example: Low 10, High 20, Open 15, Close 17 gives bottom ratios 0.5
					// and 0.7, both at least 0.45, so the bar takes pUptrendCandleColor while
					// EMA(20) is falling; when EMA(20) is flat or rising, Open and Close must
					// instead both sit at least 45% of the range below High to take
					// pDowntrendCandleColor.
					if(bShowCandleReversal)
					{
						// Candle Colors Based on EMA Current and Last Bar
						if (dEMA20 < dEMA20Old)
						{
							// Bar Color
							if(dBodyPositionBottom >= dDifference && dBodyPosition2Bottom  >= dDifference )
							{
									DrawOnPricePanel = true;
									BarBrushes[0] = pUptrendCandleColor;							
									CandleOutlineBrushes[0] = pUptrendCandleColor;
									DrawOnPricePanel = false;
							}
							
						}
						else
						{
							// Bar Color
							if(dBodyPositionTop >= dDifference && dBodyPosition2Top >= dDifference )
							{
									DrawOnPricePanel = true;
									BarBrushes[0] = pDowntrendCandleColor;							
									CandleOutlineBrushes[0] = pDowntrendCandleColor;
									DrawOnPricePanel = false;
							}
						}
						
					}
						
				}


				// PERFORM MAIN CODE IF ON PRIMARY SERIES!!!
				if (BarsInProgress == 0) 
				{
					/// Calculate MACD
					double dSuperTrend = (EMA(10)[0] - EMA(50)[0]) * 6.901217861975643;
					// The EMA(10) minus EMA(50) gap, scaled by the fixed factor above, becomes
					// MajorTrend; its sign drives the crossover tests, and its change from the
					// previous bar drives the angle coloring.
					MajorTrend[0] = dSuperTrend;
					
					// Display Trend Line
					if (bDisplayTrendLine)
					{
						// TrendLine follows EMA(120) and is written only while bDisplayTrendLine
						// is set.
						TrendLine[0] = EMA(120)[0];		
						
						// Needs at least one earlier bar because the comparison reads EMA(120)[1].
						if(CurrentBar > 1)
						{						
								// A flat EMA(120) counts as falling and gets the down color.
								if (EMA(120)[0] > EMA(120)[1])
								{
									PlotBrushes[2][0] = pPriceLineUpColor;
								}
								else
								{
									PlotBrushes[2][0] = pPriceLineDownColor;
								}
						}
					}
					
					// Test For Trend Reversal Up
					if(bSuperTrendCrossedUp == false && MajorTrend[0] > 0)
					{
						
						// Set Crossed Up to true
						bSuperTrendCrossedUp = true;
						
						// Draw line for crossover
						Draw.VerticalLine(this,"Cross"+ nCrossCount.ToString() ,Time[0], pCrossoverColor, DashStyleHelper.Solid,nCrossoverLineWidth);
						// Each crossover draws two vertical lines, one with DrawOnPricePanel false
						// and one with it true, each under its own "Cross" tag, so the counter
						// grows by two per crossover and earlier lines stay on the chart.
						nCrossCount++;
					
						DrawOnPricePanel = true;
						Draw.VerticalLine(this,"Cross"+ nCrossCount.ToString() ,Time[0], pCrossoverColor, DashStyleHelper.Solid,nCrossoverLineWidth);						
						nCrossCount++;
						DrawOnPricePanel = false;
						// The sound file is whatever path the Crossover Up Sound property holds.
						PlaySound(CrossoverUpFile);
						
						
						// Determine if Crossover Price Does Not Need to Activated from the Start of the Data
						if(bSuperTrendCrossoverPriceActivated == true)
						{
							// With Use Start Price off, the finished swing is measured from the
							// previous crossover price rather than from the High or Low stored
							// when that crossover fired.
							if(bUseStartPrice == false)
							{
								dStartPrice = dSuperTrendCrossoverPrice;
							}
							
							
							// Draw Text
							if(bDisplayText)
							{
								// Bars-ago offset that puts the label midway between the previous
								// label and this bar; with the previous label at bar 100 and
								// CurrentBar 140 it is 20.
								int nTextLocation = (CurrentBar - nLastCurrentBarLocation) /2;
								// The label shows the rounded gap in ticks: dHighLowPrice 4010.00,
								// dStartPrice 4000.00 and TickSize 0.25 give "40: Ticks", placed 3
								// ticks above the old crossover price and shifted up by
								// nTickOffset pixels.
								Draw.Text(this,"Range" + CurrentBar, false,Math.Round((Math.Abs(dHighLowPrice - dStartPrice)/ TickSize),0).ToString() + ": Ticks", nTextLocation, dSuperTrendCrossoverPrice + 3 * TickSize  ,nTickOffset, pPriceLineDownColor,fTextFont,System.Windows.TextAlignment.Center,Brushes.Transparent, Brushes.Transparent,0);
								// The next label is centred between this crossover and the one
								// after it.
								nLastCurrentBarLocation = CurrentBar;
							}	
							
						}
						
						// Configure High Low Ranges
						int nSwingTicks = (int)Math.Round((Math.Abs(dHighLowPrice - dStartPrice)/ TickSize),0);
						// nSwingTicks rounds the gap, so 10.00 over a 0.25 tick is 40; on the
						// first crossover both prices are still 0, which gives 0 ticks and a start
						// price of 0 in the record.
						double dSwingStartPrice = dStartPrice;
						
						// The crossover price stays fixed until the next crossover and is plotted
						// again on each new bar by the block further down.
						dSuperTrendCrossoverPrice = Low[0];						
						// The crossover price is reset before the fields below. The swing record
						// further down uses the values saved above, before they are reset.
						CrossOverPrice[0] = dSuperTrendCrossoverPrice;
						// The support/resistance line drawn next reuses one fixed tag, so each
						// crossover moves that single line to the new level, extended twelve
						// months past the bar.
						PlotBrushes[1][0] = pPriceLineUpColor;
						
						// Add line for Uptrend Value Line for Trade
						Draw.Line(this,"SupportResistanceLine",false,Time[0],Low[0],Time[0].AddMonths(12),Low[0],pPriceLineUpColor,ePriceLineStyle,nPriceLineWidth);
						
						// Configure live price line
						nTicksProfit = 0;
						// Both excursion counters restart at zero, and dEntryPrice becomes the
						// crossover bar's Low, which is the reference for the live figures on
						// later ticks.
						nTotalTicksProfit = 0;
						dEntryPrice = Low[0];
						
						// From here on the crossover price is plotted on every new bar and later
						// crossovers draw their range labels.
						bSuperTrendCrossoverPriceActivated = true;
						
						// A new swing starts: it is measured from this bar's High, and
						// dHighLowPrice starts at its Low and is raised by every higher High that
						// follows while bIsUptrend is false.
						dStartPrice = High[0];
						dHighLowPrice = Low[0];
						bIsUptrend = false ;	
						
						// Collect data for Export
						
						if(lSwingInformation.Count > 0)
						{
							// The tick count and start price here are those of the finished swing,
							// saved before the reset. The first record
							// uses the current time as TimeStamp, and later records copy the
							// previous record's StartTime.
							lSwingInformation.Add(new SwingInformation(1,nSwingTicks,lSwingInformation[lSwingInformation.Count-1].StartTime,dSwingStartPrice,Time[0]));
						}
						else
						{
							// For the very first record there is no earlier StartTime, so the
							// crossover time fills both time fields.
							lSwingInformation.Add(new SwingInformation(1,nSwingTicks,Time[0],dSwingStartPrice,Time[0]));
						}	
						
					}
					
					// Test For Trend Reversal Down
					if(bSuperTrendCrossedUp == true && MajorTrend[0] < 0)
					{
						// Set Crossed Up to true
						bSuperTrendCrossedUp = false;
						
						
						// Draw line for crossover
						Draw.VerticalLine(this,"Cross"+ nCrossCount.ToString() ,Time[0], pCrossoverColor, DashStyleHelper.Solid,nCrossoverLineWidth);
						// Same paired line drawing as the upward branch; the counter again grows
						// by two.
						nCrossCount++;
					
						DrawOnPricePanel = true;
						Draw.VerticalLine(this,"Cross"+ nCrossCount.ToString() ,Time[0], pCrossoverColor, DashStyleHelper.Solid,nCrossoverLineWidth);						
						nCrossCount++;
						DrawOnPricePanel = false;
						// Plays the file set in the Crossover Down Sound property.
						PlaySound(CrossoverDownFile);
						
						
						// Determine if Crossover Price Does Not Need to Activated from the Start of the Data
						if(bSuperTrendCrossoverPriceActivated == true)
						{
							// Same substitution as the upward branch: with Use Start Price off,
							// the finished swing is measured from the previous crossover price.
							if(bUseStartPrice == false)
							{
								dStartPrice = dSuperTrendCrossoverPrice;
							}
							
				
						
							// Draw Text
							if(bDisplayText)
							{								int nTextLocation = (CurrentBar - nLastCurrentBarLocation) /2;
								// Mirror of the upward label: placed 3 ticks below the old
								// crossover price and shifted down by nTickOffset pixels, in the
								// up color.
								Draw.Text(this,"Range" + CurrentBar, false,Math.Round((Math.Abs(dHighLowPrice - dStartPrice)/ TickSize),0).ToString() + ": Ticks", nTextLocation, dSuperTrendCrossoverPrice - 3 * TickSize,-1 * nTickOffset, pPriceLineUpColor,fTextFont,System.Windows.TextAlignment.Center,Brushes.Transparent, Brushes.Transparent,0);
								nLastCurrentBarLocation = CurrentBar;
							}	
							
							// Unlike the upward branch, the crossover price, the line and
							// dEntryPrice change only inside this activated block, so a first
							// crossover that goes negative leaves them at their earlier values.
							dSuperTrendCrossoverPrice = High[0];	
							CrossOverPrice[0] = dSuperTrendCrossoverPrice;
							
							// Add line for Downtrend Value Line for Trade
							Draw.Line(this,"SupportResistanceLine",false,Time[0],High[0],Time[0].AddMonths(12),High[0],pPriceLineDownColor,ePriceLineStyle,nPriceLineWidth);	
							
							// Configure live price line
							nTicksProfit = 0;
							// Counters restart and the crossover bar's High becomes the reference
							// for the live figures.
							nTotalTicksProfit = 0;
							dEntryPrice = High[0];
							
							
							// Collect For Export
							if(lSwingInformation.Count > 0)
							{
								// Here the tick count and start price come straight from the
								// current fields, which by this point may hold the previous
								// crossover price if Use Start Price is off; no record is added
								// before the first activation.
								lSwingInformation.Add(new SwingInformation(-1,(int)Math.Round((Math.Abs(dHighLowPrice - dStartPrice)/ TickSize),0),lSwingInformation[lSwingInformation.Count-1].StartTime,dStartPrice,Time[0]));
							}
							else
							{
								lSwingInformation.Add(new SwingInformation(-1,(int)Math.Round((Math.Abs(dHighLowPrice - dStartPrice)/ TickSize),0),Time[0],dStartPrice,Time[0]));
							}	
							
						}
						
				
						
						// Activation is set whether or not the block above ran, so after any
						// crossover the tracking below is live.
						bSuperTrendCrossoverPriceActivated = true;
						
						// The new swing is measured from this bar's Low, and dHighLowPrice starts
						// at its High and is lowered by every lower Low while bIsUptrend is true.
						dStartPrice = Low[0];
						dHighLowPrice = High[0];
						bIsUptrend = true ;	
						 
						
						// The CrossOverPrice plot at this bar takes the down color.
						PlotBrushes[1][0] = pPriceLineDownColor;
					}
					
					
					// Reset High/Low Values
					if(bSuperTrendCrossoverPriceActivated == true)
					{
					
						// Writing the stored level on each new bar is what draws the horizontal
						// CrossOverPrice plot between crossovers.
						CrossOverPrice[0] = dSuperTrendCrossoverPrice;
						
						// The color is keyed to bIsUptrend: true takes the down color and false
						// the up color, matching the color chosen at the crossover.
						if(bIsUptrend == true)
						{
							PlotBrushes[1][0] = pPriceLineDownColor;
						}
						else
						{
							PlotBrushes[1][0] = pPriceLineUpColor;
						}
							
						
						// This runs right after any crossover reset on the same bar, so the
						// crossover bar itself can extend the new extreme.
						if(bIsUptrend == false)
						{
							if(High[0] > dHighLowPrice)
							{
								dHighLowPrice = High[0];
							}
						}
						else if(bIsUptrend == true)
						{
							if(Low[0] < dHighLowPrice)
							{
								dHighLowPrice = Low[0];
							}
						}
					}	

						
					// The background takes pUptrendBackgroundColor while bIsUptrend is false and
					// pDowntrendBackgroundColor while it is true.
					if(bIsUptrend == false)
					{		
						if(bShowTrendBackground)
						{				
								// Calculate Background Color Downtrend
								BackBrushAll = pUptrendBackgroundColor;
								// The chosen brush is cloned before its opacity is changed because
								// predefined WPF brushes are frozen; freezing the clone lets the
								// chart use it from its render thread.
								Brush pTempBackgroundColor = BackBrushAll.Clone();
								// The opacity setting is in percent, so the default of 10 becomes
								// 0.1.
								pTempBackgroundColor.Opacity = nBackGroundOpacity / 100d;						
								pTempBackgroundColor.Freeze();
								BackBrushAll = pTempBackgroundColor;
						}						
						
					}
					else
					if(bIsUptrend == true  )
					{
						if(bShowTrendBackground)
						{
							// Calculate Background Color Uptrend
							BackBrushAll = pDowntrendBackgroundColor;
							Brush pTempBackgroundColor = BackBrushAll.Clone();
							pTempBackgroundColor.Opacity = nBackGroundOpacity / 100d;						
							pTempBackgroundColor.Freeze();
							BackBrushAll = pTempBackgroundColor;
						}
					}
		
		
					
					
					
					// Calculate Angle for MACD
					if (CurrentBar > 11)
					{
						// The angle compares this bar's MajorTrend with the last one; the
						// CurrentBar > 11 guard ensures MajorTrend[1] exists.
						double currentY1 =dSuperTrend;		
						double lastY2 = MajorTrend[1];
						
						// Example: MajorTrend rising by 2.5 with a 0.25 tick is a rise of 10 ticks
						// over GetAngle's fixed run of 10, which gives 45 degrees.
						double rollingAngle = GetAngle(currentY1, lastY2, TickSize);
						
						
						// Draw Angle Labels
						if(rollingAngle > 0)
						{
							// The tests run in rising order and each later one overwrites the
							// color, so above 20 degrees the strong color wins, above 10 the
							// middle one and above 0 the weak one; exactly 0 keeps the default
							// plot color.
							PlotBrushes[0][0] = pFallingTrendColor;
						}
						if(rollingAngle >10)
						{
							PlotBrushes[0][0] = pMidTrendColor;
						}
						if(rollingAngle >20)
						{
							PlotBrushes[0][0] = pRisingTrendlColor;
						}
						
						// Down Trend
						if(rollingAngle < 0)
						{
							// The negative side mirrors this: below 0, below -10 and below -20
							// pick the weak, middle and strong down colors in turn.
							PlotBrushes[0][0] = pFallingDownTrendColor;
						}
						if(rollingAngle < -10)
						{
							PlotBrushes[0][0] = pMidDownTrendColor;
						}
						
						if(rollingAngle < -20)
						{
							PlotBrushes[0][0] = pRisingDownTrendlColor;
						}
					}


					// Draw Major Trend Background Region to Indicate Reversal
					if (CurrentBar > 2 && bShowBackGroundColor)
					{
						// One fixed "Histogram" tag is redrawn each bar, filling the area between
						// MajorTrend and zero from the first bar to the current one.
						Draw.Region(this, "Histogram", 0, CurrentBar, MajorTrend, 0,pMajorTrendReversalColor, nHistogramOpacity, 0);
					}

				}
			}
			else
			{
								
				// Track the swing extreme within the bar
				if(bSuperTrendCrossoverPriceActivated == true)
				{
					// On ticks after the first one of a bar, the swing extreme moves as soon as
					// price exceeds it, not only at the next bar.
					if(bIsUptrend == false && High[0] > dHighLowPrice)
					{
						dHighLowPrice = High[0];
					}
					else if(bIsUptrend == true && Low[0] < dHighLowPrice)
					{
						dHighLowPrice = Low[0];
					}
				}
				
				// Determine Profit
				if(bIsUptrend == false )
				{
						// While bIsUptrend is false, the favourable move is upward from
						// dEntryPrice; the best distance, truncated to whole ticks, only grows.
						if(dEntryPrice < High[0] && (int)(Math.Abs(High[0] - dEntryPrice)/ TickSize)  > nTotalTicksProfit)
						{
							nTotalTicksProfit  = (int)(Math.Abs(High[0] - dEntryPrice)/ TickSize) ;
						}
						nTicksProfit = (int)(Math.Abs(Close[0] - dEntryPrice)/ TickSize) ;
						
						// Example: entry 100.00, tick 0.25, best High 102.00 gives 8 ticks; a
						// Close at 101.00 gives 4 ticks, so the figure is (1 - 4/8) * 100 = 50.0.
						double dProgessionFactor = Math.Round((1-((double)nTicksProfit/(double)nTotalTicksProfit))*100,1); 
						
						
						if(bDisplayLiveText)
						{
							// The fixed "Profit" tag keeps one text block in the top right that
							// each tick overwrites: current ticks over best ticks, then the
							// percentage.
							Draw.TextFixed(this,"Profit",nTicksProfit.ToString() + "/" + nTotalTicksProfit.ToString()  + "\n" + dProgessionFactor.ToString() + " %",TextPosition.TopRight,pPriceLineUpColor,fTextFont,Brushes.Transparent, Brushes.Transparent,0);
						}
				}			
				
				if(bIsUptrend == true )
				{
						// While bIsUptrend is true, the favourable move is downward from
						// dEntryPrice, tracked the same way using Low.
						if(dEntryPrice > Low[0] && (int)(Math.Abs(Low[0] - dEntryPrice)/ TickSize)  > nTotalTicksProfit)
						{
							nTotalTicksProfit  = (int)(Math.Abs(Low[0] - dEntryPrice)/ TickSize) ;
						}
						nTicksProfit = (int)(Math.Abs(Close[0] - dEntryPrice)/ TickSize) ;
						
						double dProgessionFactor = Math.Round((1-((double)nTicksProfit/(double)nTotalTicksProfit))*100,1); 
						
						
						if(bDisplayLiveText)
						{
							Draw.TextFixed(this,"Profit",nTicksProfit.ToString() + "/" + nTotalTicksProfit.ToString()  + "\n" + dProgessionFactor.ToString() + " %",TextPosition.TopRight,pPriceLineDownColor,fTextFont,Brushes.Transparent, Brushes.Transparent,0);
						}
				}			
				
			}
			

			
		}
		
		#endregion
		
		/// <summary>
		/// Exports the collected swing records as CSV under a folder in the user's Documents
		/// directory, named after the instrument; nothing is written when the list is empty.
		/// </summary>
		public void writeSuperTrendTradeFile()
		{
			
			/// Write to CSV File
			
			// Write Folders
			string sAMFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\FenraZo");
			
			// The folder is created on first use so that the StreamWriter below can open its file.
			if (!Directory.Exists(sAMFolder))
			{
				Directory.CreateDirectory(sAMFolder);
			}
		
				
			//Write Signal Elements
			string sWrite ="";
			
			// Write to file
			
			if(lSwingInformation.Count > 0)
			{
			// The StreamWriter opens the file path with no append flag, so each export replaces
			// the earlier file for that instrument.
			StreamWriter pSignalEntryFile =
			new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\FenraZo\ " + Instrument.FullName + " SuperTrendData.csv"));
			
				
				for(int i=0;i <lSwingInformation.Count;i++)
				{
				
				// Columns are direction, TimeStamp, StartPrice, NumberOfTicks, StartTime; dates
				// and prices are formatted by string concatenation, which follows the current
				// culture.
				sWrite =	lSwingInformation[i].TrendDirection.ToString()
					+ "," +	lSwingInformation[i].TimeStamp
					+ "," +	lSwingInformation[i].StartPrice
					+ "," +	lSwingInformation[i].NumberOfTicks
					+ "," + 	lSwingInformation[i].StartTime;
				
				// Test for time zone
				if(lSwingInformation[i].TimeStamp.Hour==7)
				{
					// Only records whose TimeStamp falls in hour 7 are written; every other record
					// is skipped.
					pSignalEntryFile.WriteLine(sWrite);
				}
				
				}
				
				// The file is closed only after the loop has finished.
				pSignalEntryFile.Close();
				}
		}

		
		#region GetAngle for Indicator
		//---------------------------------------------------------------------------------------
		// MACD Angle
		//---------------------------------------------------------------------------------------

		 private static double GetAngle(double dY0, double dY1, double dTickSize)
		{
		    // The run is fixed at 10 while the rise is the change in ticks; because the run is
		    // positive, Atan2 keeps the result between -90 and 90 degrees.
		    const int length = 10;
		// tangent = ( Y0 - Y1 ) / number of ticks in range, arctangent * 180 / pi = angle   
			 double rise = (dY0 - dY1) / dTickSize;
		    // Example: a rise of -10 ticks gives Atan2(-10, 10), which is -45 degrees.
		    return Math.Atan2(rise,length) * (180 / Math.PI);
		}		
		
		
		#endregion

		#region Properties
		
		#region Trend Background
		
		/// <summary>
		/// Turns the trend background coloring in OnBarUpdate on or off.
		/// </summary>
		[Display(Name="Show Trend Background", Order=1, GroupName="Trend Background", ResourceType=typeof(Custom.Resource))]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
		}
		
		// Background color setting
		[Display(Name="Opacity (0-100)", Order=2, GroupName="Trend Background", ResourceType=typeof(Custom.Resource))]
		public int BackGroundOpacity
		{
			get { return nBackGroundOpacity; }
			// Negative values are raised to 0; there is no upper clamp.
			set { nBackGroundOpacity = Math.Max(0, value); }
		}
		
		/// <summary>
		/// Brushes cannot be XML-serialized directly, so each Brush property is marked XmlIgnore
		/// and paired with a hidden string property that converts through Serialize.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Uptrend Background Color", Order=3, GroupName="Trend Background", ResourceType=typeof(Custom.Resource))]
		public Brush UptrendBackgroundColor
		{
			get { return pUptrendBackgroundColor; }
			set { pUptrendBackgroundColor = value; }
		}
		
		/// <summary>
		/// Hidden string twin that stores UptrendBackgroundColor in saved workspaces and templates.
		/// </summary>
		[Browsable(false)]
		public string pUptrendBackgroundColorSerialize
		{
			get { return Serialize.BrushToString(pUptrendBackgroundColor ); }
			set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore]
		[Display(Name="Downtrend Background Color", Order=4, GroupName="Trend Background", ResourceType=typeof(Custom.Resource))]
		public Brush DowntrendBackgroundColor
		{
			get { return pDowntrendBackgroundColor; }
			set { pDowntrendBackgroundColor = value; }
		}
		
		[Browsable(false)]
		public string pDowntrendBackgroundColorSerialize
		{
			get { return Serialize.BrushToString(pDowntrendBackgroundColor ); }
			set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
		}
		#endregion
		
		#region Major Trend
		/// <summary>
		/// Hidden from the property grid, so this stays at its default unless code or a saved
		/// workspace sets it.
		/// </summary>
		[Browsable(false)]
		[Display(Name="Show Region Background Color", Order=1, GroupName="Major Trend", ResourceType=typeof(Custom.Resource))]
		public bool ShowBackGroundColor
		{
			get { return bShowBackGroundColor; }
			set { bShowBackGroundColor = value; }
		}
		
		[XmlIgnore]
		[Display(Name="Histogram Background Color", Order=3, GroupName="Major Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush MajorTrendReversalColor
		{
			get { return pMajorTrendReversalColor; }
			set { pMajorTrendReversalColor= value; }
		}
			
		[Browsable(false)]
		public string MajorTrendReversalColorSerialize
		{
			get { return Serialize.BrushToString(pMajorTrendReversalColor); }
			set { pMajorTrendReversalColor = Serialize.StringToBrush(value); }
		}
		// Background color setting
		[Display(Name="Histogram Opacity (0-100)", Order=4, GroupName="Major Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public int HistogramOpacity
		{
			get { return nHistogramOpacity; }
			// Used as the region opacity; negatives become 0.
			set { nHistogramOpacity = Math.Max(0, value); }
		}
	
		#endregion
		
		#region Trend Line
		
		//Colors
		[XmlIgnore]
		[Display(Name="Weak Up Trend Color", Order=1, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush FallingTrendColor
		{
			// Angle colors for MajorTrend are hidden from the grid, so their defaults apply unless
			// a template file or saved state supplies other values.
			get { return pFallingTrendColor; }
			set { pFallingTrendColor= value; }
		}
			
		[Browsable(false)]
		public string FallingTrendColorSerialize
		{
			get { return Serialize.BrushToString(pFallingTrendColor); }
			set { pFallingTrendColor = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Strong  up Trend Color", Order=3, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush RisingTrendlColor
		{
			get { return pRisingTrendlColor; }
			set { pRisingTrendlColor= value; }
		}
		
		[XmlIgnore]
		[Display(Name="Intermediate up Trend Color", Order=2, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush MidTrendColor
		{
			get { return pMidTrendColor; }
			set { pMidTrendColor= value; }
		}
			
		[Browsable(false)]
		public string pMidTrendColorSerialize
		{
			get { return Serialize.BrushToString(pMidTrendColor); }
			set { pMidTrendColor = Serialize.StringToBrush(value); }
		}
			
		[XmlIgnore]
		[Display(Name="Weak Down Trend Color", Order=4, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush FallingDownTrendColor
		{
			get { return pFallingDownTrendColor; }
			set { pFallingDownTrendColor= value; }
		}
			
		[Browsable(false)]
		public string pFallingDownTrendColorSerialize
		{
			get { return Serialize.BrushToString(pFallingDownTrendColor); }
			set { pFallingDownTrendColor = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Strong  Down Trend Color", Order=6, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush RisingDownTrendlColor
		{
			get { return pRisingDownTrendlColor; }
			set { pRisingDownTrendlColor= value; }
		}
			
		[Browsable(false)]
		public string pRisingDownTrendlColorSerialize
		{
			get { return Serialize.BrushToString(pRisingDownTrendlColor); }
			set { pRisingDownTrendlColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Display(Name="Intermediate Down Trend Color", Order=5, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public Brush MidDownTrendColor
		{
			get { return pMidDownTrendColor; }
			set { pMidDownTrendColor= value; }
		}
			
		[Browsable(false)]
		public string pMidDownTrendColorSerialize
		{
			get { return Serialize.BrushToString(pMidDownTrendColor); }
			set { pMidDownTrendColor = Serialize.StringToBrush(value); }
		}



		/// <summary>
		/// String twin for RisingTrendlColor, placed apart from its Brush property.
		/// </summary>
		[Browsable(false)]
		public string RisingTrendlColorSerialize
		{
			get { return Serialize.BrushToString(pRisingTrendlColor); }
			set { pRisingTrendlColor = Serialize.StringToBrush(value); }
		}
		
		#endregion
		
		#region Crossover
		
		/// <summary>
		/// NinjaScriptProperty makes this a parameter of the generated factory methods at the end
		/// of the file and part of their cache match.
		/// </summary>
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="Super Trend Crossover Color", Order=1, GroupName="Crossover", ResourceType=typeof(Custom.Resource))]
		public Brush CrossoverColor
		{
			get { return pCrossoverColor; }
			set { pCrossoverColor= value; }
		}
		
		[Browsable(false)]
		public string pCrossoverColorSerialize
		{
			get { return Serialize.BrushToString(pCrossoverColor ); }
			set { pCrossoverColor = Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Crossover Line Width", Order=2, GroupName="Crossover", ResourceType=typeof(Custom.Resource))]
		public int CrossoverLineWidth
		{
			get { return nCrossoverLineWidth; }
			// Widths below 1 are raised to 1.
			set { nCrossoverLineWidth = Math.Max(1, value); }
		}
		#endregion
		
		#region Uptime Bar Reversal
		/// <summary>
		/// Candle colors are applied only when ShowCandleReversal is on; it is hidden and defaults
		/// to off.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		[Display(Name="Uptrend Candle Color", Order=1, GroupName="Candle Reversal", ResourceType=typeof(Custom.Resource))]
		public Brush UptrendCandleColor
		{
			get { return pUptrendCandleColor; }
			set { pUptrendCandleColor= value; }
		}
		
		[Browsable(false)]
		public string pUptrendCandleColorSerialize
		{
			get { return Serialize.BrushToString(pUptrendCandleColor ); }
			set { pUptrendCandleColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Browsable(false)]
		[Display(Name="Downtrend Candle Color", Order=2, GroupName="Candle Reversal", ResourceType=typeof(Custom.Resource))]
		public Brush DowntrendCandleColor
		{
			get { return pDowntrendCandleColor; }
			set { pDowntrendCandleColor= value; }
		}
		
		[Browsable(false)]
		public string pDowntrendCandleColorSerialize
		{
			get { return Serialize.BrushToString(pDowntrendCandleColor ); }
			set { pDowntrendCandleColor = Serialize.StringToBrush(value); }
		}

		[Display(Name="Show Candle Reversal", Order=0, GroupName="Candle Reversal", ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public bool ShowCandleReversal
		{
			get { return bShowCandleReversal; }
			set { bShowCandleReversal = value; }
		}
		#endregion
		
		#region Price line Configuration

		// Start Price Configurations
		[Display(Name="Use Start Price", Order=0, GroupName="Price Line", ResourceType=typeof(Custom.Resource))]
		public bool UseStartPrice
		{
			// When false, each finished swing is measured from the previous crossover price
			// instead of the High or Low stored at the crossover.
			get { return bUseStartPrice; }
			set { bUseStartPrice = value; }
		}
		[XmlIgnore]
		[Display(Name="Price Line Up Color", Order=1, GroupName="Price Line", ResourceType=typeof(Custom.Resource))]
		public Brush PriceLineUpColor
		{
			get { return pPriceLineUpColor; }
			set { pPriceLineUpColor= value; }
		}
		
		[Browsable(false)]
		public string pPriceLineUpColorSerialize
		{
			get { return Serialize.BrushToString(pPriceLineUpColor); }
			set { pPriceLineUpColor= Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Display(Name="Price Line Down Color", Order=2, GroupName="Price Line", ResourceType=typeof(Custom.Resource))]
		public Brush PriceLineDownColor
		{
			get { return pPriceLineDownColor; }
			set { pPriceLineDownColor= value; }
		}
		
		[Browsable(false)]
		public string pPriceLineDownColorSerialize
		{
			get { return Serialize.BrushToString(pPriceLineDownColor); }
			set { pPriceLineDownColor= Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Price Line Width", Order=3, GroupName="Price Line", ResourceType=typeof(Custom.Resource))]
		public int PriceLineWidth
		{
			get { return nPriceLineWidth; }
			// Applied to Plots[1] in Configure and used for the support/resistance line; negatives
			// become 0.
			set { nPriceLineWidth = Math.Max(0, value); }
		}
		
		/// <summary>
		/// Also a factory parameter and cache key; it styles both the CrossOverPrice plot and the
		/// support/resistance line.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name="Price Line Style", Order=4, GroupName="Price Line", ResourceType=typeof(Custom.Resource))]
		public DashStyleHelper PriceLineStyle
		{
			get { return ePriceLineStyle; }
			set { ePriceLineStyle = value; }
		}
		
		[Display(Name="Price Line Plot Style", Description="", Order=5, GroupName="Price Line")]
		public PlotStyle PriceLinePlotStyle
		{
			get { return ePriceLinePlotStyle; }
			set { ePriceLinePlotStyle = value; }
		}
		#endregion
		
		#region Price line Differential
		// Start Price Configurations
		[Display(Name="Show Price Line Differential", Order=0, GroupName="Price Line Differential", ResourceType=typeof(Custom.Resource))]
		public bool DisplayText
		{
			get { return bDisplayText; }
			set { bDisplayText = value; }
		}
		
		[Display(Name="Tick Offset", Order=1, GroupName="Price Line Differential", ResourceType=typeof(Custom.Resource))]
		public int TickOffset
		{
			get { return nTickOffset; }
			// Pixel shift for the range labels, applied upward for one direction and downward for
			// the other; negatives become 0.
			set { nTickOffset = Math.Max(0, value); }
		}
		
		[Display(Name="Show Live Stats", Order=2, GroupName="Price Line Differential", ResourceType=typeof(Custom.Resource))]
		public bool DisplayLiveText
		{
			// Controls the live excursion text drawn on ticks after the first one of a bar.
			get { return bDisplayLiveText; }
			set { bDisplayLiveText = value; }
		}

		#endregion
		#region Audio Alerts

		/// <summary>
		/// The file picker limits choices to .wav files; the stored path is passed to PlaySound on
		/// upward crossovers.
		/// </summary>
		[Display(Name = "Crossover Up Sound", Order = 3, GroupName = "Crossover")]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		public string CrossoverUpFile
		{ get; set; }
		
		[Display(Name = "Crossover Down Sound", Order = 4, GroupName = "Crossover")]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		public string CrossoverDownFile
		{ get; set; }
		
		#endregion
		#region Display Trend Line

		[Display(Name ="Display Trend Line", Order=2, GroupName="Trend", ResourceType=typeof(Custom.Resource))]
		public bool DisplayTrendLine
		{
			// When off, TrendLine is not written, so that plot holds no values.
			get { return bDisplayTrendLine; }
			set { bDisplayTrendLine = value; }
		}

		#endregion

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> MajorTrend
		{
			// Values[0] is the first plot added in SetDefaults.
			get { return Values[0]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> CrossOverPrice
		{
			get { return Values[1]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> TrendLine
		{
			get { return Values[2]; }
		}
		
		#region Properties
		
		// Template
		[ Display(Name = "Save Template", Order = 1, GroupName = "Template", 	ResourceType=typeof(Custom.Resource))]
		public bool SaveTemplate
		{
			// When set, Configure writes the current settings to the template file named from
			// ReportName.
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}
		[ Display(Name = "Load Template", Order = 2, GroupName = "Template", 	ResourceType=typeof(Custom.Resource))]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			// When set, Configure reads the template file and overwrites the fields it holds.
			set { bLoadTemplate = value; }
		}
		[ Display(Name = "Report Name", Order = 3, GroupName = "Template", 	ResourceType=typeof(Custom.Resource))]
		[Browsable(false)]
		public string ReportName
		{
			// Hidden; part of the template file name, so different names keep separate templates.
			get { return sReportName; }
			set { sReportName = value; }
		}
		 
		/// <summary>
		/// Backing fields with their default settings; the template methods read and write these
		/// directly.
		/// </summary>
		private bool bShowTrendBackground = true;
		/// <summary>
		/// Percent opacity for the trend background; 10 gives 0.1 after the division by 100.
		/// </summary>
		private int nBackGroundOpacity = 10;
		private Brush pUptrendBackgroundColor =Brushes.Green;
		private Brush pDowntrendBackgroundColor =Brushes.Red;
		private bool bShowBackGroundColor = true;
		private Brush pMajorTrendReversalColor =Brushes.Indigo;
		private int nHistogramOpacity = 15;
		private Brush pFallingTrendColor =Brushes.Red;
		private Brush pRisingTrendlColor =Brushes.Green;
		private Brush pMidTrendColor =Brushes.Yellow;
		private Brush pFallingDownTrendColor =Brushes.Pink;
		private Brush pRisingDownTrendlColor =Brushes.Olive;
		private Brush pMidDownTrendColor =Brushes.Orange;
		private	Brush pCrossoverColor=Brushes.Tan;
		private int nCrossoverLineWidth =1;
		private Brush pUptrendCandleColor =Brushes.Lavender;
		private Brush pDowntrendCandleColor =Brushes.SkyBlue;
		private bool bShowCandleReversal = false;
		private bool bUseStartPrice = true;
		private	Brush pPriceLineUpColor=Brushes.Lavender;
		private	Brush pPriceLineDownColor=Brushes.SkyBlue;
		private int nPriceLineWidth =2;
		private DashStyleHelper ePriceLineStyle = DashStyleHelper.Solid;
		private PlotStyle ePriceLinePlotStyle =PlotStyle.Line;
		private bool bDisplayText = true;
		/// <summary>
		/// Pixel offset for the range labels.
		/// </summary>
		private int nTickOffset = 3; 
		private bool bDisplayLiveText = true;
		
		private bool bDisplayTrendLine = true;
		
		private bool bSaveTemplate = false;
		private bool bLoadTemplate = false;
		/// <summary>
		/// Default name used in the template file path.
		/// </summary>
		private string sReportName = "OBVIVAN_SuperTrend Report"; 
	    #endregion
		
		#region Save & Load Template
		/// <summary>
		/// Writes the current settings as one comma-separated line to a file named from sReportName
		/// in a fixed folder under Documents, replacing any earlier file of that name;
		/// readParameters expects exactly this field order.
		/// </summary>
		public void SaveTemplateParameters()
		{
			// Write Folders
			
			string sAMFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");
			
			// The folder is created if needed so that the StreamWriter can open the file.
			if (!Directory.Exists(sAMFolder))
			{
				Directory.CreateDirectory(sAMFolder);
			}
		
				
			//Write Signal Elements
			string sWrite ="";
			
			
			// Write to file
			StreamWriter pSignalEntryFile =
			new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " "+ "OBVIVAN_SuperTrend.csv"));
			
			
			// Field order sets the index readParameters uses: 0 background flag, 1 opacity, 2 to
			// 11 brushes, 12 crossover width, 13 and 14 candle brushes, 15 start-price flag, 16
			// and 17 price-line brushes, 18 width, 19 dash style, 20 plot style, 21 label flag, 22
			// tick offset, 23 live-text flag, 24 and 25 sound paths, 26 trend-line flag;
			// bShowBackGroundColor, nHistogramOpacity and bShowCandleReversal are not included.
			sWrite = bShowTrendBackground
					+ ","+  nBackGroundOpacity
					+ ","+	pUptrendBackgroundColor
					+ ","+	pDowntrendBackgroundColor
					+ ","+	pMajorTrendReversalColor
					+ ","+	pFallingTrendColor
					+ ","+	pRisingTrendlColor
					+ ","+	pMidTrendColor
					+ ","+	pFallingDownTrendColor
					+ ","+	pRisingDownTrendlColor
					+ ","+	pMidDownTrendColor
					+ ","+	pCrossoverColor
					+ ","+	nCrossoverLineWidth
					+ ","+	pUptrendCandleColor
					+ ","+	pDowntrendCandleColor
				
					+ ","+	bUseStartPrice
					+ ","+	pPriceLineUpColor
					+ ","+	pPriceLineDownColor
					+ ","+	nPriceLineWidth
					+ ","+	ePriceLineStyle
					+ ","+	ePriceLinePlotStyle
					+ ","+	bDisplayText
					+ ","+	nTickOffset
					+ ","+	bDisplayLiveText
					+ ","+	CrossoverUpFile
					+ ","+	CrossoverDownFile
					+ ","+	bDisplayTrendLine
					;
				
			// Brushes are written as their ToString text, which for a solid color brush is its hex
			// color string; FindColor reads that form back.
			pSignalEntryFile.WriteLine(sWrite);
			
			
				pSignalEntryFile.Close();
		}
		
		/// <summary>
		/// Restores settings from the template file written by SaveTemplateParameters, returning
		/// true after a read and false when the file does not exist, in which case nothing is
		/// changed.
		/// </summary>
		public bool readParameters()
		{
			
			// The path is built exactly as SaveTemplateParameters builds it, so only the same
			// sReportName finds the file.
			if(File.Exists(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " "+ "OBVIVAN_SuperTrend.csv")))
			{
				//Read Proper File
				StreamReader reader =
				new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " "+ "OBVIVAN_SuperTrend.csv"));
		
		  
		        // Only the first line is read.
		        string inputReadLine = reader.ReadLine();
		      
				//Parse/Tokenize Incomding Data between separators 		 
				char[] cSeparater =new char[]{','};
				// Empty fields are kept by StringSplitOptions.None, so the positions match the
				// writer's order.
				string[] sLogInformation = inputReadLine.Split(cSeparater,StringSplitOptions.None);

			// Values go into the backing fields directly, so the property clamps such as Math.Max
			// do not apply; int.Parse and bool.Parse throw on text they cannot parse.
			bShowTrendBackground = bool.Parse(sLogInformation[0]);
			nBackGroundOpacity =int.Parse(sLogInformation[1]) ;

			// Any color text that FindColor does not match falls back to its default green.
			pUptrendBackgroundColor =FindColor(sLogInformation[2]);
			pDowntrendBackgroundColor =FindColor(sLogInformation[3]);
			pMajorTrendReversalColor =FindColor(sLogInformation[4]);
			pFallingTrendColor =FindColor(sLogInformation[5]);
			pRisingTrendlColor =FindColor(sLogInformation[6]);
			pMidTrendColor =FindColor(sLogInformation[7]);
			pFallingDownTrendColor =FindColor(sLogInformation[8]);
			pRisingDownTrendlColor =FindColor(sLogInformation[9]);
			pMidDownTrendColor =FindColor(sLogInformation[10]);
			pCrossoverColor =FindColor(sLogInformation[11]);
			nCrossoverLineWidth =int.Parse(sLogInformation[12]);
			pUptrendCandleColor =FindColor(sLogInformation[13]);
			pDowntrendCandleColor =FindColor(sLogInformation[14]);
			bUseStartPrice =bool.Parse(sLogInformation[15]);
		
			pPriceLineUpColor =FindColor(sLogInformation[16]);
			pPriceLineDownColor =FindColor(sLogInformation[17]);
			nPriceLineWidth = int.Parse(sLogInformation[18]);
			// Enum names as written by ToString are mapped back by the two lookup methods below.
			ePriceLineStyle = FindDashStyleValue(sLogInformation[19]);
			ePriceLinePlotStyle =  FindPlotStyleValue(sLogInformation[20]);
			bDisplayText = bool.Parse(sLogInformation[21]);
			nTickOffset = int.Parse(sLogInformation[22]);
			bDisplayLiveText = bool.Parse(sLogInformation[23]);
			// Sound paths are taken as stored; an empty field gives an empty path.
			CrossoverUpFile = sLogInformation[24];
			CrossoverDownFile = sLogInformation[25];
			bDisplayTrendLine = bool.Parse(sLogInformation[26]);
			
				// The reader is closed only on the successful path, after every field has parsed.
				reader.Close();
				
			return true;
			
			}else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Maps a DashStyleHelper name back to the enum; unmatched text gives Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			// Every comparison runs with no else, so at most one assignment applies because the
			// names differ.
			DashStyleHelper eColumnValue = DashStyleHelper.Solid;


			
			if(sEnumType == "Solid")
			{
				eColumnValue = DashStyleHelper.Solid;
			}
			
			
			if(sEnumType == "Dash")
			{
				eColumnValue = DashStyleHelper.Dash;
			}
			
			if(sEnumType == "DashDotDot")
			{
				eColumnValue = DashStyleHelper.DashDotDot;
			}
			
			if(sEnumType == "Dot")
			{
				eColumnValue = DashStyleHelper.Dot;
			}
			if(sEnumType == "DashDot")
			{
				eColumnValue = DashStyleHelper.DashDot;
			}
		
			return eColumnValue;
		}
		
		/// <summary>
		/// Maps a PlotStyle name back to the enum; unmatched text gives Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle eColumnValue = PlotStyle.Line;


			
			if(sEnumType == "Line")
			{
				eColumnValue = PlotStyle.Line;
			}
			
			if(sEnumType == "Bar")
			{
				eColumnValue =  PlotStyle.Bar;
			}
			
			if(sEnumType == "Block")
			{
				eColumnValue =  PlotStyle.Block;
			}
			
			if(sEnumType == "Cross")
			{
				eColumnValue = PlotStyle.Cross;
			}
			if(sEnumType == "Dot")
			{
				eColumnValue = PlotStyle.Dot;
			}
			
			if(sEnumType == "Hash")
			{
				eColumnValue =PlotStyle.Hash;
			}
			
			if(sEnumType == "HLine")
			{
				eColumnValue = PlotStyle.HLine;
			}
			
			if(sEnumType == "Square")
			{
				eColumnValue = PlotStyle.Square;
			}
			if(sEnumType == "TriangleDown")
			{
				eColumnValue =  PlotStyle.TriangleDown;
			}
			
			if(sEnumType == "TriangleLeft")
			{
				eColumnValue = PlotStyle.TriangleLeft;
			}
			
			if(sEnumType == "TriangleRight")
			{
				eColumnValue = PlotStyle.TriangleRight;
			}
			if(sEnumType == "TriangleUp")
			{
				eColumnValue =  PlotStyle.TriangleUp;
			}
		
			return eColumnValue;
		}
		
		#region Find Colors
		/// <summary>
		/// Maps a hex color string back to one of the predefined WPF brushes so that a loaded color
		/// is a shared frozen brush; unmatched text gives Green.
		/// </summary>
		public Brush FindColor(string sColor)
		{
			// Each test below runs without an else, so when two entries share a string, the later
			// assignment is the one returned.
			Brush eColor = Brushes.Green;
			
			if(sColor == "#FFF0F8FF" ) 
			{
				eColor =	Brushes.AliceBlue;
			}
			if(sColor == "#FFFAEBD7" ) 
			{
				eColor =	Brushes.AntiqueWhite;
			}
			if(sColor == "#FF00FFFF" ) 
			{
				eColor =	Brushes.Aqua;
			}
			if(sColor == "#FF7FFFD4" ) 
			{
				eColor =	Brushes.Aquamarine;
			}
			if(sColor == "#FFF0FFFF" ) 
			{
				eColor =	Brushes.Azure;
			}
			if(sColor == "#FFF5F5DC" ) 
			{
				eColor =	Brushes.Beige;
			}
			if(sColor == "#FFFFE4C4" ) 
			{
				eColor =	Brushes.Bisque;
			}
			if(sColor == "#FF000000" ) 
			{
				eColor =	Brushes.Black;
			}
			if(sColor == "#FFFFEBCD" ) 
			{
				eColor =	Brushes.BlanchedAlmond;
			}
			if(sColor == "#FF0000FF" ) 
			{
				eColor =	Brushes.Blue;
			}
			if(sColor == "#FF8A2BE2" ) 
			{
				eColor =	Brushes.BlueViolet;
			}
			if(sColor == "#FFA52A2A" ) 
			{
				eColor =	Brushes.Brown;
			}
			if(sColor == "#FFDEB887" ) 
			{
				eColor =	Brushes.BurlyWood;
			}
			if(sColor == "#FF5F9EA0" ) 
			{
				eColor =	Brushes.CadetBlue;
			}
			if(sColor == "#FF7FFF00" ) 
			{
				eColor =	Brushes.Chartreuse;
			}
			if(sColor == "#FFD2691E" ) 
			{
				eColor =	Brushes.Chocolate;
			}
			if(sColor == "#FFFF7F50" ) 
			{
				eColor =	Brushes.Coral;
			}
			if(sColor == "#FF6495ED" ) 
			{
				eColor =	Brushes.CornflowerBlue;
			}
			if(sColor == "#FFFFF8DC" ) 
			{
				eColor =	Brushes.Cornsilk;
			}
			if(sColor == "#FFDC143C" ) 
			{
				eColor =	Brushes.Crimson;
			}
			if(sColor == "#FF00FFFF" ) 
			{
				eColor =	Brushes.Cyan;
			}
			if(sColor == "#FF00008B" ) 
			{
				eColor =	Brushes.DarkBlue;
			}
			if(sColor == "#FF008B8B" ) 
			{
				eColor =	Brushes.DarkCyan;
			}
			if(sColor == "#FFB8860B" ) 
			{
				eColor =	Brushes.DarkGoldenrod;
			}
			if(sColor == "#FFA9A9A9" ) 
			{
				eColor =	Brushes.DarkGray;
			}
			if(sColor == "#FF006400" ) 
			{
				eColor =	Brushes.DarkGreen;
			}
			if(sColor == "#FFBDB76B" ) 
			{
				eColor =	Brushes.DarkKhaki;
			}
			if(sColor == "#FF8B008B" ) 
			{
				eColor =	Brushes.DarkMagenta;
			}
			if(sColor == "#FF556B2F" ) 
			{
				eColor =	Brushes.DarkOliveGreen;
			}
			if(sColor == "#FFFF8C00" ) 
			{
				eColor =	Brushes.DarkOrange;
			}
			if(sColor == "#FF9932CC" ) 
			{
				eColor =	Brushes.DarkOrchid;
			}
			if(sColor == "#FF8B0000" ) 
			{
				eColor =	Brushes.DarkRed;
			}
			if(sColor == "#FFE9967A" ) 
			{
				eColor =	Brushes.DarkSalmon;
			}
			if(sColor == "#FF8FBC8F" ) 
			{
				eColor =	Brushes.DarkSeaGreen;
			}
			if(sColor == "#FF483D8B" ) 
			{
				eColor =	Brushes.DarkSlateBlue;
			}
			if(sColor == "#FF2F4F4F" ) 
			{
				eColor =	Brushes.DarkSlateGray;
			}
			if(sColor == "#FF00CED1" ) 
			{
				eColor =	Brushes.DarkTurquoise;
			}
			if(sColor == "#FF9400D3" ) 
			{
				eColor =	Brushes.DarkViolet;
			}
			if(sColor == "#FFFF1493" ) 
			{
				eColor =	Brushes.DeepPink;
			}
			if(sColor == "#FF00BFFF" ) 
			{
				eColor =	Brushes.DeepSkyBlue;
			}
			if(sColor == "#FF696969" ) 
			{
				eColor =	Brushes.DimGray;
			}
			if(sColor == "#FF1E90FF" ) 
			{
				eColor =	Brushes.DodgerBlue;
			}
			if(sColor == "#FFB22222" ) 
			{
				eColor =	Brushes.Firebrick;
			}
			if(sColor == "#FFFFFAF0" ) 
			{
				eColor =	Brushes.FloralWhite;
			}
			if(sColor == "#FF228B22" ) 
			{
				eColor =	Brushes.ForestGreen;
			}
			if(sColor == "#FFFF00FF" ) 
			{
				eColor =	Brushes.Fuchsia;
			}
			if(sColor == "#FFDCDCDC" ) 
			{
				eColor =	Brushes.Gainsboro;
			}
			if(sColor == "#FFF8F8FF" ) 
			{
				eColor =	Brushes.GhostWhite;
			}
			if(sColor == "#FFFFD700" ) 
			{
				eColor =	Brushes.Gold;
			}
			if(sColor == "#FFDAA520" ) 
			{
				eColor =	Brushes.Goldenrod;
			}
			if(sColor == "#FF808080" ) 
			{
				eColor =	Brushes.Gray;
			}
			if(sColor == "#FF008000" ) 
			{
				eColor =	Brushes.Green;
			}
			if(sColor == "#FFADFF2F" ) 
			{
				eColor =	Brushes.GreenYellow;
			}
			if(sColor == "#FFF0FFF0" ) 
			{
				eColor =	Brushes.Honeydew;
			}
			if(sColor == "#FFFF69B4" ) 
			{
				eColor =	Brushes.HotPink;
			}
			if(sColor == "#FFCD5C5C" ) 
			{
				eColor =	Brushes.IndianRed;
			}
			if(sColor == "#FF4B0082" ) 
			{
				eColor =	Brushes.Indigo;
			}
			if(sColor == "#FFFFFFF0" ) 
			{
				eColor =	Brushes.Ivory;
			}
			if(sColor == "#FFF0E68C" ) 
			{
				eColor =	Brushes.Khaki;
			}
			if(sColor == "#FFE6E6FA" ) 
			{
				eColor =	Brushes.Lavender;
			}
			if(sColor == "#FFFFF0F5" ) 
			{
				eColor =	Brushes.LavenderBlush;
			}
			if(sColor == "#FF7CFC00" ) 
			{
				eColor =	Brushes.LawnGreen;
			}
			if(sColor == "#FFFFFACD" ) 
			{
				eColor =	Brushes.LemonChiffon;
			}
			if(sColor == "#FFADD8E6" ) 
			{
				eColor =	Brushes.LightBlue;
			}
			if(sColor == "#FFF08080" ) 
			{
				eColor =	Brushes.LightCoral;
			}
			if(sColor == "#FFE0FFFF" ) 
			{
				eColor =	Brushes.LightCyan;
			}
			if(sColor == "#FFFAFAD2" ) 
			{
				eColor =	Brushes.LightGoldenrodYellow;
			}
			if(sColor == "#FFD3D3D3" ) 
			{
				eColor =	Brushes.LightGray;
			}
			if(sColor == "#FF90EE90" ) 
			{
				eColor =	Brushes.LightGreen;
			}
			if(sColor == "#FFFFB6C1" ) 
			{
				eColor =	Brushes.LightPink;
			}
			if(sColor == "#FFFFA07A" ) 
			{
				eColor =	Brushes.LightSalmon;
			}
			if(sColor == "#FF20B2AA" ) 
			{
				eColor =	Brushes.LightSeaGreen;
			}
			if(sColor == "#FF87CEFA" ) 
			{
				eColor =	Brushes.LightSkyBlue;
			}
			if(sColor == "#FF778899" ) 
			{
				eColor =	Brushes.LightSlateGray;
			}
			if(sColor == "#FFB0C4DE" ) 
			{
				eColor =	Brushes.LightSteelBlue;
			}
			if(sColor == "#FFFFFFE0" ) 
			{
				eColor =	Brushes.LightYellow;
			}
			if(sColor == "#FF00FF00" ) 
			{
				eColor =	Brushes.Lime;
			}
			if(sColor == "#FF32CD32" ) 
			{
				eColor =	Brushes.LimeGreen;
			}
			if(sColor == "#FFFAF0E6" ) 
			{
				eColor =	Brushes.Linen;
			}
			if(sColor == "#FFFF00FF" ) 
			{
				eColor =	Brushes.Magenta;
			}
			if(sColor == "#FF800000" ) 
			{
				eColor =	Brushes.Maroon;
			}
			if(sColor == "#FF66CDAA" ) 
			{
				eColor =	Brushes.MediumAquamarine;
			}
			if(sColor == "#FF0000CD" ) 
			{
				eColor =	Brushes.MediumBlue;
			}
			if(sColor == "#FFBA55D3" ) 
			{
				eColor =	Brushes.MediumOrchid;
			}
			if(sColor == "#FF9370DB" ) 
			{
				eColor =	Brushes.MediumPurple;
			}
			if(sColor == "#FF3CB371" ) 
			{
				eColor =	Brushes.MediumSeaGreen;
			}
			if(sColor == "#FF7B68EE" ) 
			{
				eColor =	Brushes.MediumSlateBlue;
			}
			if(sColor == "#FF00FA9A" ) 
			{
				eColor =	Brushes.MediumSpringGreen;
			}
			if(sColor == "#FF48D1CC" ) 
			{
				eColor =	Brushes.MediumTurquoise;
			}
			if(sColor == "#FFC71585" ) 
			{
				eColor =	Brushes.MediumVioletRed;
			}
			if(sColor == "#FF191970" ) 
			{
				eColor =	Brushes.MidnightBlue;
			}
			if(sColor == "#FFF5FFFA" ) 
			{
				eColor =	Brushes.MintCream;
			}
			if(sColor == "#FFFFE4E1" ) 
			{
				eColor =	Brushes.MistyRose;
			}
			if(sColor == "#FFFFE4B5" ) 
			{
				eColor =	Brushes.Moccasin;
			}
			if(sColor == "#FFFFDEAD" ) 
			{
				eColor =	Brushes.NavajoWhite;
			}
			if(sColor == "#FF000080" ) 
			{
				eColor =	Brushes.Navy;
			}
			if(sColor == "#FFFDF5E6" ) 
			{
				eColor =	Brushes.OldLace;
			}
			if(sColor == "#FF808000" ) 
			{
				eColor =	Brushes.Olive;
			}
			if(sColor == "#FF6B8E23" ) 
			{
				eColor =	Brushes.OliveDrab;
			}
			if(sColor == "#FFFFA500" ) 
			{
				eColor =	Brushes.Orange;
			}
			if(sColor == "#FFFF4500" ) 
			{
				eColor =	Brushes.OrangeRed;
			}
			if(sColor == "#FFDA70D6" ) 
			{
				eColor =	Brushes.Orchid;
			}
			if(sColor == "#FFEEE8AA" ) 
			{
				eColor =	Brushes.PaleGoldenrod;
			}
			if(sColor == "#FF98FB98" ) 
			{
				eColor =	Brushes.PaleGreen;
			}
			if(sColor == "#FFAFEEEE" ) 
			{
				eColor =	Brushes.PaleTurquoise;
			}
			if(sColor == "#FFDB7093" ) 
			{
				eColor =	Brushes.PaleVioletRed;
			}
			if(sColor == "#FFFFEFD5" ) 
			{
				eColor =	Brushes.PapayaWhip;
			}
			if(sColor == "#FFFFDAB9" ) 
			{
				eColor =	Brushes.PeachPuff;
			}
			if(sColor == "#FFCD853F" ) 
			{
				eColor =	Brushes.Peru;
			}
			if(sColor == "#FFFFC0CB" ) 
			{
				eColor =	Brushes.Pink;
			}
			if(sColor == "#FFDDA0DD" ) 
			{
				eColor =	Brushes.Plum;
			}
			if(sColor == "#FFB0E0E6" ) 
			{
				eColor =	Brushes.PowderBlue;
			}
			if(sColor == "#FF800080" ) 
			{
				eColor =	Brushes.Purple;
			}
			if(sColor == "#FFFF0000" ) 
			{
				eColor =	Brushes.Red;
			}
			if(sColor == "#FFBC8F8F" ) 
			{
				eColor =	Brushes.RosyBrown;
			}
			if(sColor == "#FF4169E1" ) 
			{
				eColor =	Brushes.RoyalBlue;
			}
			if(sColor == "#FF8B4513" ) 
			{
				eColor =	Brushes.SaddleBrown;
			}
			if(sColor == "#FFFA8072" ) 
			{
				eColor =	Brushes.Salmon;
			}
			if(sColor == "#FFF4A460" ) 
			{
				eColor =	Brushes.SandyBrown;
			}
			if(sColor == "#FF2E8B57" ) 
			{
				eColor =	Brushes.SeaGreen;
			}
			if(sColor == "#FFFFF5EE" ) 
			{
				eColor =	Brushes.SeaShell;
			}
			if(sColor == "#FFA0522D" ) 
			{
				eColor =	Brushes.Sienna;
			}
			if(sColor == "#FFC0C0C0" ) 
			{
				eColor =	Brushes.Silver;
			}
			if(sColor == "#FF87CEEB" ) 
			{
				eColor =	Brushes.SkyBlue;
			}
			if(sColor == "#FF6A5ACD" ) 
			{
				eColor =	Brushes.SlateBlue;
			}
			if(sColor == "#FF708090" ) 
			{
				eColor =	Brushes.SlateGray;
			}
			if(sColor == "#FFFFFAFA" ) 
			{
				eColor =	Brushes.Snow;
			}
			if(sColor == "#FF00FF7F" ) 
			{
				eColor =	Brushes.SpringGreen;
			}
			if(sColor == "#FF4682B4" ) 
			{
				eColor =	Brushes.SteelBlue;
			}
			if(sColor == "#FFD2B48C" ) 
			{
				eColor =	Brushes.Tan;
			}
			if(sColor == "#FF008080" ) 
			{
				eColor =	Brushes.Teal;
			}
			if(sColor == "#FFD8BFD8" ) 
			{
				eColor =	Brushes.Thistle;
			}
			if(sColor == "#FFFF6347" ) 
			{
				eColor =	Brushes.Tomato;
			}
			if(sColor == "#00FFFFFF" ) 
			{
				eColor =	Brushes.Transparent;
			}
			if(sColor == "#FF40E0D0" ) 
			{
				eColor =	Brushes.Turquoise;
			}
			if(sColor == "#FFEE82EE" ) 
			{
				eColor =	Brushes.Violet;
			}
			if(sColor == "#FFF5DEB3" ) 
			{
				eColor =	Brushes.Wheat;
			}
			if(sColor == "#FFFFFFFF" ) 
			{
				eColor =	Brushes.White;
			}
			if(sColor == "#FFF5F5F5" ) 
			{
				eColor =	Brushes.WhiteSmoke;
			}
			if(sColor == "#FFFFFF00" ) 
			{
				eColor =	Brushes.Yellow;
			}
			if(sColor == "#FF9ACD32" ) 
			{
				eColor =	Brushes.YellowGreen;
			}
			
			
			// Returns the last matching brush, or the default when nothing matched.
			return eColor;
		}
		#endregion
		
		
		#endregion
		
	}
}

	#endregion

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already created through the factories below, kept for reuse.
		/// </summary>
		private OBVIVAN_SuperTrend[] cacheOBVIVAN_SuperTrend;
		/// <summary>
		/// Overload that uses the host's Input series and forwards to the full factory.
		/// </summary>
		public OBVIVAN_SuperTrend OBVIVAN_SuperTrend(System.Windows.Media.Brush crossoverColor, NinjaTrader.Gui.DashStyleHelper priceLineStyle)
		{
			return OBVIVAN_SuperTrend(Input, crossoverColor, priceLineStyle);
		}

		public OBVIVAN_SuperTrend OBVIVAN_SuperTrend(ISeries<double> input, System.Windows.Media.Brush crossoverColor, NinjaTrader.Gui.DashStyleHelper priceLineStyle)
		{
			// Reuses an instance whose crossover color, price-line style and input all match; the
			// Brush values are compared with ==, which for Brush compares references.
			if (cacheOBVIVAN_SuperTrend != null)
				for (int idx = 0; idx < cacheOBVIVAN_SuperTrend.Length; idx++)
					if (cacheOBVIVAN_SuperTrend[idx] != null && cacheOBVIVAN_SuperTrend[idx].CrossoverColor == crossoverColor && cacheOBVIVAN_SuperTrend[idx].PriceLineStyle == priceLineStyle && cacheOBVIVAN_SuperTrend[idx].EqualsInput(input))
						return cacheOBVIVAN_SuperTrend[idx];
			// With no match, a new instance is built with the two parameters and registered in the
			// cache.
			return CacheIndicator<OBVIVAN_SuperTrend>(new OBVIVAN_SuperTrend(){ CrossoverColor = crossoverColor, PriceLineStyle = priceLineStyle }, input, ref cacheOBVIVAN_SuperTrend);
		}
	}
}

#endregion
