/*
 * Draws Fibonacci-style retracement and extension zones on the price panel each time a swing high
 * or swing low settles, using the platform's Swing indicator and an EMA side filter. OnBarUpdate
 * does all the work. It plots the EMA as a trend line and spots a settled swing by comparing the
 * stored swing value with the current one. For an accepted swing it computes eight ratio levels
 * from the stored high and low, writes them to plot series and draws four rectangles, then
 * stretches those rectangles on later bars until the swing value changes. An optional zigzag path
 * joins swing points with lines whose tags are recycled after a maximum count. OnStateChange
 * styles the plots after it optionally writes the settings to, or reads them from, a one-line CSV
 * file, so SaveTemplateParameters and readParameters must share one column order.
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
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using System.IO;
using NinjaTrader.Core.FloatingPoint;
using System.Windows.Media;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using DashStyleHelper = NinjaTrader.Gui.DashStyleHelper;
#endregion
//This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The property grid sorts its groups by these numbers, so Template (-1) comes first and Target
	/// 2 (6) comes last among the groups listed here.
	/// </summary>
	[CategoryOrder("Target 2", 6)]
	[CategoryOrder("Template", -1)]
	[CategoryOrder("Crossover Line", 1)]
	[CategoryOrder("Swing", 2)]
	[CategoryOrder("Fib Retrace", 3)]
	[CategoryOrder("Light Retrace", 4)]
	[CategoryOrder("Target 1", 5)]
	public class OBVIVAN_FibTarget : Indicator
	{
		private SimpleFont myFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true };
		
		
		/// <summary>
		/// Tags of the four rectangles for the most recently accepted swing. Each is rebuilt with
		/// the bar index when a swing qualifies, so every swing owns separate boxes. Later bars
		/// reuse the same tags to stretch those boxes instead of adding new objects.
		/// </summary>
		private string sTagName							= "Rect";
		private string sTagNameCont						= "RectCont";
		private string sTagNameExt127					= "RectExt127";
		private string sTagNameExt161					= "RectExt161";
		/// <summary>
		/// Left and right edges in time of the boxes for the accepted swing. The start is the bar
		/// where the swing was accepted, and the later redraws move only the right edge.
		/// </summary>
		private DateTime tTimeStartRectangle			= DateTime.Now;
		private DateTime tTimeEndRectangle				= DateTime.Now;
		
		/// <summary>
		/// Price levels for the most recently accepted swing. They are recomputed only when a swing
		/// qualifies and are reused on each later bar to repaint plots and boxes. The digits in a
		/// name label the level, not always the multiplier used; for example, dFib127 uses 0.27 of
		/// the range.
		/// </summary>
		private double dFib618							= 0;
		private double dFib127							= 0;
		private double dFib161							= 0;
		private double dFib500							= 0;
		private double dFib236							= 0;
		private double dFib382							= 0;
		private double dFib141							= 0;
		private double dFib112							= 0;

		/// <summary>
		/// Last value read from Swing(nSwingSize).SwingHigh. Together with bSwingHighFound it makes
		/// sure a new swing high is processed once, on the first bar where the same value is read
		/// again.
		/// </summary>
		private double dSwingHigh						= 0;
		private bool bSwingHighFound					= false;
		/// <summary>
		/// Same two-bar agreement scheme as the swing-high pair above, applied to
		/// Swing(nSwingSize).SwingLow.
		/// </summary>
		private double dSwingLow						= 0;
		private bool bSwingLowFound						= false;
		private int n2SwingCurrentBar					= 0;
		private int n12RangeStartBar					= 0;
		private int n12RangeStartBarLow					= 0;
		private double dHigh12SwingLine					= 0;
		private double dLow12SwingLine					= 0;
		private double dSwingLightningLastNumber		= 0;
		/// <summary>
		/// Ceiling for the zigzag tag counter. Once nLightning2Count passes it, the counter
		/// restarts at 0, so tags such as "Line0" are redrawn instead of new lines piling up
		/// without limit.
		/// </summary>
		private int nMaxZigZagLines						= 100;
		/// <summary>
		/// Strength passed to the Swing indicator. It also sets how many bars must exist before
		/// OnBarUpdate does anything: nSwingSize + 2, which is 10 with the default of 8.
		/// </summary>
		private int nSwingSize							= 8;
		/// <summary>
		/// Index appended to "Line" to name the next zigzag segment.
		/// </summary>
		private int nLightning2Count					= 0;
		/// <summary>
		/// Time and price of the most recent zigzag point; the next segment is drawn from the new
		/// swing point back to here.
		/// </summary>
		private System.DateTime tLightningTime;
		private double dLastLightningYCoord				= 0.0;
		/// <summary>
		/// Endpoints of the segment being drawn. x1/y1 is the new swing point and x2/y2 is the
		/// earlier anchor it connects to.
		/// </summary>
		private System.DateTime x1;
		private System.DateTime x2;
		/// <summary>
		/// Anchor and tag index saved when a leg's first segment is drawn. A later, more extreme
		/// swing on the same side can then redraw that segment from the same anchor under the same
		/// tag, replacing it.
		/// </summary>
		private System.DateTime dOriginalTime;
		private double y1								= 0.0;
		private double y2								= 0.0;
		private double dOriginalYCoord					= 0.0;
		private int nOriginalLightningCount				= 0;
		
		/// <summary>
		/// Zigzag line colors, both transparent by default. LongColor is used when the swing is
		/// higher than the previous one of its side, and UpTrendLightningColor otherwise.
		/// </summary>
		private System.Windows.Media.Brush eLongBrushColor				= System.Windows.Media.Brushes.Transparent;
		private System.Windows.Media.Brush pUpTrendLightningColor		= System.Windows.Media.Brushes.Transparent;
		private int nLineWidth											= 1;
		
		/// <summary>
		/// Period of the EMA that is plotted as the trend line and that decides which side of price
		/// a swing must close on to be accepted.
		/// </summary>
		private int nCrossOverLine			= 120;
		
		private bool bDisplayRetraceColor	= true;
		private System.Windows.Media.Brush pRetraceColor							= System.Windows.Media.Brushes.Tomato;
		private int nRetraceLineWidth												= 2;
		DashStyleHelper eRetraceLineStyle				= NinjaTrader.Gui.DashStyleHelper.Solid;
	
		
		
		private bool bDisplayTarget1Color								= true;
		private System.Windows.Media.Brush pTarget1Color						= System.Windows.Media.Brushes.LimeGreen;
		private int nTarget1LineWidth											= 2;
		DashStyleHelper eTarget1LineStyle										= NinjaTrader.Gui.DashStyleHelper.Solid;

		
		private bool bDisplayTarget2Color				= true;
		private System.Windows.Media.Brush pTarget2Color						= System.Windows.Media.Brushes.Red;
		private int nTarget2LineWidth											= 2;
		DashStyleHelper eTarget2LineStyle			= NinjaTrader.Gui.DashStyleHelper.Solid;

		
		
		private bool bDisplayLightRetraceColor							= true;
		private System.Windows.Media.Brush pLightRetraceColor					= System.Windows.Media.Brushes.Aquamarine;
		private int nLightRetraceLineWidth										= 2;
		DashStyleHelper eLightRetraceLineStyle			= NinjaTrader.Gui.DashStyleHelper.Solid;
		
		private bool bDisplayTrendLine									= true;
		private System.Windows.Media.Brush pTrendLineUpColor			= System.Windows.Media.Brushes.LawnGreen;
		private System.Windows.Media.Brush pTrendLineDownColor			= System.Windows.Media.Brushes.Red;
		private int nTrendLineWidth										= 2;
		DashStyleHelper eTrendLineStyle										= NinjaTrader.Gui.DashStyleHelper.Solid;
		private PlotStyle eTrendLinePlotStyle								= PlotStyle.Line;
		
		/// <summary>
		/// Run counters for the zigzag. dHighCount grows with each consecutive swing high and is
		/// reset to 0 by a swing low, and dLowCount works the other way, so a value of 1 marks a
		/// change of direction.
		/// </summary>
		private double dHighCount				= 0;
		private double dLowCount				= 0;
		/// <summary>
		/// Extreme of the current zigzag leg, which is also the bar a new swing must beat before
		/// boxes are drawn. These are changed only inside the zigzag code, so with ShowLightning2
		/// off both stay 0.
		/// </summary>
		private double dLastSwingHigh			= 0;
		private double dLastSwingLow			= 0;
		
		/// <summary>
		/// Current and previous processed swing values of each side; they exist only to set bHighUp
		/// and bLowUp.
		/// </summary>
		private double dHigh0					= 0;
		private double dHigh1					= 0;
		private double dLow0					= 0;
		private double dLow1					= 0;
		
		/// <summary>
		/// True when the latest processed swing low (or high) is above the one before it; this
		/// chooses the zigzag line color.
		/// </summary>
		private bool bLowUp						= false;
		private bool bHighUp					= false;
		
		private int nLineCount					= 0;
	    private int nUpCount					= 0;
	    private int nDownCount					= 0;
		private int nPullbackCount				= 0;
		
		private bool bSwingBroke				= false;
		private int nVolumeCount				= 0;
		
		public bool bDataLoaded                         = false;
		
		/// <summary>
		/// Area opacity passed to Draw.Rectangle for each box group. The properties clamp it to at
		/// least 1.
		/// </summary>
		private int nRetraceOpacity				= 5;	
		private int nLightRetraceOpacity		= 5;
		
		private int nTarget2Opacity				= 5;
		private int nTarget1Opacity				= 5;
		
		/// <summary>
		/// Each Line flag decides whether its levels are written to plot series, and each Box flag
		/// decides whether its rectangle is drawn. The two flags of a pair work independently.
		/// </summary>
		private bool bDisplayTarget1Line		= true;
		private bool bDisplayTarget1Box			= true;
		
		private bool bDisplayTarget2Line		= true;
		private bool bDisplayTarget2Box			= true;
		
		private bool bDisplayLightRetraceLine	= true;
		private bool bDisplayLightRetraceBox	= true;
		
		private bool bDisplayFibRetraceLine		= true;
		private bool bDisplayFibRetraceBox		= true;
		
		private int nSwingFibCount				= 0;
		
		/// <summary>
		/// Time between the current bar and the bar four back, measured when a swing is handled.
		/// Its Minutes component is added to box right edges; on 5-minute bars it is 20 minutes, so
		/// a new box reaches 20 minutes past its start.
		/// </summary>
		private System.TimeSpan ts				=  new System.TimeSpan();
		
		/// <summary>
		/// Zigzag switch. Its property is hidden from the property grid, so the grid cannot turn it
		/// on.
		/// </summary>
		private bool bShowLightning2					= false;
		
		/// <summary>
		/// Template flags, acted on once in State.DataLoaded.
		/// </summary>
		private bool bSaveTemplate					= false;
		private bool bLoadTemplate					= false;
		
		// Parameters
		private string sReportName = "FibTarget Parameters";
		
		
		/// <summary>
		/// SetDefaults registers eight plots, and the order of the AddPlot calls fixes their
		/// indexes in Plots and Values: 0 F618, 1 F127, 2 F161, 3 F500, 4 F382, 5 F236, 6
		/// TrendLine, 7 F141. The Series properties and the styling in DataLoaded both rely on that
		/// order.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_FibTarget";
				// With Calculate.OnBarClose, OnBarUpdate runs once per closed bar, so
				// IsFirstTickOfBar is true on every call.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= false;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				AddPlot(new Stroke(Brushes.Tomato,2), PlotStyle.Hash, "F618");
				AddPlot(new Stroke(Brushes.LimeGreen,2), PlotStyle.Hash, "F127");
				AddPlot(new Stroke(Brushes.Red,2), PlotStyle.Hash, "F161");
				AddPlot(new Stroke(Brushes.Tomato,2), PlotStyle.Hash, "F500");
				AddPlot(new Stroke(Brushes.Tomato,2), PlotStyle.Hash, "F382");
				AddPlot(new Stroke(Brushes.Tomato,2), PlotStyle.Hash, "F236");
				AddPlot(new Stroke(Brushes.LimeGreen,2), PlotStyle.Line, "TrendLine");
				// The eighth plot is transparent and no Series property exposes it, so nothing in
				// this class writes a value to it.
				AddPlot(new Stroke(Brushes.Transparent,2), PlotStyle.Hash, "F141");
				// Plots are not configurable by the user, so their look comes only from the
				// indicator's own properties, which are applied in DataLoaded.
				ArePlotsConfigurable						= false;
				AreLinesConfigurable						= true;
				IsAutoScale									= false;
				
				// These four local strings go to the platform's VendorLicense check during
				// SetDefaults.
				string sApplication							= "GarsaLio";
	    		string sCategory							= "ABC123Trader";
				string sEmail								= "register@vendor.example";
				string sWebSite								= "https://vendor.example";
				VendorLicense(sCategory, sApplication, sWebSite, sEmail, null);
				
			}
			else if (State == State.DataLoaded)
			{
				// Saving runs before loading, so when both flags are set the current settings are
				// written and then read straight back.
				if(bSaveTemplate == true)
				{
					SaveTemplateParameters();
				}
				
				if(bLoadTemplate == true)
				{
					// When the file is absent, readParameters returns false and changes nothing;
					// the result is ignored here, so the existing values stay. Malformed content
					// in an existing file raises an exception from inside the call.
					readParameters();
				}
				
				Name = "";
				
				
				 // Plot Plot0, Stroke(PlotBrush, DashStyle, PlotWidth), Plot Style Hash
				Plots[0].Width									= nRetraceLineWidth;
				((Stroke)Plots[0]).DashStyleHelper				= eRetraceLineStyle;
				((Stroke)Plots[0]).Brush						= pRetraceColor;
				
				// Plot 3 (F500) takes the same retrace styling as plot 0 (F618), so both edges of
				// the retrace zone look alike.
				Plots[3].Width									= nRetraceLineWidth;
				((Stroke)Plots[3]).DashStyleHelper				= eRetraceLineStyle;
				((Stroke)Plots[3]).Brush						= pRetraceColor;
				
				// Plot Plot1, Stroke(PlotBrush, DashStyle, PlotWidth), Plot Style Hash
				Plots[1].Width									= nTarget1LineWidth;
				((Stroke)Plots[1]).DashStyleHelper				= eTarget1LineStyle;
				((Stroke)Plots[1]).Brush						= pTarget1Color;
				
				 // Plot Plot2, Stroke(PlotBrush, DashStyle, PlotWidth), Plot Style Hash
				Plots[2].Width									= nTarget2LineWidth;
				((Stroke)Plots[2]).DashStyleHelper				= eTarget2LineStyle;
				((Stroke)Plots[2]).Brush						= pTarget2Color;
				
				// Plots 4 and 5 (F382 and F236) share the light retrace styling.
				Plots[4].Width									= nLightRetraceLineWidth;
				((Stroke)Plots[4]).DashStyleHelper				= eLightRetraceLineStyle;
				((Stroke)Plots[4]).Brush						= pLightRetraceColor;
				
				Plots[5].Width									= nLightRetraceLineWidth;
				((Stroke)Plots[5]).DashStyleHelper				= eLightRetraceLineStyle;
				((Stroke)Plots[5]).Brush						= pLightRetraceColor;
				
				// The trend line gets its width, dash and plot style here, but its color is set
				// per bar in OnBarUpdate through PlotBrushes.
				Plots[6].Width									= nTrendLineWidth;
				((Stroke)Plots[6]).DashStyleHelper				= eTrendLineStyle;
				Plots[6].PlotStyle 								= eTrendLinePlotStyle;

			}
			
		}

		/// <summary>
		/// For each closed bar this updates the trend line and then runs the swing-high and
		/// swing-low logic in turn. Each side is in one of three states. If the Swing value
		/// changed, the new value is stored and the side is re-armed. If the value was seen for the
		/// second bar in a row, the swing is accepted and can get levels and boxes. If it is still
		/// unchanged after that, the stored levels are repainted and the boxes are stretched.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (IsFirstTickOfBar)
			{
				bSwingBroke = false;	
				
			    // No work is done until nSwingSize + 2 bars exist; with the default size of 8, the
			    // first active bar is bar 10.
			    if (CurrentBar < nSwingSize + 2)
				      return;
				
				if(bDisplayTrendLine == true)
				{
					// Trend line value is the EMA of the crossover period at this bar.
					TrendLine[0] 					= EMA(nCrossOverLine)[0];
					
					// This check always passes here, because the guard above already requires
					// CurrentBar to be at least nSwingSize + 2, which is at least 3.
					if(CurrentBar > 1)
					{
						// Colors this bar's trend segment by EMA slope: a rising EMA uses the up
						// color, while a flat or falling EMA uses the down color.
						if(EMA(nCrossOverLine)[0] > EMA(nCrossOverLine)[1])
						{
							PlotBrushes[6][0]		= pTrendLineUpColor;
						}
						else
						{
							PlotBrushes[6][0]		= pTrendLineDownColor;
						}
					}
				}
				
				// Only the primary bar series is processed; no other series is added in this
				// class.
				if(BarsInProgress == 0)
				{
					// A swing high is acted on once Swing returns the stored value again. For
					// example, bar 100 reads 110 while 105 is stored, so the else branch stores
					// 110 and clears the flag. Bar 101 reads 110 again, so the swing is accepted.
					// From bar 102 on, 110 with the flag set leads only to repainting.
					if (dSwingHigh == Swing(nSwingSize).SwingHigh[0])
					{
						if (!bSwingHighFound)
						{
							// Span of four bars back, measured on every processed swing high
							// before the acceptance test.
							ts							= Time[0]- Time[4];
							
							
							// bHighUp compares this high with the previous processed high. The
							// first high is compared with 0, so for positive prices it counts as
							// higher.
							dHigh0						= dSwingHigh;
							if(dHigh0 > dHigh1)
							{
								bHighUp					= true;							
							}
							else
							{
								bHighUp					= false;
							}
							dHigh1						= dHigh0;
							
							n12RangeStartBar			= n2SwingCurrentBar;
							
							// Boxes are drawn only for a high above dLastSwingHigh on a bar that
							// closes above the EMA. dLastSwingHigh changes only in the zigzag
							// branch, so with that off it stays 0 and, for positive prices, only
							// the EMA test decides.
							if(dLastSwingHigh < dSwingHigh && Close[0] > EMA(nCrossOverLine)[0])
							{
								tTimeStartRectangle		= Time[0];
								tTimeEndRectangle		= Time[0].AddMinutes(ts.Minutes);
								
								// Extensions above the high are scaled by the range R = high minus
								// the stored low. With high 110 and low 100, R is 10, giving
								// dFib161 116.18, dFib127 112.7 and dFib141 114.12. The stored low
								// is whatever was last read, which can still be 0 on the earliest
								// bars.
								dFib161					= (((dSwingHigh - dSwingLow)) * 0.618) + dSwingHigh;
								dFib127					= ((dSwingHigh - dSwingLow) * 0.27) + dSwingHigh;
								dFib141					= ((dSwingHigh - dSwingLow) * 0.412) + dSwingHigh;
								
								// Retracements below the high; with the same 110/100 swing they
								// are 103.82, 105, 106.18 and 107.64.
								dFib618					= (dSwingHigh - ((dSwingHigh - dSwingLow) * 0.618));
								dFib500					= (dSwingHigh - ((dSwingHigh - dSwingLow) * 0.5));
								dFib382					= (dSwingHigh - ((dSwingHigh - dSwingLow) * 0.382));
								dFib236					= (dSwingHigh - ((dSwingHigh - dSwingLow) * 0.236));
								// Lower edge of the first target box, 111.25 for the 110/100
								// swing.
								dFib112					= ((dSwingHigh - dSwingLow) * 0.125) + dSwingHigh;
								
								// A plot gets a value on this bar only when its Line flag is on;
								// otherwise the series stays unset for the bar.
								if(bDisplayTarget1Line	== true)
								{
									F127[0]				= dFib127;
								}
								if(bDisplayTarget2Line	== true)
								{
									F161[0]					= dFib161;
								}
								if(bDisplayFibRetraceLine == true)
								{
									F500[0]					= dFib500;
									F618[0]					= dFib618;
								}
								if(bDisplayLightRetraceLine == true)
								{
									F382[0]					= dFib382;
									F236[0]					= dFib236;
								}
								// The tag holds the bar index, so this swing gets new rectangles.
								// The tag is kept in a field so that later bars can stretch the
								// same object.
								sTagName					= "Rect" + CurrentBar;
								if(bDisplayFibRetraceBox == true)
								{
									// Boxes span 500 to 618 (retrace), 382 to 236 (light retrace),
									// 127 to 112 (target 1) and 141 to 161 (target 2), from the
									// accepting bar to tTimeEndRectangle.
									Draw.Rectangle(this,sTagName, false, tTimeStartRectangle, dFib500, tTimeEndRectangle, dFib618, pRetraceColor, pRetraceColor, nRetraceOpacity);
								}
								sTagNameCont				= "RectCont" + CurrentBar;
								if(bDisplayLightRetraceBox == true)
								{
									Draw.Rectangle(this,sTagNameCont, false, tTimeStartRectangle, dFib382, tTimeEndRectangle, dFib236, pLightRetraceColor, pLightRetraceColor, nLightRetraceOpacity);
								}
								sTagNameExt127				= "RectExt1" + CurrentBar;
								if(bDisplayTarget1Box == true)
								{
									Draw.Rectangle(this,sTagNameExt127, false, tTimeStartRectangle, dFib127, tTimeEndRectangle, dFib112, pTarget1Color, pTarget1Color, nTarget1Opacity);
								}
								sTagNameExt161				= "RectExt2" + CurrentBar;
								if(bDisplayTarget2Box == true)
								{
									Draw.Rectangle(this,sTagNameExt161, false, tTimeStartRectangle, dFib141, tTimeEndRectangle, dFib161, pTarget2Color, pTarget2Color, nTarget2Opacity);
								}
								nSwingFibCount++;
							}
							
							
							// Zigzag branch; it runs for every processed swing high, whether or
							// not boxes were drawn above.
							if(ShowLightning2 == true)
							{
					
								// Wrap check runs before this high is handled, so a new leg starts
								// at tag index 0 once the counter has passed MaxZigZagLines.
								if(nLightning2Count > MaxZigZagLines)
								{
									nLightning2Count = 0;
								}
								
								dHighCount++;

								// A count of 1 means this is the first high after a low (or the
								// first high seen). A new segment is drawn from the last zigzag
								// point to this high, and its anchor and tag index are saved for
								// any later redraw in the same leg.
								if(dHighCount == 1)
								{
									dLowCount = 0;
									x1 = Time[0];
									x2 = tLightningTime;
									y1 = dSwingHigh;
									y2 = dLastLightningYCoord;
									
									dLastSwingHigh = y1;
									
									dOriginalTime = x2;
									dOriginalYCoord = y2;
									nOriginalLightningCount = nLightning2Count;
									
									
									// LongColor marks a higher high and UpTrendLightningColor a
									// lower or equal one. The down-run counter moves only in the
									// second case.
									if(bHighUp == true)
									{
										Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, eLongBrushColor, DashStyleHelper.Solid, LineWidth);
									}
									else
									{
										Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, pUpTrendLightningColor, DashStyleHelper.Solid, LineWidth);
										
										nUpCount = 0;									
					                    nDownCount = nDownCount + 1;
									}
									
									// Moves on to the next tag and makes this high the starting
									// point of the next segment.
									nLightning2Count = nLightning2Count + 1;
									dLastLightningYCoord = dSwingHigh;
									tLightningTime = Time[0];
									
									dLastSwingHigh = dSwingHigh;  
								
								}
								else
								{
									// Another high with no low in between restores the saved
									// anchor and tag index, so any redraw replaces the leg's
									// segment and moves its end to the new high.
									x1 = Time[0];
									x2 = dOriginalTime;
									y1 = dSwingHigh;
									y2 = dOriginalYCoord;
									nLightning2Count = nOriginalLightningCount;
								
									
									// Only a higher high redraws the segment. A lower or equal
									// high leaves the line unchanged and only steps the counter on
									// from the restored index.
									if(dSwingHigh >	dLastSwingHigh)
									{
										if(bHighUp == true)
										{
											Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, eLongBrushColor, DashStyleHelper.Solid, LineWidth);
										}
										else
										{
											Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, pUpTrendLightningColor, DashStyleHelper.Solid, LineWidth);
										}
										// When both the last high and the last low were not
										// higher, nLineCount flips between 0 and 1.
										if(bHighUp == false && bLowUp == false)
										{
											if(nLineCount == 0)
											{
												nLineCount++;
											}
											else
											{
												nLineCount = 0;
											}
										}
			
										nLightning2Count = nLightning2Count + 1;
										dLastLightningYCoord = dSwingHigh;
										tLightningTime = Time[0];
										
										dLastSwingHigh = dSwingHigh;  
									}
									else
									{
										nLightning2Count = nLightning2Count + 1;
									}
								}
							}
						}
						
						
				
						
						// On each later bar while this swing high is unchanged, the stored levels
						// are repainted and the same-tag rectangles are redrawn with their right
						// edge at the current bar plus ts.Minutes. This also happens when the
						// swing was not accepted; the stored levels and tags then belong to the
						// last accepted swing of either side.
						if(bSwingHighFound == true)
						{
							if(bDisplayFibRetraceLine == true)
							{
								F618[0]				= dFib618;
								F500[0]				= dFib500;
							}
							if(bDisplayTarget1Line	== true)
							{
								F127[0]				= dFib127;
							}
							if(bDisplayTarget2Line	== true)
							{
								F161[0]				= dFib161;
							}
							if(bDisplayLightRetraceLine	== true)
							{
								F382[0]				= dFib382;
								F236[0]				= dFib236;
							}
							if(bDisplayFibRetraceBox == true)
							{
								Draw.Rectangle(this,sTagName, false, tTimeStartRectangle, dFib500, Time[0].AddMinutes(ts.Minutes), dFib618, pRetraceColor, pRetraceColor, nRetraceOpacity);
							}
							if(bDisplayLightRetraceBox == true)
							{
								Draw.Rectangle(this,sTagNameCont, false, tTimeStartRectangle, dFib382, Time[0].AddMinutes(ts.Minutes), dFib236, pLightRetraceColor, pLightRetraceColor, nLightRetraceOpacity);
							}
							if(bDisplayTarget1Box == true)
							{
								Draw.Rectangle(this,sTagNameExt127, false, tTimeStartRectangle, dFib127, Time[0].AddMinutes(ts.Minutes), dFib112, pTarget1Color, pTarget1Color, nTarget1Opacity);
							}
							if(bDisplayTarget2Box == true)
							{
								Draw.Rectangle(this,sTagNameExt161, false, tTimeStartRectangle, dFib141, Time[0].AddMinutes(ts.Minutes), dFib161, pTarget2Color, pTarget2Color, nTarget2Opacity);
							}
						}
							
						// Marks the high as processed, so the next bars take only the repaint path
						// above.
						bSwingHighFound = true;
						
                    }
					else
					{
						// A new Swing value re-arms the swing-high logic; it is acted on once the
						// same value is read again on a later bar.
						dSwingHigh = Swing(nSwingSize).SwingHigh[0];
						
						bSwingHighFound = false;
					}
					
					
					// Swing-low side mirrors the swing-high handling above, with the same two-bar
					// agreement.
					if (dSwingLow == Swing(nSwingSize).SwingLow[0])
					{
						if (!bSwingLowFound)
						{
							// bLowUp compares this low with the previous processed low; the first
							// low is compared with 0.
							dLow0						= dSwingLow;
							if(dLow0 > dLow1)
							{
								bLowUp					= true;							
							}
							else
							{
								bLowUp					= false;
							}
							dLow1						= dLow0;
							n12RangeStartBarLow			= n2SwingCurrentBar;
							
	
							// Boxes are drawn only for a low above dLastSwingLow on a bar that
							// closes below the EMA. dLastSwingLow changes only in the zigzag
							// branch, so with that off it stays 0 and, for positive prices, only
							// the EMA test decides. On this side ts is measured only when the low
							// is accepted.
							if(dLastSwingLow < dSwingLow && Close[0] < EMA(nCrossOverLine)[0])
							{
								ts							= Time[0]- Time[4];
								tTimeStartRectangle			= Time[0];
								tTimeEndRectangle			= Time[0].AddMinutes(ts.Minutes);
								
								
								// Extensions below the low use R = stored high minus the low. With
								// low 100 and high 110 they are dFib127 97.3, dFib141 95.88,
								// dFib161 93.82 and dFib112 98.75.
								dFib127						= (dSwingLow - ((dSwingHigh - dSwingLow) * 0.27));
								dFib141						= (dSwingLow - ((dSwingHigh - dSwingLow) * 0.412));
								// Retracements above the low; with the same 100/110 swing they are
								// 106.18, 105, 103.82 and 102.36.
								dFib618						= (dSwingLow + ((dSwingHigh - dSwingLow) * 0.618));
								dFib161						= (dSwingLow - ((dSwingHigh - dSwingLow) * (0.618 )));
								dFib500						= (dSwingLow + ((dSwingHigh - dSwingLow) * 0.5));
								dFib382						= (dSwingLow + ((dSwingHigh - dSwingLow) *(0.382)));
								dFib236						= (dSwingLow + ((dSwingHigh - dSwingLow) * (0.236)));
								dFib112						= (dSwingLow - ((dSwingHigh - dSwingLow) * 0.125));
				
				
								if(bDisplayFibRetraceLine	== true)
								{
									F500[0]					= dFib500;
									F618[0]					= dFib618;
								}
								if(bDisplayTarget1Line	== true)
								{
									F127[0]					= dFib127;
								}
								if(bDisplayTarget2Line	== true)
								{
									F161[0]					= dFib161;
								}
								
								if(bDisplayLightRetraceLine == true)
								{
									F382[0]					= dFib382;
									F236[0]					= dFib236;
								}

								nSwingFibCount++;
								
								
								// New tags carrying the bar index replace the fields, so the later
								// repaint path stretches these boxes rather than the earlier
								// swing's.
								sTagName					= "Rect" + CurrentBar;
								if(bDisplayFibRetraceBox == true)
								{
									Draw.Rectangle(this,sTagName, false, tTimeStartRectangle, dFib500, tTimeEndRectangle, dFib618, pRetraceColor, pRetraceColor, nRetraceOpacity);
								}
								sTagNameCont				= "RectCont" + CurrentBar;
								if(bDisplayLightRetraceBox == true)
								{
									Draw.Rectangle(this,sTagNameCont, false, tTimeStartRectangle, dFib382, tTimeEndRectangle, dFib236, pLightRetraceColor, pLightRetraceColor, nLightRetraceOpacity);
								}
								sTagNameExt127				= "RectExt1" + CurrentBar;
								if(bDisplayTarget1Box == true)
								{
									Draw.Rectangle(this,sTagNameExt127, false, tTimeStartRectangle, dFib127, tTimeEndRectangle, dFib112, pTarget1Color, pTarget1Color, nTarget1Opacity);
								}
								sTagNameExt161				= "RectExt2" + CurrentBar;
								if(bDisplayTarget2Box == true)
								{
									Draw.Rectangle(this,sTagNameExt161, false, tTimeStartRectangle, dFib141, tTimeEndRectangle, dFib161, pTarget2Color, pTarget2Color, nTarget2Opacity);
								}
							}
							
							
							// Zigzag branch for lows, run for every processed swing low.
							if(ShowLightning2 == true)
							{
								dLowCount = dLowCount + 1;
								
								// A count of 1 means the first low after a high. A new segment is
								// drawn from the last zigzag point to this low and the anchor is
								// saved. Here the tag index is saved before the wrap check, the
								// reverse of the order on the high side.
								if(dLowCount == 1)
								{
									dHighCount = 0;
									x1 = Time[0];
									x2 = tLightningTime;
									y1 = dSwingLow;
									y2 = dLastLightningYCoord;
									
									dOriginalTime = x2;
									dOriginalYCoord = y2;
									nOriginalLightningCount = nLightning2Count;
									
									if( nLightning2Count > MaxZigZagLines)
									{
									     nLightning2Count = 0;
									}
									
									// LongColor marks a higher low and UpTrendLightningColor a
									// lower or equal one; the up-run counter grows in both cases.
									if(bLowUp	== true)
									{
										Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, eLongBrushColor, DashStyleHelper.Solid, LineWidth);
										
										nDownCount					= 0;
								   		nUpCount					= nUpCount + 1;
									}
									else
									{
										Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, pUpTrendLightningColor, DashStyleHelper.Solid, LineWidth);
										
										nUpCount					= nUpCount + 1;
									}
									
									
									// When both the last high and the last low were higher,
									// nLineCount flips between 0 and 1.
									if(bHighUp == true && bLowUp == true)
									{
										if(nLineCount == 0)
										{
											nLineCount = 1;
										}
										else
										{
											nLineCount = 0;
										}
									}
						    	    // Moves on to the next tag and makes this low the starting
						    	    // point of the next segment.
						    	    nLightning2Count = nLightning2Count + 1;
									dLastLightningYCoord = dSwingLow;
									tLightningTime = Time[0];
									
									dLastSwingLow = dSwingLow;  
								}
								else
								{
									// Another low with no high in between restores the saved
									// anchor and tag index, so a lower low replaces the leg's
									// segment.
									x1 = Time[0];
									x2 = dOriginalTime;
									y1 = dSwingLow;
									y2 = dOriginalYCoord;
									nLightning2Count = nOriginalLightningCount;
									
									// Only a lower low redraws the segment; otherwise the counter
									// just steps on from the restored index.
									if(dSwingLow < dLastSwingLow)
									{
										if(bLowUp	== true)
										{
											Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, eLongBrushColor, DashStyleHelper.Solid, LineWidth);
										}
										else
										{
											Draw.Line(this,"Line" + nLightning2Count, false, x1, y1, x2, y2, pUpTrendLightningColor, DashStyleHelper.Solid, LineWidth);
										}
										nLightning2Count = nLightning2Count + 1;
										dLastLightningYCoord = dSwingLow;
										tLightningTime = Time[0];
										
										dLastSwingLow = dSwingLow;    
									}
									else
									{
										nLightning2Count = nLightning2Count + 1;
									}
								}
							}
						}
				
						// Repaint path for an unchanged swing low. It redraws the current level
						// set and tags with the right edge at the current bar plus ts.Minutes; on
						// a bar where both swings are unchanged, the same rectangles are redrawn
						// twice.
						if(bSwingLowFound == true)
						{
							if(bDisplayFibRetraceLine == true)
							{
								F618[0]				= dFib618;
								F500[0]				= dFib500;
							}
							if(bDisplayTarget1Line	== true)
							{
								F127[0]				= dFib127;
							}
							if(bDisplayTarget2Line	== true)
							{
								F161[0]				= dFib161;
							}
							
							if(bDisplayLightRetraceLine	== true)
							{
								F382[0]				= dFib382;
								F236[0]				= dFib236;
							}
							if(bDisplayFibRetraceBox == true)
							{
								Draw.Rectangle(this,sTagName, false, tTimeStartRectangle, dFib500, Time[0].AddMinutes(ts.Minutes), dFib618, pRetraceColor, pRetraceColor, nRetraceOpacity);
							}
							if(bDisplayLightRetraceBox == true)
							{
								Draw.Rectangle(this,sTagNameCont, false, tTimeStartRectangle, dFib236, Time[0].AddMinutes(ts.Minutes), dFib382, pLightRetraceColor, pLightRetraceColor, nLightRetraceOpacity);
							}
							if(bDisplayTarget1Box == true)
							{
								Draw.Rectangle(this,sTagNameExt127, false, tTimeStartRectangle, dFib127, Time[0].AddMinutes(ts.Minutes), dFib112, pTarget1Color, pTarget1Color, nTarget1Opacity);
							}
							if(bDisplayTarget2Box == true)
							{
								Draw.Rectangle(this,sTagNameExt161, false, tTimeStartRectangle, dFib141, Time[0].AddMinutes(ts.Minutes), dFib161, pTarget2Color, pTarget2Color, nTarget2Opacity);
							}
						}
						
						// Marks the low as processed so later bars only repaint.
						bSwingLowFound = true;
                    }
					else
					{
						  // A new Swing value re-arms the swing-low logic for the next bar.
						  dSwingLow = Swing(nSwingSize).SwingLow[0];
						  
						  bSwingLowFound = false;
					}
	            }
			}

			// Runs when the bar being processed is the second-to-last in the series. It unlocks
			// every rectangle this script drew, so the user can move or edit the boxes.
			if (Bars.CurrentBar == Bars.Count - 2)
			{
			    foreach (NinjaScript.DrawingTools.IDrawingTool draw in DrawObjects)
			    {
			      	var rectangle = draw as NinjaTrader.NinjaScript.DrawingTools.Rectangle;
					// Skips other drawing types and rectangles the user drew by hand; only objects
					// whose start anchor is marked as drawn by NinjaScript are changed.
					if (rectangle == null || !rectangle.StartAnchor.IsNinjaScriptDrawn)
						continue;
							
					rectangle.IsLocked = false;
			    }
			}
		}
		#region Properties
		
		 /// <summary>
		 /// Each Series property returns the Values entry at the index fixed by the AddPlot order.
		 /// They are hidden from the grid and excluded from XML because they hold computed data,
		 /// not settings.
		 /// </summary>
		 [Browsable(false)]
		[XmlIgnore]
		public Series<double> F618
		{
			get { return Values[0]; }
		}
		
		
		 [Browsable(false)]
		[XmlIgnore]
		public Series<double> F127
		{
			get { return Values[1]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> F161
		{
			get { return Values[2]; }
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public Series<double> F500
		{
			get { return Values[3]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> F382
		{
			get { return Values[4]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> F236
		{
			get { return Values[5]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> TrendLine
		{
			get { return Values[6]; }
		}
				
		#region Indicator

		/// <summary>
		/// Hidden from the property grid, so the zigzag path is off unless code sets this.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Swing Line", GroupName = "TrendLine", Order = 1)]
		public bool ShowLightning2
		{ get { return bShowLightning2; } set { bShowLightning2 = value; } }
		
		/// <summary>
		/// Values below 1 are raised to 1, so the tag counter can always reach at least index 1
		/// before it wraps.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Max Lines Drawn", GroupName = "TrendLine", Order = 2)]
		public int MaxZigZagLines
		{ get { return nMaxZigZagLines; } set { nMaxZigZagLines = Math.Max(1, value); } }
		
		/// <summary>
		/// As a NinjaScriptProperty, SwingSize is part of the generated factory signature and of
		/// the cache key used to reuse instances. Values below 1 become 1.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Swing Size", GroupName = "Swing", Order = 2)]
		public int SwingSize
		{ get { return nSwingSize; } set { nSwingSize = Math.Max(1, value); } }
		
	
		#endregion
		#region ZigZag
		
		/// <summary>
		/// A Brush is not stored in XML directly. Each Brush property is marked XmlIgnore and
		/// paired with a hidden string property that converts through Serialize.BrushToString and
		/// StringToBrush, so the color survives a workspace save.
		/// </summary>
		[Display(Name="Line Color", Description="", GroupName = "Line Parameters")]
		[XmlIgnore]
		[Browsable(false)]
		public Brush LongColor
		{ get { return eLongBrushColor; } set { eLongBrushColor = value; } }
		
		[Browsable(false)]
		public string LongColorSerialize
		{
			get { return Serialize.BrushToString(eLongBrushColor); }
			set { eLongBrushColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "UpTrend Line  Color", GroupName = "Line Parameters", Order = 3)]
		[XmlIgnore]
		[Browsable(false)]
		public Brush UpTrendLightningColor
		{ get { return pUpTrendLightningColor; } set { pUpTrendLightningColor = value; } }
		
		/// <summary>
		/// String form of UpTrendLightningColor, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pUpTrendLightningColorSerialize
		{
						get { return Serialize.BrushToString(pUpTrendLightningColor); }
			set { pUpTrendLightningColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Width of zigzag lines, at least 1.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Line Parameters", Order = 5)]
		public int LineWidth
		{ get { return nLineWidth; } set { nLineWidth = Math.Max(1, value); } }
		#endregion
		#region Cross Over Line
		/// <summary>
		/// EMA period for both the trend line and the swing side filter; values below 1 become 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Crossover Line", GroupName = "Crossover Line", Order = 5)]
		public int CrossOverLine
		{ get { return nCrossOverLine; } set { nCrossOverLine = Math.Max(1, value); } }
		#endregion
		#region Retrace Color
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Retrace", GroupName = "Fib Retrace", Order = 1)]
		[Browsable(false)]
		public bool DisplayRetraceColor
		{ get { return bDisplayRetraceColor; } set { bDisplayRetraceColor = value; } }
		
		/// <summary>
		/// Color for the F618 and F500 plots and for the retrace box; it is applied to the plots
		/// once, in DataLoaded.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Color", GroupName = "Fib Retrace", Order = 2)]
		public Brush RetraceColor
		{ get { return pRetraceColor; } set { pRetraceColor = value; } }
		
		/// <summary>
		/// String form of RetraceColor, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pRetraceColorSerialize
		{
			get { return Serialize.BrushToString(pRetraceColor); }
			set { pRetraceColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// NinjaScriptProperty puts this style into the generated factory signature and cache key;
		/// the style is applied to plots 0 and 3.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Line Style", GroupName = "Fib Retrace", Order = 3)]			
		public DashStyleHelper RetraceLineStyle
		{ get { return eRetraceLineStyle; } set { eRetraceLineStyle = value; } }
		
		/// <summary>
		/// Width for plots 0 and 3, at least 1.
		/// </summary>
		[Display(Name = " Retrace Line Width", Order = 4, GroupName = "Fib Retrace")]
		public int RetraceLineWidth
		{ get { return nRetraceLineWidth; } set { nRetraceLineWidth = Math.Max(1, value); } }
		#endregion
		#region Wave Color
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 1", GroupName = "Target 1", Order = 1)]
		[Browsable(false)]
		public bool DisplayTarget1Color
		{ get { return bDisplayTarget1Color; } set { bDisplayTarget1Color = value; } }
		
		/// <summary>
		/// Color for the F127 plot and the first target box.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 1 Color", GroupName = "Target 1", Order = 2)]
		[XmlIgnore]
		public Brush Target1Color
		{ get { return pTarget1Color; } set { pTarget1Color = value; } }
		
		/// <summary>
		/// String form of Target1Color, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pTarget1ColorSerialize
		{
			get { return Serialize.BrushToString(pTarget1Color); }
			set { pTarget1Color = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// NinjaScriptProperty puts this style into the generated factory signature and cache key.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 1 Line Style", GroupName = "Target 1", Order = 3)]
		[NinjaScriptProperty]
		public DashStyleHelper Target1LineStyle
		{ get { return eTarget1LineStyle; } set { eTarget1LineStyle = value; } }
		
		[Display(Name = "Target 1 Line Width", Order = 4, GroupName = "Target 1")]
		public int Target1LineWidth
		{ get { return nTarget1LineWidth; } set { nTarget1LineWidth = Math.Max(1, value); } }
		#endregion
		#region Target2Color
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 2", GroupName = "Target 2", Order = 1)]
		[Browsable(false)]
		public bool DisplayTarget2Color
		{ get { return bDisplayTarget2Color; } set { bDisplayTarget2Color = value; } }
		
		/// <summary>
		/// Color for the F161 plot and the second target box.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 2 Color", GroupName = "Target 2", Order = 2)]
		public Brush Target2Color
		{ get { return pTarget2Color; } set { pTarget2Color = value; } }
		
		/// <summary>
		/// String form of Target2Color, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pTarget2ColorSerialize
		{
			get { return Serialize.BrushToString(pTarget2Color); }
			set { pTarget2Color = Serialize.StringToBrush(value); }
		}
		
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 2 Line Style", GroupName = "Target 2", Order = 3)]
		public DashStyleHelper Target2LineStyle
		{ get { return eTarget2LineStyle; } set { eTarget2LineStyle = value; } }
		
		[Display(Name = "Target 2 Line Width", Order = 4, GroupName = "Target 2")]
		public int Target2LineWidth
		{ get { return nTarget2LineWidth; } set { nTarget2LineWidth = Math.Max(1, value); } }	
		#endregion
		#region Light Retrace Color
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Light Retrace", GroupName = "Light Retrace", Order = 1)]
		[Browsable(false)]
		public bool DisplayLightRetraceColor
		{ get { return bDisplayLightRetraceColor; } set { bDisplayLightRetraceColor = value; } }
		
		/// <summary>
		/// Color for the F382 and F236 plots and the light retrace box.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Light Retrace Color", GroupName = "Light Retrace", Order = 2)]
		public Brush LightRetraceColor
		{ get { return pLightRetraceColor; } set { pLightRetraceColor = value; } }
		
		/// <summary>
		/// String form of LightRetraceColor, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pLightRetraceColorSerialize
		{
			get { return Serialize.BrushToString(pLightRetraceColor); }
			set { pLightRetraceColor = Serialize.StringToBrush(value); }
		}
		
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Light Retrace Line Style", GroupName = "Light Retrace", Order = 3)]
		public DashStyleHelper LightRetraceLineStyle
		{ get { return eLightRetraceLineStyle; } set { eLightRetraceLineStyle = value; } }
		
		[Display(Name = "Light Retrace Line Width", Order = 4, GroupName = "Light Retrace")]
		public int LightRetraceLineWidth
		{ get { return nLightRetraceLineWidth; } set { nLightRetraceLineWidth = Math.Max(1, value); } }
		#endregion
		#region TrendLine
		/// <summary>
		/// When false, OnBarUpdate writes no trend line values and no per-bar colors.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Trend Line", GroupName = "Trend Line", Order = 0)]
		public bool DisplayTrendLine
		{ get { return bDisplayTrendLine; } set { bDisplayTrendLine = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Up Color", GroupName = "Trend Line", Order = 1)]
		[XmlIgnore]
		public Brush TrendLineUpColor
		{ get { return pTrendLineUpColor; } set { pTrendLineUpColor = value; } }
		
		/// <summary>
		/// String form of TrendLineUpColor, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pTrendLineUpColorSerialize
		{
			get { return Serialize.BrushToString(pTrendLineUpColor); }
			set { pTrendLineUpColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Down Color", GroupName = "Trend Line", Order = 2)]
		[XmlIgnore]
		public Brush TrendLineDownColor
		{ get { return pTrendLineDownColor; } set { pTrendLineDownColor = value; } }
		
		/// <summary>
		/// String form of TrendLineDownColor, used only for persistence.
		/// </summary>
		[Browsable(false)]
		public string pTrendLineDownColorSerialize
		{
			get { return Serialize.BrushToString(pTrendLineDownColor); }
			set { pTrendLineDownColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Unlike the other widths, this one is clamped only to at least 0.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Width", GroupName = "Trend Line", Order = 3)]
		public int TrendLineWidth
		{ get { return nTrendLineWidth; } set { nTrendLineWidth = Math.Max(0, value); } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Line Style", GroupName = "Trend Line", Order = 4)]
			[NinjaScriptProperty]
		public DashStyleHelper TrendLineStyle
		{ get { return eTrendLineStyle; } set { eTrendLineStyle = value; } }
		
		/// <summary>
		/// Applied to plot 6 in DataLoaded, so a change takes effect when the indicator reloads.
		/// </summary>
		[Display(Name="Trend Line Plot Style", Description="", GroupName = "Trend Line", Order = 5)]
		public PlotStyle TrendLinePlotStyle
		{ get { return eTrendLinePlotStyle; } set { eTrendLinePlotStyle = value; } }
		#endregion

		/// <summary>
		/// Area opacities for the four box groups, each raised to at least 1.
		/// </summary>
		[Display(Name = "Target 2 Opacity", Order = 5, GroupName = "Target 2")]
		public int Target2Opacity
		{ get { return nTarget2Opacity; } set { nTarget2Opacity = Math.Max(1, value); } }
		
		[Display(Name = "Target 1 Opacity", Order = 5, GroupName = "Target 1")]
		public int Target1Opacity
		{ get { return nTarget1Opacity; } set { nTarget1Opacity = Math.Max(1, value); } }
		
		[Display(Name = " Retrace Line Width", Order = 5, GroupName = "Fib Retrace")]
		public int RetraceOpacity
		{ get { return nRetraceOpacity; } set { nRetraceOpacity = Math.Max(1, value); } }
		
		[Display(Name = "Light Retrace Opacity", Order = 5, GroupName = "Light Retrace")]
		public int LightRetraceOpacity
		{ get { return nLightRetraceOpacity; } set { nLightRetraceOpacity = Math.Max(1, value); } }
		
		/// <summary>
		/// Negative Order values place the Line and Box switches above the color settings of their
		/// group.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 1 Line", GroupName = "Target 1", Order = -2)]
		public bool DisplayTarget1Line
		{ get { return bDisplayTarget1Line; } set { bDisplayTarget1Line = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 1 Box", GroupName = "Target 1", Order = -1)]
		public bool DisplayTarget1Box
		{ get { return bDisplayTarget1Box; } set { bDisplayTarget1Box = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 2 Line", GroupName = "Target 2", Order = -2)]
		public bool DisplayTarget2Line
		{ get { return bDisplayTarget2Line; } set { bDisplayTarget2Line = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Target 2 Box", GroupName = "Target 2", Order = -1)]
		public bool DisplayTarget2Box
		{ get { return bDisplayTarget2Box; } set { bDisplayTarget2Box = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Light Retrace Line", GroupName = "Light Retrace", Order = -2)]
		public bool DisplayLightRetraceLine
		{ get { return bDisplayLightRetraceLine; } set { bDisplayLightRetraceLine = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Light Retrace Box", GroupName = "Light Retrace", Order = -1)]
		public bool DisplayLightRetraceBox
		{ get { return bDisplayLightRetraceBox; } set { bDisplayLightRetraceBox = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Fib Retrace Line", GroupName = "Fib Retrace", Order = -2)]
		public bool DisplayFibRetraceLine
		{ get { return bDisplayFibRetraceLine; } set { bDisplayFibRetraceLine = value; } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Fib Retrace Box", GroupName = "Fib Retrace", Order = -1)]
		public bool DisplayFibRetraceBox
		{ get { return bDisplayFibRetraceBox; } set { bDisplayFibRetraceBox = value; } }
		
		/// <summary>
		/// Checked once in DataLoaded; when true, the settings are written to the CSV file before
		/// the plots are styled.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{ get { return bSaveTemplate; } set { bSaveTemplate = value; } }
		
		/// <summary>
		/// Checked once in DataLoaded; when true, the CSV values replace the current fields before
		/// the plots are styled.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{ get { return bLoadTemplate; } set { bLoadTemplate = value; } }
		
		/// <summary>
		/// Hidden from the grid. It is the first part of the template file name and is shared by
		/// both save and load.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
		[Browsable(false)]
		public string ReportName
		{ get { return sReportName; } set { sReportName = value; } }
		
		
		/// <summary>
		/// Writes every persisted setting as one comma-separated line. Brushes are written through
		/// ToString, which gives #AARRGGBB text for solid color brushes, while enums and bools are
		/// written by name. The 32 columns must stay in the order readParameters reads them.
		/// </summary>
		public void SaveTemplateParameters()
        {
            // Setting path in the Documents folder of the user profile
            string path = Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates");

            // Check if folder exists and if not, create it
            if (!Directory.Exists(path))
            {
                // Creates the templates folder under the user's Documents folder the first time a
                // template is saved.
                Directory.CreateDirectory(path);
            }
	
			string DataLine = "";

			// The file name is the report name, a space and OBVIVAN_FibTarget.csv; with the
			// default report name this is "FibTarget Parameters OBVIVAN_FibTarget.csv". A
			// StreamWriter opened on a path overwrites any existing file.
			StreamWriter streamWriter = new StreamWriter(Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_FibTarget.csv"));			
			
				// Column order: 0 swing size, 1 zigzag color, 2 EMA period, 3 to 5 retrace color,
				// style and width, 6 and 7 target 1 color and style, 8 to 10 target 2 color, style
				// and width, 11 to 13 light retrace, 14 to 19 trend line, 20 to 23 opacities, 24
				// to 31 the Line and Box flags.
				DataLine = 	nSwingSize + "," +	eLongBrushColor + "," + nCrossOverLine + "," +	pRetraceColor + "," +	eRetraceLineStyle + "," + 
							nRetraceLineWidth + "," + pTarget1Color + "," + eTarget1LineStyle + "," + pTarget2Color + "," + 
							eTarget2LineStyle + "," + nTarget2LineWidth + "," + pLightRetraceColor + "," + eLightRetraceLineStyle + "," +
							nLightRetraceLineWidth + "," + bDisplayTrendLine + "," + pTrendLineUpColor + "," + pTrendLineDownColor + "," +
							nTrendLineWidth + "," +	eTrendLineStyle + "," + eTrendLinePlotStyle + "," + nTarget2Opacity + "," +
							nTarget1Opacity + "," + nRetraceOpacity + "," + nLightRetraceOpacity + "," + bDisplayTarget1Line + "," + 
							bDisplayTarget1Box + "," + bDisplayTarget2Line + "," + bDisplayTarget2Box + "," + bDisplayLightRetraceLine + "," + 
							bDisplayLightRetraceBox + "," + bDisplayFibRetraceLine + "," + bDisplayFibRetraceBox;
							
		
			streamWriter.WriteLine(DataLine);
	
			// Closing the writer flushes the line to disk.
			streamWriter.Close();
        }
		
		
		 /// <summary>
		 /// Returns true after reading the template file and false when it does not exist. Values
		 /// are assigned straight to the backing fields, so the property clamps such as a minimum
		 /// width of 1 are not applied.
		 /// </summary>
		 public bool readParameters()
        {
            string[] SplitData;
            char[] DataSeparator = new char[] { ',' };

         		
			
			string sFileLocationTradeSetUp = "";
			
		
			// Same path that SaveTemplateParameters writes, so both must agree on ReportName.
			sFileLocationTradeSetUp = Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_FibTarget.csv");
			
			if(File.Exists(sFileLocationTradeSetUp))
            { 
				StreamReader readFile = new StreamReader(Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_FibTarget.csv"));
				
                // Only the first line is read. On an empty file ReadLine returns null, and the
                // Split on the next line then throws.
                string CurrentLine = readFile.ReadLine();
                // RemoveEmptyEntries drops empty fields, so an empty column shifts every later
                // value one index to the left.
                SplitData = CurrentLine.Split(DataSeparator, StringSplitOptions.RemoveEmptyEntries);
	
				// Indexes must match the column order in SaveTemplateParameters. A bad number or
				// bool throws a FormatException and fewer than 32 fields throws an
				// IndexOutOfRangeException; in both cases the fields assigned before the failure
				// keep their new values.
				nSwingSize					= int.Parse(SplitData[0]);
				// Colors go through FindColor, so any text not in its list comes back as Green.
				eLongBrushColor				= FindColor(SplitData[1]);
				nCrossOverLine				= int.Parse(SplitData[2]);
				pRetraceColor				= FindColor(SplitData[3]);
				eRetraceLineStyle			= FindDashStyleValue(SplitData[4]);
				nRetraceLineWidth			= int.Parse(SplitData[5]);
				pTarget1Color				= FindColor(SplitData[6]);
				eTarget1LineStyle			= FindDashStyleValue(SplitData[7]);
				pTarget2Color				= FindColor(SplitData[8]);
				eTarget2LineStyle			= FindDashStyleValue(SplitData[9]);
				nTarget2LineWidth			= int.Parse(SplitData[10]);
				pLightRetraceColor			= FindColor(SplitData[11]);
				eLightRetraceLineStyle		= FindDashStyleValue(SplitData[12]);
				nLightRetraceLineWidth		= int.Parse(SplitData[13]);
				// bool.Parse accepts the True and False text that bool.ToString wrote, ignoring
				// case.
				bDisplayTrendLine			= bool.Parse(SplitData[14]);
				pTrendLineUpColor			= FindColor(SplitData[15]);
				pTrendLineDownColor			= FindColor(SplitData[16]);
				nTrendLineWidth				= int.Parse(SplitData[17]);
				eTrendLineStyle				= FindDashStyleValue(SplitData[18]);
				eTrendLinePlotStyle			= FindPlotStyleValue(SplitData[19]);
				nTarget2Opacity				= int.Parse(SplitData[20]);
				nTarget1Opacity				= int.Parse(SplitData[21]);
				nRetraceOpacity				= int.Parse(SplitData[22]);
				nLightRetraceOpacity		= int.Parse(SplitData[23]);
				bDisplayTarget1Line			= bool.Parse(SplitData[24]);
				bDisplayTarget1Box			= bool.Parse(SplitData[25]);
				bDisplayTarget2Line			= bool.Parse(SplitData[26]);
				bDisplayTarget2Box			= bool.Parse(SplitData[27]);
				bDisplayLightRetraceLine	= bool.Parse(SplitData[28]);
				bDisplayLightRetraceBox		= bool.Parse(SplitData[29]);
				bDisplayFibRetraceLine 		= bool.Parse(SplitData[30]);
				bDisplayFibRetraceBox		= bool.Parse(SplitData[31]);
					
				// The reader is closed only on the success path; an exception above leaves it to
				// be released later.
				readFile.Close();
				
				return true;
			}
			else
			{
				return false;
			}
        }
      
		
		
		 /// <summary>
		 /// Maps a dash style name back to the enum. Only Solid, Dash, DashDotDot, Dot and DashDot
		 /// are checked, and any other text falls back to Solid; the names are distinct, so at most
		 /// one test matches.
		 /// </summary>
		 public DashStyleHelper FindDashStyleValue(string sEnumType)
	   {
			DashStyleHelper EnumType = NinjaTrader.Gui.DashStyleHelper.Solid;
			if(sEnumType == NinjaTrader.Gui.DashStyleHelper.Solid.ToString()) 
			{
				EnumType = NinjaTrader.Gui.DashStyleHelper.Solid;
			}
			if(sEnumType == NinjaTrader.Gui.DashStyleHelper.Dash.ToString()) 
			{
				EnumType = NinjaTrader.Gui.DashStyleHelper.Dash;
			}
			if(sEnumType == NinjaTrader.Gui.DashStyleHelper.DashDotDot.ToString()) 
			{
				EnumType = NinjaTrader.Gui.DashStyleHelper.DashDotDot;
			}
			if(sEnumType == NinjaTrader.Gui.DashStyleHelper.Dot.ToString()) 
			{
				EnumType = NinjaTrader.Gui.DashStyleHelper.Dot;
			}
			if(sEnumType == NinjaTrader.Gui.DashStyleHelper.DashDot.ToString()) 
			{
				EnumType = NinjaTrader.Gui.DashStyleHelper.DashDot;
			}
			
			return EnumType;
	   }
	   
	    /// <summary>
	    /// Maps a plot style name back to the enum by testing twelve names in turn; any text that
	    /// matches none of them returns Line.
	    /// </summary>
	    public PlotStyle FindPlotStyleValue(string sEnumType)
	   {
			PlotStyle EnumType = NinjaTrader.NinjaScript.PlotStyle.Line;
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Line.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Line;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Bar.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Bar;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Block.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Block;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Cross.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Cross;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Dot.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Dot;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Hash.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Hash;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.HLine.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.HLine;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.Square.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.Square;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.TriangleDown.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.TriangleDown;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.TriangleLeft.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.TriangleLeft;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.TriangleRight.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.TriangleRight;
			}
			if(sEnumType == NinjaTrader.NinjaScript.PlotStyle.TriangleUp.ToString()) 
			{
				EnumType = NinjaTrader.NinjaScript.PlotStyle.TriangleUp;
			}
			
			
			return EnumType;
	   }
	   
	   /// <summary>
	   /// Turns #AARRGGBB text, as produced by a solid color brush's ToString, back into one of the
	   /// named static Brushes. The tests are separate ifs rather than else-if, so when two entries
	   /// share a string the later one wins. A color that is not in the list, such as a custom
	   /// shade, returns Green.
	   /// </summary>
	   public Brush FindColor(string sColor)
	   {
		   Brush pColor = Brushes.Green;
		   
		   if(sColor == "#FFF0F8FF") //AliceBlue
		   {
			    pColor = Brushes.AliceBlue;
		   }
		   if(sColor == "#FFFAEBD7") //AntiqueWhite
		   {
			    pColor = Brushes.AntiqueWhite;
		   }
		   if(sColor == "#FF00FFFF") //Aqua
		   {
			    pColor = Brushes.Aqua;
		   }
		   if(sColor == "#FF7FFFD4") //Aquamarine
		   {
			    pColor = Brushes.Aquamarine;
		   }
		   if(sColor == "#FFF0FFFF") //Azure
		   {
			    pColor = Brushes.Azure;
		   }
		   if(sColor == "#FFF5F5DC") //Beige
		   {
			    pColor = Brushes.Beige;
		   }
		   if(sColor == "#FFFFE4C4") //Bisque
		   {
			    pColor = Brushes.Bisque;
		   }
		   if(sColor == "#FF000000") //Black
		   {
			    pColor = Brushes.Black;
		   }
		   if(sColor == "#FFFFEBCD") //BlanchedAlmond
		   {
			    pColor = Brushes.BlanchedAlmond;
		   }
		   if(sColor == "#FF0000FF") //Blue
		   {
			    pColor = Brushes.Blue;
		   }
		   if(sColor == "#FF8A2BE2") //BlueViolet
		   {
			    pColor = Brushes.BlueViolet;
		   }
		   if(sColor == "#FFA52A2A") //Brown
		   {
			    pColor = Brushes.Brown;
		   }
		   if(sColor == "#FFDEB887") //BurlyWood
		   {
			    pColor = Brushes.BurlyWood;
		   }
		   if(sColor == "#FF5F9EA0") //CadetBlue
		   {
			    pColor = Brushes.CadetBlue;
		   }
		   if(sColor == "#FF7FFF00") //Chartreuse
		   {
			    pColor = Brushes.Chartreuse;
		   }
		   if(sColor == "#FFD2691E") //Chocolate
		   {
			    pColor = Brushes.Chocolate;
		   }
		   if(sColor == "#FFFF7F50") //Coral
		   {
			    pColor = Brushes.Coral;
		   }
		   if(sColor == "#FF6495ED") //CornflowerBlue
		   {
			    pColor = Brushes.CornflowerBlue;
		   }
		   if(sColor == "#FFFFF8DC") //Cornsilk
		   {
			    pColor = Brushes.Cornsilk;
		   }
		   if(sColor == "#FFDC143C") //Crimson
		   {
			    pColor = Brushes.Crimson;
		   }
		   // Same text as the Aqua test above; since this test runs later, that text yields Cyan.
		   if(sColor == "#FF00FFFF") //Cyan
		   {
			    pColor = Brushes.Cyan;
		   }
		   if(sColor == "#FF00008B") //DarkBlue
		   {
			    pColor = Brushes.DarkBlue;
		   }
		   if(sColor == "#FF008B8B") //DarkCyan
		   {
			    pColor = Brushes.DarkCyan;
		   }
		   if(sColor == "#FFB8860B") //DarkGoldenrod
		   {
			    pColor = Brushes.DarkGoldenrod;
		   }
		   if(sColor == "#FFA9A9A9") //DarkGray
		   {
			    pColor = Brushes.DarkGray;
		   }
		   if(sColor == "#FF006400") //DarkGreen
		   {
			    pColor = Brushes.DarkGreen;
		   }
		   if(sColor == "#FFBDB76B") //DarkKhaki
		   {
			    pColor = Brushes.DarkKhaki;
		   }
		   if(sColor == "#FF8B008B") //DarkMagenta
		   {
			    pColor = Brushes.DarkMagenta;
		   }
		   if(sColor == "#FF556B2F") //DarkOliveGreen
		   {
			    pColor = Brushes.DarkOliveGreen;
		   }
		   if(sColor == "#FFFF8C00") //DarkOrange
		   {
			    pColor = Brushes.DarkOrange;
		   }
		   if(sColor == "#FF9932CC") //DarkOrchid
		   {
			    pColor = Brushes.DarkOrchid;
		   }
		   if(sColor == "#FF8B0000") //DarkRed
		   {
			    pColor = Brushes.DarkRed;
		   }
		   if(sColor == "#FFE9967A") //DarkSalmon
		   {
			    pColor = Brushes.DarkSalmon;
		   }
		   if(sColor == "#FF8FBC8F") //DarkSeaGreen
		   {
			    pColor = Brushes.DarkSeaGreen;
		   }
		   if(sColor == "#FF483D8B") //DarkSlateBlue
		   {
			    pColor = Brushes.DarkSlateBlue;
		   }
		   if(sColor == "#FF2F4F4F") //DarkSlateGray
		   {
			    pColor = Brushes.DarkSlateGray;
		   }
		   if(sColor == "#FF00CED1") //DarkTurquoise
		   {
			    pColor = Brushes.DarkTurquoise;
		   }
		   if(sColor == "#FF9400D3") //DarkViolet
		   {
			    pColor = Brushes.DarkViolet;
		   }
		   if(sColor == "#FFFF1493") //DeepPink
		   {
			    pColor = Brushes.DeepPink;
		   }
		   if(sColor == "#FF00BFFF") //DeepSkyBlue
		   {
			    pColor = Brushes.DeepSkyBlue;
		   }
		   if(sColor == "#FF696969") //DimGray
		   {
			    pColor = Brushes.DimGray;
		   }
		   if(sColor == "#FF1E90FF") //DodgerBlue
		   {
			    pColor = Brushes.DodgerBlue;
		   }
		   if(sColor == "#FFB22222") //Firebrick
		   {
			    pColor = Brushes.Firebrick;
		   }
		   if(sColor == "#FFFFFAF0") //FloralWhite
		   {
			    pColor = Brushes.FloralWhite;
		   }
		   if(sColor == "#FF228B22") //ForestGreen
		   {
			    pColor = Brushes.ForestGreen;
		   }
		   if(sColor == "#FFFF00FF") //Fuchsia
		   {
			    pColor = Brushes.Fuchsia;
		   }
		   if(sColor == "#FFDCDCDC") //Gainsboro
		   {
			    pColor = Brushes.Gainsboro;
		   }
		   if(sColor == "#FFF8F8FF") //GhostWhite
		   {
			    pColor = Brushes.GhostWhite;
		   }
		   if(sColor == "#FFFFD700") //Gold
		   {
			    pColor = Brushes.Gold;
		   }
		   if(sColor == "#FFDAA520") //Goldenrod
		   {
			    pColor = Brushes.Goldenrod;
		   }
		   if(sColor == "#FF808080") //Gray
		   {
			    pColor = Brushes.Gray;
		   }
		   if(sColor == "#FF008000") //Green
		   {
			    pColor = Brushes.Green;
		   }
		   if(sColor == "#FFADFF2F") //GreenYellow
		   {
			    pColor = Brushes.GreenYellow;
		   }
		   if(sColor == "#FFF0FFF0") //Honeydew
		   {
			    pColor = Brushes.Honeydew;
		   }
		   if(sColor == "#FFFF69B4") //HotPink
		   {
			    pColor = Brushes.HotPink;
		   }
		   if(sColor == "#FFCD5C5C") //IndianRed
		   {
			    pColor = Brushes.IndianRed;
		   }
		   if(sColor == "#FF4B0082") //Indigo
		   {
			    pColor = Brushes.Indigo;
		   }
		   if(sColor == "#FFFFFFF0") //Ivory
		   {
			    pColor = Brushes.Ivory;
		   }
		   if(sColor == "#FFF0E68C") //Khaki
		   {
			    pColor = Brushes.Khaki;
		   }
		   if(sColor == "#FFE6E6FA") //Lavender
		   {
			    pColor = Brushes.Lavender;
		   }
		   if(sColor == "#FFFFF0F5") //LavenderBlush
		   {
			    pColor = Brushes.LavenderBlush;
		   }
		   if(sColor == "#FF7CFC00") //LawnGreen
		   {
			    pColor = Brushes.LawnGreen;
		   }
		   if(sColor == "#FFFFFACD") //LemonChiffon
		   {
			    pColor = Brushes.LemonChiffon;
		   }
		   if(sColor == "#FFADD8E6") //LightBlue
		   {
			    pColor = Brushes.LightBlue;
		   }
		   if(sColor == "#FFF08080") //LightCoral
		   {
			    pColor = Brushes.LightCoral;
		   }
		   if(sColor == "#FFE0FFFF") //LightCyan
		   {
			    pColor = Brushes.LightCyan;
		   }
		   if(sColor == "#FFFAFAD2") //LightGoldenrodYellow
		   {
			    pColor = Brushes.LightGoldenrodYellow;
		   }
		   if(sColor == "#FFD3D3D3") //LightGray
		   {
			    pColor = Brushes.LightGray;
		   }
		   if(sColor == "#FF90EE90") //LightGreen
		   {
			    pColor = Brushes.LightGreen;
		   }
		   if(sColor == "#FFFFB6C1") //LightPink
		   {
			    pColor = Brushes.LightPink;
		   }
		   if(sColor == "#FFFFA07A") //LightSalmon
		   {
			    pColor = Brushes.LightSalmon;
		   }
		   if(sColor == "#FF20B2AA") //LightSeaGreen
		   {
			    pColor = Brushes.LightSeaGreen;
		   }
		   if(sColor == "#FF87CEFA") //LightSkyBlue
		   {
			    pColor = Brushes.LightSkyBlue;
		   }
		   if(sColor == "#FF778899") //LightSlateGray
		   {
			    pColor = Brushes.LightSlateGray;
		   }
		   if(sColor == "#FFB0C4DE") //LightSteelBlue
		   {
			    pColor = Brushes.LightSteelBlue;
		   }
		   if(sColor == "#FFFFFFE0") //LightYellow
		   {
			    pColor = Brushes.LightYellow;
		   }
		   if(sColor == "#FF00FF00") //Lime
		   {
			    pColor = Brushes.Lime;
		   }
		   if(sColor == "#FF32CD32") //LimeGreen
		   {
			    pColor = Brushes.LimeGreen;
		   }
		   if(sColor == "#FFFAF0E6") //Linen
		   {
			    pColor = Brushes.Linen;
		   }
		   // Same text as the Fuchsia test above; since this test runs later, that text yields
		   // Magenta.
		   if(sColor == "#FFFF00FF") //Magenta
		   {
			    pColor = Brushes.Magenta;
		   }
		   if(sColor == "#FF800000") //Maroon
		   {
			    pColor = Brushes.Maroon;
		   }
		   if(sColor == "#FF66CDAA") //MediumAquamarine
		   {
			    pColor = Brushes.MediumAquamarine;
		   }
		   if(sColor == "#FF0000CD") //MediumBlue
		   {
			    pColor = Brushes.MediumBlue;
		   }
		   if(sColor == "#FFBA55D3") //MediumOrchid
		   {
			    pColor = Brushes.MediumOrchid;
		   }
		   if(sColor == "#FF9370DB") //MediumPurple
		   {
			    pColor = Brushes.MediumPurple;
		   }
		   if(sColor == "#FF3CB371") //MediumSeaGreen
		   {
			    pColor = Brushes.MediumSeaGreen;
		   }
		   if(sColor == "#FF7B68EE") //MediumSlateBlue
		   {
			    pColor = Brushes.MediumSlateBlue;
		   }
		   if(sColor == "#FF00FA9A") //MediumSpringGreen
		   {
			    pColor = Brushes.MediumSpringGreen;
		   }
		   if(sColor == "#FF48D1CC") //MediumTurquoise
		   {
			    pColor = Brushes.MediumTurquoise;
		   }
		   if(sColor == "#FFC71585") //MediumVioletRed
		   {
			    pColor = Brushes.MediumVioletRed;
		   }
		   if(sColor == "#FF191970") //MidnightBlue
		   {
			    pColor = Brushes.MidnightBlue;
		   }
		   if(sColor == "#FFF5FFFA") //MintCream
		   {
			    pColor = Brushes.MintCream;
		   }
		   if(sColor == "#FFFFE4E1") //MistyRose
		   {
			    pColor = Brushes.MistyRose;
		   }
		   if(sColor == "#FFFFE4B5") //Moccasin
		   {
			    pColor = Brushes.Moccasin;
		   }
		   if(sColor == "#FFFFDEAD") //NavajoWhite
		   {
			    pColor = Brushes.NavajoWhite;
		   }
		   if(sColor == "#FF000080") //Navy
		   {
			    pColor = Brushes.Navy;
		   }
		   if(sColor == "#FFFDF5E6") //OldLace
		   {
			    pColor = Brushes.OldLace;
		   }
		   if(sColor == "#FF808000") //Olive
		   {
			    pColor = Brushes.Olive;
		   }
		   if(sColor == "#FF6B8E23") //OliveDrab
		   {
			    pColor = Brushes.OliveDrab;
		   }
		   if(sColor == "#FFFFA500") //Orange
		   {
			    pColor = Brushes.Orange;
		   }
		   if(sColor == "#FFFF4500") //OrangeRed
		   {
			    pColor = Brushes.OrangeRed;
		   }
		   if(sColor == "#FFDA70D6") //Orchid
		   {
			    pColor = Brushes.Orchid;
		   }
		   if(sColor == "#FFEEE8AA") //PaleGoldenrod
		   {
			    pColor = Brushes.PaleGoldenrod;
		   }
		   if(sColor == "#FF98FB98") //PaleGreen
		   {
			    pColor = Brushes.PaleGreen;
		   }
		   if(sColor == "#FFAFEEEE") //PaleTurquoise
		   {
			    pColor = Brushes.PaleTurquoise;
		   }
		   if(sColor == "#FFDB7093") //PaleVioletRed
		   {
			    pColor = Brushes.PaleVioletRed;
		   }
		   if(sColor == "#FFFFEFD5") //PapayaWhip
		   {
			    pColor = Brushes.PapayaWhip;
		   }
		   if(sColor == "#FFFFDAB9") //PeachPuff
		   {
			    pColor = Brushes.PeachPuff;
		   }
		   if(sColor == "#FFCD853F") //Peru
		   {
			    pColor = Brushes.Peru;
		   }
		   if(sColor == "#FFFFC0CB") //Pink
		   {
			    pColor = Brushes.Pink;
		   }
		   if(sColor == "#FFDDA0DD") //Plum
		   {
			    pColor = Brushes.Plum;
		   }
		   if(sColor == "#FFB0E0E6") //PowderBlue
		   {
			    pColor = Brushes.PowderBlue;
		   }
		   if(sColor == "#FF800080") //Purple
		   {
			    pColor = Brushes.Purple;
		   }
		   if(sColor == "#FFFF0000") //Red
		   {
			    pColor = Brushes.Red;
		   }
		   if(sColor == "#FFBC8F8F") //RosyBrown
		   {
			    pColor = Brushes.RosyBrown;
		   }
		   if(sColor == "#FF4169E1") //RoyalBlue
		   {
			    pColor = Brushes.RoyalBlue;
		   }
		   if(sColor == "#FF8B4513") //SaddleBrown
		   {
			    pColor = Brushes.SaddleBrown;
		   }
		   if(sColor == "#FFFA8072") //Salmon
		   {
			    pColor = Brushes.Salmon;
		   }
		   if(sColor == "#FFF4A460") //SandyBrown
		   {
			    pColor = Brushes.SandyBrown;
		   }
		   if(sColor == "#FF2E8B57") //SeaGreen
		   {
			    pColor = Brushes.SeaGreen;
		   }
		   if(sColor == "#FFFFF5EE") //SeaShell
		   {
			    pColor = Brushes.SeaShell;
		   }
		   if(sColor == "#FFA0522D") //Sienna
		   {
			    pColor = Brushes.Sienna;
		   }
		   if(sColor == "#FFC0C0C0") //Silver
		   {
			    pColor = Brushes.Silver;
		   }
		   if(sColor == "#FF87CEEB") //SkyBlue
		   {
			    pColor = Brushes.SkyBlue;
		   }
		   if(sColor == "#FF6A5ACD") //SlateBlue
		   {
			    pColor = Brushes.SlateBlue;
		   }
		   if(sColor == "#FF708090") //SlateGray
		   {
			    pColor = Brushes.SlateGray;
		   }
		   if(sColor == "#FFFFFAFA") //Snow
		   {
			    pColor = Brushes.Snow;
		   }
		   if(sColor == "#FF00FF7F") //SpringGreen
		   {
			    pColor = Brushes.SpringGreen;
		   }
		   if(sColor == "#FF4682B4") //SteelBlue
		   {
			    pColor = Brushes.SteelBlue;
		   }
		   if(sColor == "#FFD2B48C") //Tan
		   {
			    pColor = Brushes.Tan;
		   }
		   if(sColor == "#FF008080") //Teal
		   {
			    pColor = Brushes.Teal;
		   }
		   if(sColor == "#FFD8BFD8") //Thistle
		   {
			    pColor = Brushes.Thistle;
		   }
		   if(sColor == "#FFFF6347") //Tomato
		   {
			    pColor = Brushes.Tomato;
		   }
		   if(sColor == "#00FFFFFF") //Transparent
		   {
			    pColor = Brushes.Transparent;
		   }
		   if(sColor == "#FF40E0D0") //Turquoise
		   {
			    pColor = Brushes.Turquoise;
		   }
		   if(sColor == "#FFEE82EE") //Violet
		   {
			    pColor = Brushes.Violet;
		   }
		   if(sColor == "#FFF5DEB3") //Wheat
		   {
			    pColor = Brushes.Wheat;
		   }
		   if(sColor == "#FFFFFFFF") //White
		   {
			    pColor = Brushes.White;
		   }
		   if(sColor == "#FFF5F5F5") //WhiteSmoke
		   {
			    pColor = Brushes.WhiteSmoke;
		   }
		   if(sColor == "#FFFFFF00") // Yellow
		   {
			    pColor = Brushes.Yellow;
		   }
		   if(sColor == "#FF9ACD32") //YellowGreen
		   {
			    pColor = Brushes.YellowGreen;
		   }
		   
		   // Returns the shared static brush instance, not a new copy.
		   return pColor;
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
		/// Instances already created through the factory methods below, searched before a new one
		/// is made.
		/// </summary>
		private OBVIVAN_FibTarget[] cacheOBVIVAN_FibTarget;
		/// <summary>
		/// Factory overload that uses the host script's Input as the data series.
		/// </summary>
		public OBVIVAN_FibTarget OBVIVAN_FibTarget(int swingSize, NinjaTrader.Gui.DashStyleHelper retraceLineStyle, NinjaTrader.Gui.DashStyleHelper target1LineStyle, NinjaTrader.Gui.DashStyleHelper target2LineStyle, NinjaTrader.Gui.DashStyleHelper lightRetraceLineStyle, NinjaTrader.Gui.DashStyleHelper trendLineStyle)
		{
			return OBVIVAN_FibTarget(Input, swingSize, retraceLineStyle, target1LineStyle, target2LineStyle, lightRetraceLineStyle, trendLineStyle);
		}

		/// <summary>
		/// Returns a cached instance whose six NinjaScriptProperty values and input all match.
		/// Otherwise it creates one with those values and registers it through CacheIndicator,
		/// which also adds it to the cache array.
		/// </summary>
		public OBVIVAN_FibTarget OBVIVAN_FibTarget(ISeries<double> input, int swingSize, NinjaTrader.Gui.DashStyleHelper retraceLineStyle, NinjaTrader.Gui.DashStyleHelper target1LineStyle, NinjaTrader.Gui.DashStyleHelper target2LineStyle, NinjaTrader.Gui.DashStyleHelper lightRetraceLineStyle, NinjaTrader.Gui.DashStyleHelper trendLineStyle)
		{
			if (cacheOBVIVAN_FibTarget != null)
				for (int idx = 0; idx < cacheOBVIVAN_FibTarget.Length; idx++)
					if (cacheOBVIVAN_FibTarget[idx] != null && cacheOBVIVAN_FibTarget[idx].SwingSize == swingSize && cacheOBVIVAN_FibTarget[idx].RetraceLineStyle == retraceLineStyle && cacheOBVIVAN_FibTarget[idx].Target1LineStyle == target1LineStyle && cacheOBVIVAN_FibTarget[idx].Target2LineStyle == target2LineStyle && cacheOBVIVAN_FibTarget[idx].LightRetraceLineStyle == lightRetraceLineStyle && cacheOBVIVAN_FibTarget[idx].TrendLineStyle == trendLineStyle && cacheOBVIVAN_FibTarget[idx].EqualsInput(input))
						return cacheOBVIVAN_FibTarget[idx];
			// Only the NinjaScriptProperty values are set here; every other setting keeps its
			// field default.
			return CacheIndicator<OBVIVAN_FibTarget>(new OBVIVAN_FibTarget(){ SwingSize = swingSize, RetraceLineStyle = retraceLineStyle, Target1LineStyle = target1LineStyle, Target2LineStyle = target2LineStyle, LightRetraceLineStyle = lightRetraceLineStyle, TrendLineStyle = trendLineStyle }, input, ref cacheOBVIVAN_FibTarget);
		}
	}
}

#endregion
