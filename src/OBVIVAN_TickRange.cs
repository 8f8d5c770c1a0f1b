/*
 * Draws a chart overlay around a box eight range units tall that follows price, with nine evenly
 * spaced levels from its top to its bottom. It also draws two midpoint lines whose crossings shade
 * entry/exit regions, labels confirmed swing highs and lows, can draw zig-zag and ray lines, and
 * marks reversal candles near the middle of the box. OnStateChange registers fourteen plots in
 * SetDefaults. In Configure it can save or reload settings through a CSV file, then copies colors
 * and widths onto the plots. OnBarUpdate updates the midpoint lines, crossing regions and reversal
 * markers on every tick, and runs the box, zone, candle-color and swing logic only on a bar's
 * first tick. Zone, candle, swing and trend flags live in fields across bars, and the trend flag
 * is refreshed only at the end of each first-tick pass, after the logic that reads it.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Data;
using NinjaTrader.Core.FloatingPoint;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Code;
using NinjaTrader.Core;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Puts the Template property group first when the platform orders the groups in the property
	/// grid.
	/// </summary>
	[CategoryOrder("Template", 0)]
	
	public class OBVIVAN_TickRange : Indicator
	{
		
		#region Declarations
		
		/// <summary>
		/// Top and bottom of the sliding box; whenever either is reset the other is placed 8 *
		/// nRangeSize * TickSize away. Both start at 0, so unless the bar-16 seed runs, the first
		/// first-tick pass takes the new-high branch and seeds them from High[0].
		/// </summary>
		private double dHigh, dLow;
		/// <summary>
		/// Zone flags behind the midline color and the background tint; White is the start state,
		/// and a bar leaves Green or Red only by returning to White first.
		/// </summary>
		public bool bGreenActivated = false, bRedActivated = false;
		public bool bWhiteActivated = true;
		
		int n2SwingCurrentBar;
		
		/// <summary>
		/// Copied from n2SwingCurrentBar when a swing high (or low) is taken; the difference
		/// between the two bounds the loop that carries the swing level forward on later bars.
		/// </summary>
		int n12RangeStartBar, n12RangeStartBarLow;
		
		/// <summary>
		/// Candle-color state: yellow is the transition and start state, blue the up state, red the
		/// down state; every transition sets one flag and clears the one it leaves.
		/// </summary>
		bool bCandleColorYellow = true, bCandleColorBlue, bCandleColorRed;
		
		bool bLowerZoneTouched = true, bUpperZoneTouched = false;
		
		/// <summary>
		/// Tag number for zig-zag lines. It wraps to 0 only when a swing high starts a leg and
		/// finds it above nSwingMaximumLines.
		/// </summary>
		int	nLightning2Count;
		/// <summary>
		/// End point, as time and price, of the last zig-zag leg drawn; the next leg that starts on
		/// the other side is drawn back to this point.
		/// </summary>
		DateTime tLightningTime = new DateTime();
		double  dLastLightningYCoord = new double();
		
		double dSwingHigh = new double();						// Holds the highest value of the swing high indicator
 		bool 	bSwingHighFound = new bool();					// Boolean value for detecting if the swing high is found
		double 	dSwingLow = new double();						// Holds the lowest value of the swing high indicator
 		bool	bSwingLowFound = new bool();					// Boolean value for detecting if the swing low  is found
		
		/// <summary>
		/// x1/y1 is the new end of the leg being drawn and x2/y2 its older end; dOriginalTime and
		/// dOriginalYCoord keep the older end so a later swing on the same side can redraw the leg
		/// from the same anchor.
		/// </summary>
		DateTime x1 = new DateTime(), x2 = new DateTime(), dOriginalTime = new DateTime();
		
		double y1 = new double(), y2 = new double(), dOriginalYCoord = new double();
		
		/// <summary>
		/// Tag number of the current leg, restored before a same-side redraw so that the new line
		/// replaces the old one instead of adding another.
		/// </summary>
		int nOriginalLightningCount = new int();
		
		/// <summary>
		/// Count swing highs and swing lows taken since the last one on the other side. A count of
		/// 1 starts a new leg; higher counts mean the current leg may be extended. Reaching 1 on
		/// one side resets the other count.
		/// </summary>
		double dHighCount = new double();
		double dLowCount = new double();
		
		/// <summary>
		/// Extreme of the current leg: the highest swing high or lowest swing low seen in it so
		/// far, which a same-side swing must beat before the leg is redrawn.
		/// </summary>
		double 	dLastSwingHigh = new double(),  dLastSwingLow = new double();
		
		/// <summary>
		/// Tag counters for the swing-high and swing-low labels and triangles; each wraps to 0
		/// after it passes nMaxSwingPrice.
		/// </summary>
		int nTriangleUpCount = 0, nTriangleDownCount = 0;
		
		/// <summary>
		/// dHigh0/dLow0 take the newest swing value and dHigh1/dLow1 keep the one before, so
		/// bHighUp and bLowUp tell whether the new swing is above the previous one. Both start at
		/// 0, so the first swing on each side counts as up for positive prices.
		/// </summary>
		double dHigh0 = new double(),  dHigh1 = new double(),  dLow0 = new double(),  dLow1 = new double();
		
		/// <summary>
		/// bMidbandUpTrend is true after MidRange last rose and false after it last fell. It is set
		/// at the end of the first-tick pass, so the zone and candle logic earlier in the same pass
		/// sees the previous bar's direction.
		/// </summary>
		bool bLowUp = new bool(), bHighUp = new bool(), bMidbandUpTrend = new bool();
		
		/// <summary>
		/// Price of the latest swing high and swing low drawn as horizontal range lines.
		/// </summary>
		double dRange1 = new double();
		double dRange2 = new double();
		
		/// <summary>
		/// Font for the swing price labels; Configure rebuilds it from nFontSize, so this 10-point
		/// value lasts only until then.
		/// </summary>
		private NinjaTrader.Gui.Tools.SimpleFont fBarFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		
		/// <summary>
		/// Previous swing high and low used as the ray anchors, with their times below; a value of
		/// 0 means no swing has been taken yet, which suppresses the first ray.
		/// </summary>
		private double dLastSwingLow15 = new double();
		private double dLastSwingHigh15 = new double();
		
		DateTime tLastSwingHigh, tLastSwingLow;
		
		/// <summary>
		/// Cross state of CloudLineA against CloudLineB. Starting with bCrossedBelow true makes the
		/// first upward cross the first change, and after that the two flags flip on each opposite
		/// cross. pRegionBrush is the color of the current segment and stays Silver until the first
		/// cross.
		/// </summary>
		private bool bCrossedUp = true, bCrossedBelow = true;
		private Brush pRegionBrush = Brushes.Silver;
		/// <summary>
		/// Start time and start bar of the current crossing segment; the bar number also makes each
		/// segment's region tag unique.
		/// </summary>
		private DateTime tTimecrossed;
		int nCrossedOverCurrentBar = 0;
		
		#endregion

		#region Declarations
		/// <summary>
		/// Backing fields for the properties below. The property setters clamp values, but
		/// readParameters writes these fields directly and bypasses the clamps.
		/// </summary>
		private bool			bShowTrendBackground		= false;
		private bool 			bDisplayLines				= true;
		private int				nTrendBackgroundOpacity		= 20;
		private int				nRegionOpacity				= 30;
		private bool 			bShowRangeLine				= false;
		private Brush 			pRangeLineColor				= Brushes.DarkViolet;
		private int 			nRangeLineSize				= 5;
		private Brush 			pTightRegionColor			= Brushes.Red;
		private int 			nTightRangeSize				= 25;
		private Brush 			pMediumRangeColor			= Brushes.Yellow;
		private int 			nMediumRangeTickSize		= 40;
		private int 			nRangeOpacity				= 10;
		private bool 			bShowLightning3				= false;
		/// <summary>
		/// Swing strength passed to Swing(nSwingSize); it also sets how many bars the swing plots
		/// are back-filled.
		/// </summary>
		private int 			nSwingSize					= 15;
		private Brush 			pLightningColor				= Brushes.Green;
		private Brush 			pUpTrendLightningColor		= Brushes.Red;
		private int 			nLighntingWidth				= 1;
		/// <summary>
		/// Highest zig-zag tag number before the counter wraps, so at most this many plus one lines
		/// stay on the chart.
		/// </summary>
		private int 			nSwingMaximumLines			= 75;
		private Brush 			pSwingUpColor				= Brushes.DarkOrange;
		private Brush 			pSwingDownColor				= Brushes.Blue;
		private DashStyleHelper eSwingLineStyle				= DashStyleHelper.Dot;
		private int				nSwingLineWidth				= 3;
		/// <summary>
		/// Highest swing-label tag number before the counters wrap.
		/// </summary>
		private int 			nMaxSwingPrice				= 200;
		private Brush			pPatternTextColor			= Brushes.Wheat;
		private int				nFontSize					= 16;
		/// <summary>
		/// Pixel offset of the swing price labels from their anchor price: upward for highs,
		/// downward for lows.
		/// </summary>
		private int				nTickOffset					= 8;
		private bool 			bShowCandleOutline			= false;
		private bool 			bShowCandleColors			= false;
		private Brush 			pUpCandleColor				= Brushes.Blue;
		private Brush 			pTransitionCandleColor		= Brushes.Yellow;
		private Brush 			pDownCandleColor			= Brushes.Red;
		private bool			bUseSounds					= false;
		private Brush 			pMomentumColorBuy			= Brushes.Lime;
		private Brush 			pMomentumColorSell			= Brushes.Red;
		private bool 			bShowRay					= false;
		private Brush 			pRayColor					= Brushes.LimeGreen;
		/// <summary>
		/// Box unit in ticks. The box is 8 units tall and its nine levels are 1 unit apart; with 6
		/// ticks and a 0.25 tick size each step is 1.5 points and the box is 12 points tall.
		/// </summary>
		private int 			nRangeSize					= 6;
		/// <summary>
		/// Look-back lengths of the two midpoint lines; PeriodSlow only raises the warm-up
		/// threshold.
		/// </summary>
		private int nPeriodFast	= 9;
		private int nPeriodMedium = 26;
		private int nPeriodSlow =  52;
		private int 			nEntryExitLineWidth			= 1;
		private int 			nEntryExitRegionOpacity		= 35;
		private Brush 			pEntryExitUpColor			= Brushes.LimeGreen;
		private Brush 			pEntryExitDownColor			= Brushes.Red;
		private bool 			bShowEntryExit				= true;
		private Brush 			pPivotSwingLowColor			= Brushes.Yellow;
		private Brush 			pPivotSwingHighColor		= Brushes.AliceBlue;
		/// <summary>
		/// When set, Configure writes and/or reads the CSV template named from sReportName.
		/// </summary>
		private bool			bSaveTemplate				= false;
		private bool			bLoadTemplate				= false;
		private string 			sReportName					= "48Tick Report";
		
		#endregion

		#region OnStateChange()
		/// <summary>
		/// Sets the defaults and plots in SetDefaults, then in Configure applies template save/load
		/// and copies the current field values onto the plots.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_TickRange";
				// Each tick updates the midpoint lines, the crossing region and the reversal
				// markers; the box logic limits itself to IsFirstTickOfBar.
				Calculate									= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				ArePlotsConfigurable						= false;
				IsSuspendedWhileInactive					= true;
				
				// The order of these AddPlot calls fixes the Values index read by the TopRange
				// through CloudLineB properties, so adding or reordering plots must keep those
				// properties in step. Configure later overwrites several of these strokes.
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "TopRange");				// Value[0]
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "LowRange");				// Value[1]
				AddPlot(new Stroke(Brushes.Purple, DashStyleHelper.Solid, 6), PlotStyle.Line, "MidRange");					// Value[2]
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "UpperRange");			// Value[3]
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "LowerRange");			// Value[4]
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "UpperMid");				// Value[5]
				AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 0), PlotStyle.Line, "LowerMid");				// Value[6]
				AddPlot(new Stroke(Brushes.Green, DashStyleHelper.Solid, 3), PlotStyle.Line, "UpperHalf");					// Value[7]
				AddPlot(new Stroke(Brushes.Red, DashStyleHelper.Solid, 3), PlotStyle.Line, "LowerHalf");					// Value[8]
				AddPlot(new Stroke(pSwingUpColor, DashStyleHelper.Solid, 3), PlotStyle.Dot, "SwingHigh");						// Value[9]
				AddPlot(new Stroke(Brushes.Tomato, DashStyleHelper.Solid, 3), PlotStyle.Dot, "SwingLow");					// Value[10]
				AddPlot(new Stroke(Brushes.Yellow, DashStyleHelper.Solid, 3), PlotStyle.Line, "TrendLine");					// Value[11]
				AddPlot(new Stroke(pEntryExitUpColor, DashStyleHelper.Solid, 3), PlotStyle.Line, "CloudLineA");				// Value[12]
				AddPlot(new Stroke(pEntryExitDownColor, DashStyleHelper.Solid, 3), PlotStyle.Line, "CloudLineB");			// Value[13]
				
				string sLicense	= @"GarsaLio";
				string sCompany	= @"ABC123Trader";
				string sMail	= @"register@vendor.example";
				string sSite	= @"https://vendor.example";
				// Passes the identifiers above to the platform's vendor license check.
				VendorLicense(sCompany, sLicense, sSite, sMail);	
			}
			else if (State == State.Configure)
			{
				
				Name = ""; 
				
				// Save runs before load, so with both flags set the file is first written from the
				// current settings and then read straight back.
				if (bSaveTemplate) { SaveTemplateParameters(); }
				
				// Loading happens before the plots are styled below, so loaded colors and widths
				// reach the plots. The return value is ignored, so a missing file simply leaves
				// the current settings in place.
				if (bLoadTemplate) { readParameters(); }
				
				Name = ""; 
				
				// The SetDefaults strokes used the default colors; these lines apply the user's or
				// loaded colors, dash style and width to the swing plots.
				Plots[9].Brush 			= pSwingUpColor;
				Plots[10].Brush			= pSwingDownColor;
				
				Plots[9].DashStyleHelper	= eSwingLineStyle;
				Plots[10].DashStyleHelper	= eSwingLineStyle;
				
				Plots[9].Width			= nSwingLineWidth;
				Plots[10].Width			= nSwingLineWidth;
				
				// Rebuilt here so that a changed or loaded font size takes effect for the swing
				// labels.
				fBarFont				= new NinjaTrader.Gui.Tools.SimpleFont("Arial", nFontSize) { Size = nFontSize, Bold = true };
				
				Plots[12].Brush = pEntryExitUpColor;
				Plots[12].Width = nEntryExitLineWidth;
				
				Plots[13].Brush = pEntryExitDownColor;
				Plots[13].Width = nEntryExitLineWidth;
				
				// DisplayLines toggles only UpperHalf and LowerHalf; TopRange stays transparent
				// either way.
				if (bDisplayLines)
				{
					Plots[0].Brush	= Brushes.Transparent;
					Plots[7].Brush	= Brushes.Green;
					Plots[8].Brush	= Brushes.Red;

				}
				else
				{
					Plots[0].Brush	= Brushes.Transparent;
					Plots[7].Brush	= Brushes.Transparent;
					Plots[8].Brush	= Brushes.Transparent;
				}
			}
		}
		#endregion

		#region OnBarUpdate()
		/// <summary>
		/// Per tick: builds the two midpoint lines and their crossing region. On a bar's first tick
		/// it also slides the box, runs the zone and candle state machines, handles swings and
		/// refreshes the trend flag. Every tick then checks for reversal markers.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// Warm-up: nothing runs until the primary series has 21 bars and CurrentBar reaches
			// all three periods; with the defaults the first bar processed is bar 52.
			if (BarsInProgress == 0 && CurrentBars[0] < 21)
				return;

			if (CurrentBar < PeriodFast || CurrentBar < PeriodMedium || CurrentBar < PeriodSlow)
				return;
			//Displacement Back - kijun sen or base line - average high + low/2
			double highPeriodFastAvg = MAX(High, PeriodFast)[0] + MIN(Low, PeriodFast)[0];
			double lowPeriodMediumAvg = MAX(High, PeriodMedium)[0] + MIN(Low, PeriodMedium)[0];
			
			// Each line is (highest high + lowest low) / 2 over its period. For example, a 9-bar
			// high of 4012 and low of 4000 give CloudLineA 4006.
			CloudLineA[0] = highPeriodFastAvg / 2;
			CloudLineB[0] = lowPeriodMediumAvg / 2;
			
			if (bCrossedBelow)																// Initially "true" -  Pivot being SETUP
			{
				// Upward cross: opens a new segment that starts on this bar and uses the up color.
				if (CloudLineA[0] > CloudLineB[0])
				{
					bCrossedBelow 				= false;								// will NOW  change into cross above
					bCrossedUp 					= true;
					tTimecrossed				= Time[0];
					nCrossedOverCurrentBar 		= CurrentBar;
					pRegionBrush				= pEntryExitUpColor;
				}	
			}
			else
			{
				// Downward cross is checked only while in the up state, so each cross starts
				// exactly one new segment.
				if (bCrossedUp && CloudLineA[0] < CloudLineB[0])
				{
					bCrossedBelow 				= true;
					bCrossedUp					= false;
					tTimecrossed				= Time[0];
					nCrossedOverCurrentBar		= CurrentBar;
					pRegionBrush				= pEntryExitDownColor;

				}
			}
			
			// The tag ends with the bar of the last cross, so each tick stretches the current
			// segment from tTimecrossed to the current bar, while earlier segments keep their own
			// tags and stay drawn. Before the first cross the tag ends in 0, the start time is the
			// default DateTime and the brush is Silver.
			if (CurrentBar > 1 && bShowEntryExit)
				Draw.Region(this, "TradeLine"+ nCrossedOverCurrentBar.ToString(), tTimecrossed, Time[0], CloudLineA, CloudLineB, pRegionBrush, pRegionBrush, nEntryExitRegionOpacity);
			
			// Everything in this block runs once per bar. In real time with OnEachTick, High[0],
			// Low[0] and Close[0] here carry only the bar's first tick.
			if (IsFirstTickOfBar && BarsInProgress == 0)
			{
				if (CurrentBar < 16)
					return;
				else if (CurrentBar == 16)
				{
					// Top is Swing(5)'s high read 5 bars back; the bottom is 8 units lower. With
					// nRangeSize 6 and tick 0.25, a top of 4000 gives 3998.5, 3997, 3995.5, 3994
					// for MidRange, then 3992.5, 3991, 3989.5 and a bottom of 3988.
					dHigh 				= Swing(5).SwingHigh[5];
					
					dLow 				= Swing(5).SwingHigh[5] - 8 * nRangeSize * TickSize;
					
					TopRange[0]			= Swing(5).SwingHigh[5];
					
					UpperRange[0]		= dHigh 			  - nRangeSize * TickSize;
					
					UpperHalf[0]		= dHigh 			  - 2 * nRangeSize * TickSize;
					
					UpperMid[0]			= dHigh 			  - 3 * nRangeSize * TickSize;
					
					MidRange[0]			= dHigh 			  - 4 * nRangeSize * TickSize;
					
					LowerMid[0]			= dLow 	 			  + 3 * nRangeSize * TickSize;
					
					LowerHalf[0]		= dLow 	 			  + 2 * nRangeSize * TickSize;
					
					LowerRange[0]		= dLow 	 			  + nRangeSize * TickSize;
					
					LowRange[0]			= Swing(5).SwingHigh[5] - 8 * nRangeSize * TickSize;
					
					// Each region spans from the current bar back to bar 0 between two plot
					// series, and its fixed tag makes each redraw replace the last one. The Mid
					// fill is transparent on this seed bar and yellow on later bars.
					Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, Brushes.Transparent, Brushes.Green, nRegionOpacity);
					
					Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange, Brushes.Transparent, Brushes.Red, nRegionOpacity);
					
					Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid, Brushes.Transparent, Brushes.Transparent, nRegionOpacity);
				}
				else
				{
					// TrendLine is the 20-bar EMA. Its brush resets to transparent each bar and
					// becomes the buy color only when the EMA rises with the whole bar above it,
					// or the sell color when it falls with the whole bar below it.
					TrendLine[0] = EMA(20)[0];
					
					PlotBrushes[11][0] = Brushes.Transparent;
					
					if (TrendLine[0] > TrendLine[1] && Low[0] > TrendLine[0])
						PlotBrushes[11][0] = pMomentumColorBuy;
					
					if (TrendLine[0] < TrendLine[1] && High[0] < TrendLine[0])
						PlotBrushes[11][0] = pMomentumColorSell;
					
					// The box slides only when price leaves it. A high above the top lifts the box
					// so that its top is the new high; otherwise a low below the bottom drops it.
					// Only one side can move per bar, and the high is tested first. Example: top
					// 4000 and high 4001.25 give top 4001.25 and bottom 3989.25 with 12-point
					// boxes.
					if (dHigh < High[0])
					{
						TopRange[0]			= High[0];
						dHigh 				= High[0];
						dLow 				= High[0] - 8 * nRangeSize * TickSize;
						LowRange[0]			= High[0] - 8 * nRangeSize * TickSize;
						
						MidRange[0]			= dHigh 			  - 4 * nRangeSize * TickSize;
						UpperRange[0]		= dHigh 			  - nRangeSize * TickSize;
						LowerRange[0]		= dLow 	 			  + nRangeSize * TickSize;
						UpperMid[0]			= dHigh 			  - 3 * nRangeSize * TickSize;
						LowerMid[0]			= dLow 	 			  + 3 * nRangeSize * TickSize;
						UpperHalf[0]		= dHigh 			  - 2 * nRangeSize * TickSize;
						LowerHalf[0]		= dLow 	 			  + 2 * nRangeSize * TickSize;
								
						Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, Brushes.Transparent, Brushes.Green, nRegionOpacity);
						
						Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange, Brushes.Transparent, Brushes.Red, nRegionOpacity);						
						
						Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid, Brushes.Transparent, Brushes.Yellow, nRegionOpacity);
					}
					else if (dLow > Low[0])
					{
						// New low: the bottom becomes the low and the top is placed 8 units above
						// it, keeping the box height.
						dLow 				= Low[0];
						LowRange[0]			= Low[0];
						TopRange[0]			= Low[0] + 8 * nRangeSize * TickSize;
						dHigh 				= Low[0] + 8 * nRangeSize * TickSize;
						
						MidRange[0]			= dLow 				  + 4 * nRangeSize * TickSize;
						UpperRange[0]		= dHigh 			  - nRangeSize * TickSize;
						LowerRange[0]		= dLow 	 			  + nRangeSize * TickSize;
						UpperMid[0]			= dHigh 			  - 3 * nRangeSize * TickSize;
						LowerMid[0]			= dLow 	 			  + 3 * nRangeSize * TickSize;
						UpperHalf[0]		= dHigh 			  - 2 * nRangeSize * TickSize;
						LowerHalf[0]		= dLow 	 			  + 2 * nRangeSize * TickSize;
						
						Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, Brushes.Transparent, Brushes.Green, nRegionOpacity);
						
						Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange, Brushes.Transparent, Brushes.Red, nRegionOpacity);						
						
						Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid, Brushes.Transparent, Brushes.Yellow, nRegionOpacity);
					}
					else
					{
						// Unchanged box: the stored bounds are still written into this bar's plot
						// slots; without these writes the bar would have no plotted values and no
						// region fill.
						TopRange[0]			= dHigh;
						LowRange[0]			= dLow;
						
						MidRange[0]			= dHigh 			  - 4 * nRangeSize * TickSize;
						UpperRange[0]		= dHigh 			  - nRangeSize * TickSize;
						LowerRange[0]		= dLow 	 			  + nRangeSize * TickSize;
						UpperMid[0]			= dHigh 			  - 3 * nRangeSize * TickSize;
						LowerMid[0]			= dLow 	 			  + 3 * nRangeSize * TickSize;
						UpperHalf[0]		= dHigh 			  - 2 * nRangeSize * TickSize;
						LowerHalf[0]		= dLow 	 			  + 2 * nRangeSize * TickSize;
						
						Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, Brushes.Transparent, Brushes.Green, nRegionOpacity);
						
						Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange, Brushes.Transparent, Brushes.Red, nRegionOpacity);						
						
						Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid, Brushes.Transparent, Brushes.Yellow, nRegionOpacity);
					}
					
					// Zone blocks run Red, then Green, then White. A zone that returns to White on
					// this bar is tested by the White block in the same pass and can enter the
					// opposite zone at once. The last block that runs sets the midline brush.
					if (bRedActivated)
					{
						// Red ends once the whole bar is at or above UpperMid; with the example
						// box, a low of 3995.5 or more.
						if (Low[0] >= UpperMid[0])
						{
							bRedActivated 	= false;
							bWhiteActivated = true;
						}					
						
						if (!bMidbandUpTrend)
							PlotBrushes[2][0] = Brushes.Red;
						else
							PlotBrushes[2][0] = Brushes.GreenYellow;
					}
					
					if (bGreenActivated)
					{
						// Green ends once the low reaches LowerHalf or below.
						if (Low[0] <= LowerHalf[0])
						{
							bGreenActivated 	= false;
							bWhiteActivated 	= true;
						}
						
						if (bMidbandUpTrend)
							PlotBrushes[2][0] = Brushes.Blue;
						else
							PlotBrushes[2][0] = Brushes.Salmon;
					}
					
					// Entry rules depend on the previous bar's trend. With MidRange rising, both
					// Green and Red need the whole bar outside the outer band (low above
					// UpperRange, or high below LowerRange). With it falling, a close beyond the
					// band is enough.
					if (bWhiteActivated)
					{						
						if (Low[0] > UpperRange[0] && bMidbandUpTrend)
						{
							bWhiteActivated	= false;
							bGreenActivated = true;
						}
						
						if (Close[0] > UpperRange[0] && !bMidbandUpTrend)
						{
							bWhiteActivated 	= false;
							bGreenActivated		= true;
						}
										
						if (Close[0] < LowerRange[0] && !bMidbandUpTrend)
						{
							bRedActivated 		= true;
							bWhiteActivated		= false;
						}
						
						if (High[0] < LowerRange[0] && bMidbandUpTrend) 
						{
							bRedActivated 		= true;
							bWhiteActivated		= false;
						}						
						
						if (bMidbandUpTrend)
							PlotBrushes[2][0] = Brushes.GreenYellow;
						else
							PlotBrushes[2][0] = Brushes.Salmon;
					}
					
					
					
					
					
					// Set background color

					if (bRedActivated)
					{
						BackBrush 	= Brushes.Red;
						// Predefined brushes are frozen, so a clone is taken to change Opacity and
						// is frozen again before the platform renders it. Opacity 20 becomes 0.2;
						// with the background option off, opacity 0 hides the tint while the zone
						// state still runs. Of the three blocks, the last one whose flag is set
						// wins.
						Brush cEdit = BackBrush.Clone();
						if (bShowTrendBackground)
							cEdit.Opacity = nTrendBackgroundOpacity / 100d;
						else
							cEdit.Opacity = 0;
						cEdit.Freeze();
						BackBrush 	= cEdit;
					}
						
					if (bWhiteActivated)
					{
						BackBrush 	= Brushes.Transparent;
						Brush cEdit = BackBrush.Clone();
						if (bShowTrendBackground)
							cEdit.Opacity = nTrendBackgroundOpacity / 100d;
						else
							cEdit.Opacity = 0;
						cEdit.Freeze();
						BackBrush 	= cEdit;
					}
						
					if (bGreenActivated)
					{
						BackBrush 	= Brushes.Green;
						Brush cEdit = BackBrush.Clone();
						if (bShowTrendBackground)
							cEdit.Opacity = nTrendBackgroundOpacity / 100d;
						else
							cEdit.Opacity = 0;
						cEdit.Freeze();
						BackBrush 	= cEdit;
					}
					
					// Down Trend Candle processing
					
					if (!bMidbandUpTrend && bCandleColorRed)
					{
						// Candle state machine, down trend with red candles: a close above
						// LowerMid moves to yellow; otherwise the bar keeps the down color.
						// Painting happens only when the candle color or outline option is on, and
						// both default to off.
						if (Close[0] > LowerMid[0])
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= true;
							if (bShowCandleColors)
								BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pDownCandleColor;
						}
					}
					else if (bMidbandUpTrend && bCandleColorRed)
					{
						// Up trend with red candles: moves to yellow on a close at or above
						// LowerMid while in the Red zone, or on a close above MidRange while in
						// the White zone.
						if (Close[0] >= LowerMid[0] && bRedActivated)
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= true;
							if (bShowCandleColors)
								BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
						
						if (bWhiteActivated && Close[0] > MidRange[0])
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= true;
							if (bShowCandleColors)
								BarBrushes[0] 				= pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pDownCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pDownCandleColor;
						}
					}
					
					// Transition Candle processing
					
					else if (!bMidbandUpTrend && bCandleColorYellow)
					{
						// Down trend with yellow candles, tested in order: a low above MidRange in
						// the Red zone or a close above UpperHalf in the White zone turns blue; a
						// close below LowerMid in the Red zone turns red; anything else stays
						// yellow.
						if (Low[0] > MidRange[0] && bRedActivated)
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= false;
							bCandleColorBlue 			= true;
							if (bShowCandleColors)
								BarBrushes[0] 				= pUpCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pUpCandleColor;
						}
						else if (Close[0] > UpperHalf[0] && bWhiteActivated)
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= false;
							bCandleColorBlue 			= true;
							if (bShowCandleColors)
								BarBrushes[0] 				= pUpCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pUpCandleColor;
						}
						else if (Close[0] < LowerMid[0] && bRedActivated)
						{
							bCandleColorRed 			= true;
							bCandleColorYellow 			= false;
							bCandleColorBlue 			= false;
							if (bShowCandleColors)
								BarBrushes[0] 				= pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pDownCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
					}
					else if(bMidbandUpTrend && bCandleColorYellow)
					{
						// Up trend with yellow candles: a close below LowerMid turns red, a close
						// above UpperRange in the Green zone turns blue, and anything else stays
						// yellow.
						if (Close[0] < LowerMid[0])
						{
							bCandleColorRed 			= true;
							bCandleColorYellow 			= false;
							bCandleColorBlue 			= false;
							if (bShowCandleColors)
								BarBrushes[0] 				= pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pDownCandleColor;
						}
						else if (Close[0] > UpperRange[0] && bGreenActivated)
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= false;
							bCandleColorBlue 			= true;
							if (bShowCandleColors)
							BarBrushes[0] 				= pUpCandleColor;
							if (bShowCandleOutline)
							CandleOutlineBrushes[0] 	= pUpCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
					}
					
					// Up Trend Candle processing
					
					else if (!bMidbandUpTrend && bCandleColorBlue)
					{
						// Down trend with blue candles: a low at or below MidRange drops back to
						// yellow.
						if (Low[0] <= MidRange[0])
						{
							bCandleColorRed 			= false;
							bCandleColorYellow 			= true;
							bCandleColorBlue 			= false;
							if (bShowCandleColors)
							BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
							CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pUpCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pUpCandleColor;
						}
					}
					else if (bMidbandUpTrend && bCandleColorBlue)
					{
						// Up trend with blue candles: a close below UpperMid drops back to yellow.
						if (Close[0] < UpperMid[0])
						{
							bCandleColorYellow 			= true;
							bCandleColorBlue 			= false;
							bCandleColorRed 			= false;
							if (bShowCandleColors)
							BarBrushes[0] 				= pTransitionCandleColor;
							if (bShowCandleOutline)
							CandleOutlineBrushes[0] 	= pTransitionCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] 				= pUpCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] 	= pUpCandleColor;
						}
					}
					
					// A single dashed line tagged BoxLine marks the current MidRange across the
					// chart, in the up or down candle color according to the trend flag.
					if (bMidbandUpTrend)
						Draw.HorizontalLine(this, "BoxLine", MidRange[0], pUpCandleColor, DashStyleHelper.Dash, 4);
					else
						Draw.HorizontalLine(this, "BoxLine", MidRange[0], pDownCandleColor, DashStyleHelper.Dash, 4);
					
					if (BarsInProgress == 0)
					{	
						// A new swing-high value is first stored with bSwingHighFound false. On
						// the next pass where it is unchanged the swing is taken once (labels,
						// plot back-fill, ray, zig-zag), and on later unchanged passes the plot
						// level is only carried forward. Trace: 4010 first seen on bar k is
						// stored, on bar k+1 it is taken, and on k+2 it is carried.
						if (dSwingHigh == Swing(nSwingSize).SwingHigh[0])
						{
							if (!bSwingHighFound)
							{
								// bHighUp compares this swing with the previous swing taken; the
								// first one compares against 0.
								dHigh0 	= dSwingHigh;
								
								if (dHigh0 > dHigh1)
									bHighUp = true;
								else
									bHighUp = false;
								
								dHigh1							= dHigh0;
								n12RangeStartBar 				= n2SwingCurrentBar;
								
								// Back-fills nSwingSize + 2 bars of the SwingHigh plot. This
								// reaches the pivot, which is nSwingSize + 1 bars back by the time
								// a swing is taken here.
								for (int n312RangeCounter = 0; n312RangeCounter <= nSwingSize + 1; n312RangeCounter++)
									SwingHigh[n312RangeCounter] = dSwingHigh;
								
								// Tags cycle: the counter resets after passing nMaxSwingPrice, so
								// at most nMaxSwingPrice + 1 labels (201 by default) exist, and
								// older ones are replaced through tag reuse.
								if (nTriangleDownCount > nMaxSwingPrice) { nTriangleDownCount = 0; }
								
								// Price text and triangle are placed 16 bars back, the pivot bar
								// for the default strength of 15. The text sits nTickOffset pixels
								// above a point two ticks over the high.
								Draw.Text(this, "PriceDown" 	+ nTriangleDownCount.ToString(), false, dSwingHigh.ToString(), 16, dSwingHigh + TickSize * 2, nTickOffset, pPatternTextColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
								Draw.TriangleDown(this, "TDangle" 	+ nTriangleDownCount.ToString(), true, 16, dSwingHigh + 1 * TickSize, Brushes.Tomato);
								
								nTriangleDownCount++;
								
								// Draw Channel Lines / TickRange Points
								
								if (dLastSwingHigh15 != 0)
								{
									// Ray from the previous swing high to this one; the single tag
									// Ray2 keeps only the latest ray. When no earlier high exists
									// (stored value 0), the else branch only records this point
									// and time.
									if (bShowRay)
										Draw.Ray(this, "Ray2", tLastSwingHigh, dLastSwingHigh15, Time[15], dSwingHigh, pRayColor, DashStyleHelper.Solid, 3);
									
									dLastSwingHigh15 = dSwingHigh;
									
									tLastSwingHigh = Time[15];
								}
								else
								{
									dLastSwingHigh15 = dSwingHigh;
									
									tLastSwingHigh = Time[15];
								}
								
								if (bShowRangeLine)
								{
									// One tag, so only the latest swing high keeps a range line.
									Draw.HorizontalLine(this, "HILINE15", false, dSwingHigh, pRangeLineColor, DashStyleHelper.Solid, nRangeLineSize);
									
									dRange1 = dSwingHigh;
								}
								
								// Draw Line Points
								
								if (bShowLightning3)
								{
									// Wraps the zig-zag tag counter once it passes
									// nSwingMaximumLines, reusing the oldest tags.
									if( nLightning2Count > nSwingMaximumLines)
										nLightning2Count	= 0;
									
									dHighCount 				+= 1;
									
									// First high since the last low (or the first swing of all):
									// start a new leg from this high back to the last leg's end,
									// and remember that end and this tag so later highs in the
									// same run can redraw the leg.
									if ( dHighCount == 1)
									{
										dLowCount 			= 0;
										x1 					= Time[0];
										x2 					= tLightningTime;
										y1 					= dSwingHigh;
										y2 					= dLastLightningYCoord;
										
										dLastSwingHigh 			= y1;
										dOriginalTime 			= x2;
										dOriginalYCoord 		= y2;
										nOriginalLightningCount = nLightning2Count;
										
										// A high above the previous swing high uses
										// pLightningColor; a lower high uses
										// pUpTrendLightningColor.
										if (bHighUp)
											Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pLightningColor, DashStyleHelper.Solid,nLighntingWidth);
										else
											Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid,nLighntingWidth);
										
										nLightning2Count 		+= 1;
										
										dLastLightningYCoord 	=	dSwingHigh;
										
										tLightningTime 			= 	Time[0];
										
										dLastSwingHigh			=	dSwingHigh;
									}
									else
									{
										// Another high with no low in between: the leg's tag is
										// restored so any redraw replaces the existing line. The
										// leg is redrawn from the remembered anchor only if this
										// high beats the leg's extreme, and the counter advances
										// either way so the next new leg gets a fresh tag.
										x1 						= 	Time[0];
										x2 						= 	dOriginalTime;
										y1 						= 	dSwingHigh;
										y2 						= 	dOriginalYCoord;
										nLightning2Count 		= 	nOriginalLightningCount;
										
										if (dSwingHigh > dLastSwingHigh) // will draw only if higher then then last pattern
										{
											if (bHighUp)
												Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pLightningColor, DashStyleHelper.Solid,nLighntingWidth);
											else
												Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid,nLighntingWidth);
											
											nLightning2Count 		+= 1;
											
											dLastLightningYCoord 	=	dSwingHigh;
											
											tLightningTime 			= 	Time[0];
											
											dLastSwingHigh			=	dSwingHigh;
										}
										else
										{
											nLightning2Count 		+= 1;
										}
									}
								}
							}
							
							if (bSwingHighFound)
							{
								// n2SwingCurrentBar and n12RangeStartBar both hold 0 in the code
								// shown, so nSwingRange is 0 and only SwingHigh[0] is written,
								// carrying the level forward one bar per pass.
								int nSwingRange = n2SwingCurrentBar - n12RangeStartBar;

								for (int nRangeCounter = 0; nRangeCounter <= nSwingRange; nRangeCounter++)
									SwingHigh[nRangeCounter] = dSwingHigh;
							}
							
							// Marks the value as taken, so later unchanged passes only carry the
							// plot forward.
							bSwingHighFound = true;
						}
						else
						{
							// New or changed value: remember it and wait for the next pass to
							// confirm it is unchanged.
							dSwingHigh 		= Swing(nSwingSize).SwingHigh[0];
							
							bSwingHighFound = false;
						}
					}
					
					
					
					if (BarsInProgress == 0)
					{
						// Mirror of the swing-high handling: a new low is stored first, taken on
						// the next unchanged pass, and carried forward afterwards.
						if (dSwingLow == Swing(nSwingSize).SwingLow[0])
						{
							if (!bSwingLowFound)
							{
								dLow0 = dSwingLow;
								
								// bLowUp is true when this swing low sits above the previous one,
								// a higher low; the first low compares against 0.
								if (dLow0 > dLow1)
									bLowUp = true;
								else
									bLowUp = false;
								
								dLow1 	= dLow0;
								
								n12RangeStartBarLow				= n2SwingCurrentBar;
								
								for (int n312RangeCounter = 0; n312RangeCounter <= nSwingSize + 1; n312RangeCounter++)
									SwingLow[n312RangeCounter] 	= dSwingLow;
								
								if (nTriangleUpCount > nMaxSwingPrice) { nTriangleUpCount = 0; }
								
								// The label is drawn two ticks under the low with a negative pixel
								// offset, so it sits below the bar, mirroring the swing-high
								// label.
								Draw.Text(this, "PriceUp" 		+ nTriangleUpCount.ToString(), false, dSwingLow.ToString(), 16, dSwingLow - TickSize * 2, -1 * nTickOffset, pPatternTextColor, fBarFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
								Draw.TriangleUp(this, "TUangle" 	+ nTriangleUpCount.ToString(), true, 16, dSwingLow - 1 * TickSize, Brushes.Blue);
								
								nTriangleUpCount++;
								
								// Draw Channel Lines / TickRange Points
								
								if (dLastSwingLow15 != 0)
								{
									if (bShowRay)
										Draw.Ray(this, "Ray1", tLastSwingLow, dLastSwingLow15, Time[15], dSwingLow, pRayColor, DashStyleHelper.Solid, 3);
									
									dLastSwingLow15 = dSwingLow;
									
									tLastSwingLow = Time[15];
								}
								else
								{
									dLastSwingLow15 = dSwingLow;
									
									tLastSwingLow = Time[15];
								}
								
								if (bShowRangeLine)
								{
									Draw.HorizontalLine(this, "LOLINE15", false, dSwingLow, pRangeLineColor, DashStyleHelper.Solid, nRangeLineSize);
									
									dRange2 = dSwingLow;
								}
								
								// Draw Line Points
								
								if (bShowLightning3)
								{
									dLowCount 		+= 1;
									
									// First low since the last high starts a new leg back to the
									// last leg's end and resets the high count, mirroring the
									// swing-high path.
									if (dLowCount == 1)
									{
										dHighCount 				= 0;
										
										x1 						= Time[0];
										x2 						= tLightningTime;
										y1 						= dSwingLow;
										y2 						= dLastLightningYCoord;
										
										dOriginalTime 			= x2;
										dOriginalYCoord 		= y2;
										
										nOriginalLightningCount = nLightning2Count;
										
										if (bLowUp)
											Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pLightningColor, DashStyleHelper.Solid,nLighntingWidth);
										else
											Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid,nLighntingWidth);
										
										nLightning2Count 		+= 1;
										
										dLastLightningYCoord 	=	dSwingLow;
										
										tLightningTime 			= 	Time[0];
										
										dLastSwingLow			=	dSwingLow;
									}
									else
									{
										x1 				= Time[0];
										x2 				= dOriginalTime;
										y1 				= dSwingLow;
										y2 				= dOriginalYCoord;
										
										nLightning2Count 		= 	nOriginalLightningCount;
										
										// A same-side redraw needs a lower low than the leg's
										// extreme; otherwise only the tag counter advances.
										if (dSwingLow < dLastSwingLow)
										{
											if (bLowUp)
												Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pLightningColor, DashStyleHelper.Solid,nLighntingWidth);
											else
												Draw.Line(this, "Line" + nLightning2Count.ToString(),false,x1,y1,x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid,nLighntingWidth);
											
											nLightning2Count 		+= 1;
											
											dLastLightningYCoord 	=	dSwingLow;
											
											tLightningTime 			= 	Time[0];
											
											dLastSwingLow			=	dSwingLow;
										}
										else
										{
											nLightning2Count 		+= 1;
											
										}
									}
								}
							}
							
							if (bSwingLowFound)
							{
								int nSwingRange = n2SwingCurrentBar - n12RangeStartBarLow;

								for (int nRangeCounter = 0; nRangeCounter <= nSwingRange; nRangeCounter++)
									SwingLow[nRangeCounter] = dSwingLow;
							}
							
							bSwingLowFound 	= true;
						}
						else
						{						
							dSwingLow 		= Swing(nSwingSize).SwingLow[0];
							
							bSwingLowFound 	= false;
						}						
					}
					
					
					// Set Up / Down Trend BOOL here
					
					if (BarsInProgress == 0)
					{
						// MidRange changes only when the box slides, so the trend flag flips only
						// on a slide; an unchanged MidRange keeps the previous direction.
						if (MidRange[0] > MidRange[1])
							bMidbandUpTrend = true;
						else if (MidRange[0] < MidRange[1])
							bMidbandUpTrend = false;
					}
				}
			}
			
			// Runs on every tick. It marks a bearish reversal (previous bar up, current bar down)
			// whose high lies between 2 ticks below MidRange and UpperMid, while the midline trend
			// is down. With the example box that is a high from 3993.5 to 3995.5. Tags are per
			// bar, so later ticks only redraw the same objects.
			if (Open[1] < Close[1] && Open[0] > Close[0] && MidRange[0] - 2 * TickSize <= High[0] && UpperMid[0] >= High[0] && !bMidbandUpTrend)
			{
				Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, High[0] + 1 * TickSize, pPivotSwingLowColor, true);
				// The ellipse spans from one bar back to one bar ahead, around the current bar's
				// range with a tick of margin.
				Draw.Ellipse(this, "HitE" + CurrentBar.ToString(), 1, High[0] + 1 * TickSize, -1, Low[0] - 1 * TickSize, pPivotSwingLowColor, true);
			}
			
			// Bullish mirror: previous bar down, current bar up, low between LowerMid and 2 ticks
			// above MidRange, with the trend up. It shares its tags with the Green-zone check
			// below, so when both hold only one marker set exists.
			if (Open[1] > Close[1] && Open[0] < Close[0] && MidRange[0] + 2 * TickSize >= Low[0] && LowerMid[0] <= Low[0] && bMidbandUpTrend)
			{
				Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
				Draw.Ellipse(this, "HitE" + CurrentBar.ToString(), 1, High[0] + 1 * TickSize, -1, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
			}
			
			if (Open[1] > Close[1] && Open[0] < Close[0] && MidRange[0] + 2 * TickSize >= Low[0] && LowerMid[0] <= Low[0] && bGreenActivated)
			{
				Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
				Draw.Ellipse(this, "HitE" + CurrentBar.ToString(), 1, High[0] + 1 * TickSize, -1, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
			}
			
			// Same bearish test gated on the Red zone instead of the trend; it shares tags with
			// the first check.
			if (Open[1] < Close[1] && Open[0] > Close[0] && MidRange[0] - 2 * TickSize <= High[0] && UpperMid[0] >= High[0] && bRedActivated)
			{
				Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, High[0] + 1 * TickSize, pPivotSwingLowColor, true);
				Draw.Ellipse(this, "HitE" + CurrentBar.ToString(), 1, High[0] + 1 * TickSize, -1, Low[0] - 1 * TickSize, pPivotSwingLowColor, true);
			}
		}
		#endregion
		
		#region Parameters
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Trend Background", GroupName="Trend Background", Order = 1)]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Lines Background", GroupName="Trend Background", Order = 1)]
		public bool DisplayLines
		{
			get { return bDisplayLines; }
			set { bDisplayLines = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Background Opacity (0 - 100)", GroupName="Trend Background", Order = 2)]
		public int TrendBackgroundOpacity 
		{
			get { return nTrendBackgroundOpacity; }
			// Only the lower bound is enforced; a value is divided by 100 when it is used as brush
			// opacity.
			set { nTrendBackgroundOpacity = Math.Max(0, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Region Opacity (0 - 100)", GroupName="Range", Order = 4)]
		public int RegionOpacity 
		{
			get { return nRegionOpacity; }
			set { nRegionOpacity = Math.Max(0, value); }
		}
		
		/// <summary>
		/// Read-only views of the plot buffers, indexed in AddPlot order; hidden from the grid and
		/// skipped in XML.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> TopRange
		{
			get { return Values[0]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> LowRange
		{
			get { return Values[1]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> MidRange
		{
			get { return Values[2]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> UpperRange
		{
			get { return Values[3]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> LowerRange
		{
			get { return Values[4]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> UpperMid
		{
			get { return Values[5]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> LowerMid
		{
			get { return Values[6]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> UpperHalf
		{
			get { return Values[7]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> LowerHalf
		{
			get { return Values[8]; }
		}
		
		/// <summary>
		/// Written backwards by the swing handling, so bars already drawn can gain a swing level
		/// after the fact.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> SwingHigh
		{
			get { return Values[9]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> SwingLow
		{
			get { return Values[10]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> TrendLine
		{
			get { return Values[11]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> CloudLineA
		{
			get { return Values[12]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> CloudLineB
		{
			get { return Values[13]; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Range Line", GroupName="Range Line", Order = 0)]
		public bool ShowRangeLine
		{
			get { return bShowRangeLine; }
			set { bShowRangeLine = value; }
		}
		
		/// <summary>
		/// Brushes cannot be serialized directly, so each Brush property is XmlIgnore and is paired
		/// with a hidden string property that round-trips it through Serialize.BrushToString and
		/// StringToBrush for workspaces and templates.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Range Line Color", GroupName="Range Line", Order = 1)]
		public Brush RangeLineColor
		{
			get { return pRangeLineColor; }
			set { pRangeLineColor = value; }
		}
		[Browsable(false)]
		public string pRangeLineColorSerialize
		{
			// Text form of the brush used only for persistence; Browsable(false) keeps it out of
			// the grid.
			get {return Serialize.BrushToString(pRangeLineColor); }
			set {pRangeLineColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Range Line Width", GroupName="Range Line", Order = 2)]
		public int RangeLineSize
		{
			get { return nRangeLineSize; }
			set { nRangeLineSize = Math.Max(1, value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Tight Region Color", GroupName="Range Line", Order = 3)]
		public Brush TightRegionColor
		{
			get { return pTightRegionColor; }
			set { pTightRegionColor = value; }
		}
		[Browsable(false)]
		public string pTightRegionColorSerialize
		{
			get {return Serialize.BrushToString(pTightRegionColor); }
			set {pTightRegionColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Tight Range Tick Size", GroupName="Range Line", Order = 4)]
		public int TightRangeSize
		{
			get { return nTightRangeSize; }
			set { nTightRangeSize = Math.Max(1, value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Medium Range Color", GroupName="Range Line", Order = 5)]
		public Brush MediumRangeColor
		{
			get { return pMediumRangeColor; }
			set { pMediumRangeColor = value; }
		}
		[Browsable(false)]
		public string pMediumRangeColorSerialize
		{
			get {return Serialize.BrushToString(pMediumRangeColor); }
			set {pMediumRangeColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Medium Range Tick Size", GroupName="Range Line", Order = 6)]
		public int MediumRangeTickSize
		{
			get { return nMediumRangeTickSize; }
			set { nMediumRangeTickSize = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Range Opacity (0-100)", GroupName="Range Line", Order = 7)]
		public int RangeOpacity 
		{
			get { return nRangeOpacity; }
			set { nRangeOpacity = Math.Max(0, value); }
		}

		
		/// <summary>
		/// Hidden from the grid, so it keeps the default strength of 15 unless code sets it; the
		/// clamp keeps it at least 1.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Cloud Opacity", GroupName="Cloud Color", Order = 2)]
		public int SwingSize { get { return nSwingSize; } set { nSwingSize= Math.Max(1, value); } }
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Swing Trend Line", GroupName="TrendLine", Order = 1)]
		public bool ShowLightning3
		{
			get { return bShowLightning3; }
			set { bShowLightning3 = value; }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="DownTrend Line  Color", GroupName="TrendLine", Order = 2)]
		public Brush LightningColor
		{
			get { return pLightningColor; }
			set { pLightningColor = value; }
		}
		[Browsable(false)]
		public string pLightningColorSerialize
		{
			get {return Serialize.BrushToString(pLightningColor); }
			set {pLightningColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="UpTrend Line  Color", GroupName="TrendLine", Order = 3)]
		public Brush UpTrendLightningColor
		{
			get { return pUpTrendLightningColor; }
			set { pUpTrendLightningColor = value; }
		}
		[Browsable(false)]
		public string pUpTrendLightningColorSerialize
		{
			get {return Serialize.BrushToString(pUpTrendLightningColor); }
			set {pUpTrendLightningColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Line Width", GroupName="TrendLine", Order = 3)]
		public int LighntingWidth
		{
			get { return nLighntingWidth; }
			set { nLighntingWidth = Math.Max(1, value); }
		}
		
		/// <summary>
		/// The clamp keeps the wrap limit at least 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Maximum Number of Lines", GroupName="TrendLine", Order = 4)]
		public int SwingMaximumLines { get { return nSwingMaximumLines; } set { nSwingMaximumLines = Math.Max(1, value); } }
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Up Color", GroupName="Swing", Order = 1)]
		public Brush SwingUpColor
		{
			get { return pSwingUpColor; }
			set { pSwingUpColor = value; }
		}
		[Browsable(false)]
		public string pSwingUpColorSerialize
		{
			get {return Serialize.BrushToString(pSwingUpColor); }
			set {pSwingUpColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Down Color", GroupName="Swing", Order = 2)]
		public Brush SwingDownColor
		{
			get { return pSwingDownColor; }
			set { pSwingDownColor = value; }
		}
		[Browsable(false)]
		public string pSwingDownColorSerialize
		{
			get {return Serialize.BrushToString(pSwingDownColor); }
			set {pSwingDownColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Line Style", GroupName="Swing", Order = 3)]
		public DashStyleHelper SwingLineStyle
		{
			get { return eSwingLineStyle; }
			set { eSwingLineStyle = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Line Width", GroupName="Swing", Order = 4)]
		public int SwingLineWidth
		{
			get { return nSwingLineWidth; }
			set { nSwingLineWidth = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Max Swing Prices", GroupName="Swing", Order = 5)]
		public int MaxSwingPrice
		{
			get { return nMaxSwingPrice; }
			set { nMaxSwingPrice = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Color of the swing price labels drawn next to the triangles.
		/// </summary>
		[XmlIgnore]
		[Display(Name = "Font Parameters", Description = "",
			GroupName = "Font Parameters")]
		public Brush patternTextColor
		{
			get { return pPatternTextColor; }
			set { pPatternTextColor = value; }
		}
		[Browsable(false)]
		public string epPatternTextColorSerialize {
			get { return Serialize.BrushToString(pPatternTextColor); }
			set { pPatternTextColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Font Size", GroupName="Font Parameters", Order = 2)]
		public int FontSize
		{
			get { return nFontSize; }
			set { nFontSize = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Pixel distance of the swing labels from their anchor price.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Offset", GroupName="Font Parameters", Order = 2)]
		public int TickOffset
		{
			get { return nTickOffset; }
			set { nTickOffset = Math.Max(1, value); }
		}
		
	    /// <summary>
	    /// The candle options are hidden and default to off, so candle coloring stays inactive
	    /// unless code sets them.
	    /// </summary>
	    [Display(ResourceType = typeof(Custom.Resource), Name="Show Candle Outline Color", GroupName="Candle Colors", Order = 0)]
		[Browsable(false)]
	    public bool ShowCandleOutline
	    {
	        get { return bShowCandleOutline; }
	        set { bShowCandleOutline = value; }
	    }
		
	    [Display(ResourceType = typeof(Custom.Resource), Name="Show Candle Colors", GroupName="Candle Colors", Order = 1)]
		[Browsable(false)]
	    public bool ShowCandleColors
	    {
		 	get { return bShowCandleColors; }
		 	set { bShowCandleColors = value; }
	    }
		
		[XmlIgnore()]
		[Display(Name = "Up Color", Description = "",
			GroupName = "Candle Colors", Order = 2)]
		[Browsable(false)]
		public Brush UpCandleColor
		{
			get { return pUpCandleColor; }
			set { pUpCandleColor = value; }
		}
		[Browsable(false)]
		public string pUpCandleColorSerialize
		{
			get {return Serialize.BrushToString(pUpCandleColor); }
			set {pUpCandleColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(Name = "Transition Color", Description = "",
			GroupName = "Candle Colors", Order = 3)]
		[Browsable(false)]
		public Brush TransitionCandleColor
		{
			get { return pTransitionCandleColor; }
			set { pTransitionCandleColor = value; }
		}
		[Browsable(false)]
		public string pTransitionCandleColorSerialize
		{
			get {return Serialize.BrushToString(pTransitionCandleColor); }
			set {pTransitionCandleColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(Name = "Down Color", Description = "",
			GroupName = "Candle Colors", Order = 4)]
		[Browsable(false)]
		public Brush DownCandleColor
		{
			get { return pDownCandleColor; }
			set { pDownCandleColor = value; }
		}
		[Browsable(false)]
		public string pDownCandleColorSerialize
		{
			get {return Serialize.BrushToString(pDownCandleColor); }
			set {pDownCandleColor = Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Use Sounds", Order = 0, ResourceType = typeof(Custom.Resource), GroupName="Sounds")]
		[Browsable(false)]
		public bool UseSounds
		{
			get { return bUseSounds; }
			set { bUseSounds = value; }
		}
		
		[Display(Name="Buy Alert sound", Order = 2, GroupName="Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Browsable(false)]
		public string BuyGreenCandle { get; set; }
		
		[Display(Name="Sell Alert sound", Order = 3, GroupName="Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Browsable(false)]
		public string SellRedCandle { get; set; }
		
		/// <summary>
		/// NinjaScriptProperty makes these two brushes the parameters of the OBVIVAN_TickRange
		/// factory method and part of its cache match.
		/// </summary>
		[XmlIgnore()]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name="Buy Color", GroupName="Momentum", Order = 2)]
		public Brush MomentumColorBuy
		{
			get { return pMomentumColorBuy; }
			set { pMomentumColorBuy = value; }
		}
		[Browsable(false)]
		public string pMomentumColorBuySerialize
		{
			get {return Serialize.BrushToString(pMomentumColorBuy); }
			set {pMomentumColorBuy = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name="Sell Color", GroupName="Momentum", Order = 3)]
		public Brush MomentumColorSell
		{
			get { return pMomentumColorSell; }
			set { pMomentumColorSell = value; }
		}
		[Browsable(false)]
		public string pMomentumColorSellSerialize
		{
			get {return Serialize.BrushToString(pMomentumColorSell); }
			set {pMomentumColorSell = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Channel", GroupName="Trend Channel", Order = 1)]
		public bool ShowRay
		{
			get { return bShowRay; }
			set { bShowRay = value; }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Trend Channel Color", GroupName="Trend Channel", Order = 2)]
		public Brush RayColor
		{
			get { return pRayColor; }
			set { pRayColor = value; }
		}
		[Browsable(false)]
		public string pRayColorSerialize
		{
			get {return Serialize.BrushToString(pRayColor); }
			set {pRayColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Range Size", GroupName="Range", Order = 3)]
		public int RangeSize
		{
			get { return nRangeSize; }
			set { nRangeSize = Math.Max(1, value); }
		}
		
		
#region Sub-Day and Intraday Kijun
		/// <summary>
		/// The periods are hidden from the grid; PeriodFast and PeriodMedium set the midpoint
		/// lines, and all three gate the warm-up.
		/// </summary>
		[Display(Name="PeriodFast", Description="Tenkan Sen (conversion line) period.  The default value 9 represents 1.5 Japanese working weeks [at 6 working days per week]. Often set to 7 in countries with 5 day work weeks.", Order=3, GroupName="Parameters")]
		[Range(1, int.MaxValue), Browsable(false)]
		public int PeriodFast
		{
			get { return nPeriodFast; }
			set { nPeriodFast = Math.Max(1, value); }
		}

		[Display(Name="PeriodMedium", Description="Kijun Sen (baseline) period.  The default value 26 represents one Japanese working month [at 6 working days per week]. Often set to 22 in countries with 5 day work weeks.", Order=4, GroupName="Parameters"), Browsable(false)]
		[Range(1, int.MaxValue)]
		public int PeriodMedium
		{
			get { return nPeriodMedium; }
			set { nPeriodMedium = Math.Max(1, value); }
		}

		[Display(Name="PeriodSlow", Description="Chikou Span period. The default value 52 represents two Japanese working months [at 6 working days per week]. Often set to 44 in countries with 5 day work weeks.", Order=5, GroupName="Parameters"), Browsable(false)]
		[Range(1, int.MaxValue)]
		public int PeriodSlow
		{
			get { return nPeriodSlow; }
			set { nPeriodSlow = Math.Max(1, value); }
		}
#endregion
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry Exit Line Width", GroupName="Entry/Exit", Order = 4)]
		public int EntryExitLineWidth
		{
			get { return nEntryExitLineWidth; }
			// Width may be 0 while the region opacity below is held at 1 or more.
			set { nEntryExitLineWidth = Math.Max(0, value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Opacity (0-100)", GroupName="Entry/Exit", Order = 3)]
		public int EntryExitRegionOpacity 
		{
			get { return nEntryExitRegionOpacity; }
			set { nEntryExitRegionOpacity = Math.Max(1, value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Up Color ", GroupName="Entry/Exit", Order = 2)]
		public Brush EntryExitUpColor
		{
			get { return pEntryExitUpColor; }
			set { pEntryExitUpColor = value; }
		}
		[Browsable(false)]
		public string pEntryExitUpColorSerialize
		{
			get {return Serialize.BrushToString(pEntryExitUpColor); }
			set {pEntryExitUpColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Entry/Exit Down Color ", GroupName="Entry/Exit", Order = 3)]
		public Brush EntryExitDownColor
		{
			get { return pEntryExitDownColor; }
			set { pEntryExitDownColor = value; }
		}
		[Browsable(false)]
		public string pEntryExitDownColorSerialize
		{
			get {return Serialize.BrushToString(pEntryExitDownColor); }
			set {pEntryExitDownColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Entry/Exit Line", GroupName="Entry/Exit", Order = 1)]
		public bool ShowEntryExit
		{
			get { return bShowEntryExit; }
			set { bShowEntryExit = value; }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Pivot Swing Low Color", GroupName="Pivots", Order = 0)]
		public Brush PivotSwingLowColor
		{
			get { return pPivotSwingLowColor; }
			set { pPivotSwingLowColor = value; }
		}
		[Browsable(false)]
		public string pPivotSwingLowColorSerialize
		{
			get {return Serialize.BrushToString(pPivotSwingLowColor); }
			set {pPivotSwingLowColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Pivot Swing High Color", GroupName="Pivots", Order = 1)]
		public Brush PivotSwingHighColor
		{
			get { return pPivotSwingHighColor; }
			set { pPivotSwingHighColor = value; }
		}
		[Browsable(false)]
		public string pPivotSwingHighColorSerialize
		{
			get {return Serialize.BrushToString(pPivotSwingHighColor); }
			set {pPivotSwingHighColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Read in Configure, which writes and/or reads the CSV file there.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName="Template", Order = 1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName="Template", Order = 2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Template", Order = 3)]
		[Browsable(false)]
        public string ReportName
        {
            get { return sReportName; }
			set { sReportName = value; }
        }
		#endregion
		
#region Save Template
		/// <summary>
		/// Writes one CSV line of 35 values in a fixed order that readParameters reads back by
		/// index, so both methods must change together. Booleans write as True/False, enums by
		/// name, and brushes through ToString, which gives #AARRGGBB text for a solid color brush
		/// that FindColor can match.
		/// </summary>
		public void SaveTemplateParameters()
		{
			string directoryPath;
			
			// Folder under the user's Documents directory, created on first use.
			directoryPath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			
			if (!Directory.Exists(directoryPath)) { Directory.CreateDirectory(directoryPath); }
			
			string sBlankBox = "";
			
			// StreamWriter with a path overwrites any existing file. With the default report name
			// the file is "48Tick Report OBVIVAN_48TickRange.csv".
			var sw = new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_48TickRange.csv"));
			
			sBlankBox = bShowTrendBackground + "," + bDisplayLines + "," + nTrendBackgroundOpacity + "," + nRegionOpacity + "," + bShowRangeLine + "," + pRangeLineColor + "," + nRangeLineSize + "," + pTightRegionColor + "," + nTightRangeSize + "," + pMediumRangeColor + "," + nMediumRangeTickSize + "," + nRangeOpacity + "," 
				+ bShowLightning3 + "," + pLightningColor + "," + pUpTrendLightningColor + "," + nLighntingWidth + "," + nSwingMaximumLines + "," + pSwingUpColor + "," + pSwingDownColor + "," + eSwingLineStyle + "," + nSwingLineWidth + "," + nMaxSwingPrice + "," + pPatternTextColor + "," + nFontSize + "," + nTickOffset +  "," 
				+ pMomentumColorBuy + "," + pMomentumColorSell + "," + bShowRay + "," + pRayColor + "," + nRangeSize + "," + nEntryExitLineWidth + "," + nEntryExitRegionOpacity + "," + pEntryExitUpColor + "," + pEntryExitDownColor + "," + bShowEntryExit; 
			
			sw.WriteLine(sBlankBox);
			sw.Close();
        }
#endregion
		
		/// <summary>
		/// Reads the first line of the template file into the fields and returns true, or returns
		/// false when the file is missing. An empty field is dropped by RemoveEmptyEntries and
		/// shifts every later index, and a short line or unparsable value throws. Values go
		/// straight into the fields, so the property clamps do not apply.
		/// </summary>
		public bool readParameters()
		{
			string sFileName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_48TickRange.csv");
			
			if (File.Exists(sFileName))
			{
				char[] delimiterChars = { ',' };
				var sr = new StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_48TickRange.csv"));
				
				string line = sr.ReadLine();
				string[] words = line.Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
				
				bShowTrendBackground 		= Boolean.Parse(words[0]);
				bDisplayLines 				= Boolean.Parse(words[1]);
				nTrendBackgroundOpacity 	= Int32.Parse(words[2]);
				nRegionOpacity 				= Int32.Parse(words[3]);
				bShowRangeLine 				= Boolean.Parse(words[4]);
				// Colors come back through FindColor, so a value not in its table becomes Green.
				pRangeLineColor 			= FindColor(words[5]);
				nRangeLineSize 				= Int32.Parse(words[6]);
				pTightRegionColor 			= FindColor(words[7]);
				nTightRangeSize 			= Int32.Parse(words[8]);
				pMediumRangeColor 			= FindColor(words[9]);
				nMediumRangeTickSize 		= Int32.Parse(words[10]);
				nRangeOpacity 				= Int32.Parse(words[11]);
				bShowLightning3 			= Boolean.Parse(words[12]);
				pLightningColor 			= FindColor(words[13]);
				pUpTrendLightningColor 		= FindColor(words[14]);
				nLighntingWidth 			= Int32.Parse(words[15]);
				nSwingMaximumLines 			= Int32.Parse(words[16]);
				pSwingUpColor 				= FindColor(words[17]);
				pSwingDownColor 			= FindColor(words[18]);
				// Dash style names round-trip through FindDashStyleValue; an unknown name becomes
				// Solid.
				eSwingLineStyle 			= FindDashStyleValue(words[19]);
				nSwingLineWidth 			= Int32.Parse(words[20]);
				nMaxSwingPrice 				= Int32.Parse(words[21]);
				pPatternTextColor 			= FindColor(words[22]);
				nFontSize 					= Int32.Parse(words[23]);
				nTickOffset 				= Int32.Parse(words[24]);
				pMomentumColorBuy 			= FindColor(words[25]);
				pMomentumColorSell 			= FindColor(words[26]);
				bShowRay 					= Boolean.Parse(words[27]);
				pRayColor 					= FindColor(words[28]);
				nRangeSize 					= Int32.Parse(words[29]);
				nEntryExitLineWidth 		= Int32.Parse(words[30]);
				nEntryExitRegionOpacity 	= Int32.Parse(words[31]);
				pEntryExitUpColor 			= FindColor(words[32]);
				pEntryExitDownColor 		= FindColor(words[33]);
				bShowEntryExit 				= Boolean.Parse(words[34]);
					
				sr.Close();
				
				return true;
			}
			else { return false; }
		}
		
#region Find DashStyle
		/// <summary>
		/// Maps a DashStyleHelper name to its value; any other text, including null, returns Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper eTradeType = DashStyleHelper.Solid;

            if (sEnumType == "Solid" ) { eTradeType = DashStyleHelper.Solid; }
            if (sEnumType == "Dash" ) { eTradeType = DashStyleHelper.Dash; }
            if (sEnumType == "DashDotDot" ) { eTradeType = DashStyleHelper.DashDotDot; }
            if (sEnumType == "Dot" ) { eTradeType = DashStyleHelper.Dot; }
            if (sEnumType == "DashDot" ) { eTradeType = DashStyleHelper.DashDot; }

            return eTradeType;
        }
#endregion

#region FadLine PlotStyle
		/// <summary>
		/// Maps a PlotStyle name to its value; any other text returns Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle eTradeType = PlotStyle.Line;

            if (sEnumType == "Line" ) { eTradeType = PlotStyle.Line; }
            if (sEnumType == "Bar" ) { eTradeType = PlotStyle.Bar; }
            if (sEnumType == "Block" ) { eTradeType = PlotStyle.Block; }
            if (sEnumType == "Cross" ) { eTradeType = PlotStyle.Cross; }
            if (sEnumType == "Dot" ) { eTradeType = PlotStyle.Dot; }
            if (sEnumType == "Hash" ) { eTradeType = PlotStyle.Hash; }
            if (sEnumType == "HLine" ) { eTradeType = PlotStyle.HLine; }
            if (sEnumType == "Square" ) { eTradeType = PlotStyle.Square; }
            if (sEnumType == "TriangleDown" ) { eTradeType = PlotStyle.TriangleDown; }
            if (sEnumType == "TriangleLeft" ) { eTradeType = PlotStyle.TriangleLeft; }
            if (sEnumType == "TriangleRight" ) { eTradeType = PlotStyle.TriangleRight; }
            if (sEnumType == "TriangleUp" ) { eTradeType = PlotStyle.TriangleUp; }

            return eTradeType;
        }
#endregion

#region FindColor
		/// <summary>
		/// Maps #AARRGGBB text to a predefined WPF brush. Every comparison runs, so when two names
		/// share the same text the later one is returned (Cyan over Aqua, Magenta over Fuchsia,
		/// both the same color). Text that matches nothing returns Green.
		/// </summary>
		public Brush FindColor(string sColor)
		{
			Brush eBrush = System.Windows.Media.Brushes.Green;
			
			if ( sColor == "#FFF0F8FF" ) { eBrush = System.Windows.Media.Brushes.AliceBlue; }
			if ( sColor == "#FFFAEBD7" ) { eBrush = System.Windows.Media.Brushes.AntiqueWhite; }
			if ( sColor == "#FF00FFFF" ) { eBrush = System.Windows.Media.Brushes.Aqua; }
			if ( sColor == "#FF7FFFD4" ) { eBrush = System.Windows.Media.Brushes.Aquamarine; }
			if ( sColor == "#FFF0FFFF" ) { eBrush = System.Windows.Media.Brushes.Azure; }
			if ( sColor == "#FFF5F5DC" ) { eBrush = System.Windows.Media.Brushes.Beige; }
			if ( sColor == "#FFFFE4C4" ) { eBrush = System.Windows.Media.Brushes.Bisque; }
			if ( sColor == "#FF000000" ) { eBrush = System.Windows.Media.Brushes.Black; }
			if ( sColor == "#FFFFEBCD" ) { eBrush = System.Windows.Media.Brushes.BlanchedAlmond; }
			if ( sColor == "#FF0000FF" ) { eBrush = System.Windows.Media.Brushes.Blue; }
			if ( sColor == "#FF8A2BE2" ) { eBrush = System.Windows.Media.Brushes.BlueViolet; }
			if ( sColor == "#FFA52A2A" ) { eBrush = System.Windows.Media.Brushes.Brown; }
			if ( sColor == "#FFDEB887" ) { eBrush = System.Windows.Media.Brushes.BurlyWood; }
			if ( sColor == "#FF5F9EA0" ) { eBrush = System.Windows.Media.Brushes.CadetBlue; }
			if ( sColor == "#FF7FFF00" ) { eBrush = System.Windows.Media.Brushes.Chartreuse; }
			if ( sColor == "#FFD2691E" ) { eBrush = System.Windows.Media.Brushes.Chocolate; }
			if ( sColor == "#FFFF7F50" ) { eBrush = System.Windows.Media.Brushes.Coral; }
			if ( sColor == "#FF6495ED" ) { eBrush = System.Windows.Media.Brushes.CornflowerBlue; }
			if ( sColor == "#FFFFF8DC" ) { eBrush = System.Windows.Media.Brushes.Cornsilk; }
			if ( sColor == "#FFDC143C" ) { eBrush = System.Windows.Media.Brushes.Crimson; }
			if ( sColor == "#FF00FFFF" ) { eBrush = System.Windows.Media.Brushes.Cyan; }
			if ( sColor == "#FF00008B" ) { eBrush = System.Windows.Media.Brushes.DarkBlue; }
			if ( sColor == "#FF008B8B" ) { eBrush = System.Windows.Media.Brushes.DarkCyan; }
			if ( sColor == "#FFB8860B" ) { eBrush = System.Windows.Media.Brushes.DarkGoldenrod; }
			if ( sColor == "#FFA9A9A9" ) { eBrush = System.Windows.Media.Brushes.DarkGray; }
			if ( sColor == "#FF006400" ) { eBrush = System.Windows.Media.Brushes.DarkGreen; }
			if ( sColor == "#FFBDB76B" ) { eBrush = System.Windows.Media.Brushes.DarkKhaki; }
			if ( sColor == "#FF8B008B" ) { eBrush = System.Windows.Media.Brushes.DarkMagenta; }
			if ( sColor == "#FF556B2F" ) { eBrush = System.Windows.Media.Brushes.DarkOliveGreen; }
			if ( sColor == "#FFFF8C00" ) { eBrush = System.Windows.Media.Brushes.DarkOrange; }
			if ( sColor == "#FF9932CC" ) { eBrush = System.Windows.Media.Brushes.DarkOrchid; }
			if ( sColor == "#FF8B0000" ) { eBrush = System.Windows.Media.Brushes.DarkRed; }
			if ( sColor == "#FFE9967A" ) { eBrush = System.Windows.Media.Brushes.DarkSalmon; }
			if ( sColor == "#FF8FBC8F" ) { eBrush = System.Windows.Media.Brushes.DarkSeaGreen; }
			if ( sColor == "#FF483D8B" ) { eBrush = System.Windows.Media.Brushes.DarkSlateBlue; }
			if ( sColor == "#FF2F4F4F" ) { eBrush = System.Windows.Media.Brushes.DarkSlateGray; }
			if ( sColor == "#FF00CED1" ) { eBrush = System.Windows.Media.Brushes.DarkTurquoise; }
			if ( sColor == "#FF9400D3" ) { eBrush = System.Windows.Media.Brushes.DarkViolet; }
			if ( sColor == "#FFFF1493" ) { eBrush = System.Windows.Media.Brushes.DeepPink; }
			if ( sColor == "#FF00BFFF" ) { eBrush = System.Windows.Media.Brushes.DeepSkyBlue; }
			if ( sColor == "#FF696969" ) { eBrush = System.Windows.Media.Brushes.DimGray; }
			if ( sColor == "#FF1E90FF" ) { eBrush = System.Windows.Media.Brushes.DodgerBlue; }
			if ( sColor == "#FFB22222" ) { eBrush = System.Windows.Media.Brushes.Firebrick; }
			if ( sColor == "#FFFFFAF0" ) { eBrush = System.Windows.Media.Brushes.FloralWhite; }
			if ( sColor == "#FF228B22" ) { eBrush = System.Windows.Media.Brushes.ForestGreen; }
			if ( sColor == "#FFFF00FF" ) { eBrush = System.Windows.Media.Brushes.Fuchsia; }
			if ( sColor == "#FFDCDCDC" ) { eBrush = System.Windows.Media.Brushes.Gainsboro; }
			if ( sColor == "#FFF8F8FF" ) { eBrush = System.Windows.Media.Brushes.GhostWhite; }
			if ( sColor == "#FFFFD700" ) { eBrush = System.Windows.Media.Brushes.Gold; }
			if ( sColor == "#FFDAA520" ) { eBrush = System.Windows.Media.Brushes.Goldenrod; }
			if ( sColor == "#FF808080" ) { eBrush = System.Windows.Media.Brushes.Gray; }
			if ( sColor == "#FF008000" ) { eBrush = System.Windows.Media.Brushes.Green; }
			if ( sColor == "#FFADFF2F" ) { eBrush = System.Windows.Media.Brushes.GreenYellow; }
			if ( sColor == "#FFF0FFF0" ) { eBrush = System.Windows.Media.Brushes.Honeydew; }
			if ( sColor == "#FFFF69B4" ) { eBrush = System.Windows.Media.Brushes.HotPink; }
			if ( sColor == "#FFCD5C5C" ) { eBrush = System.Windows.Media.Brushes.IndianRed; }
			if ( sColor == "#FF4B0082" ) { eBrush = System.Windows.Media.Brushes.Indigo; }
			if ( sColor == "#FFFFFFF0" ) { eBrush = System.Windows.Media.Brushes.Ivory; }
			if ( sColor == "#FFF0E68C" ) { eBrush = System.Windows.Media.Brushes.Khaki; }
			if ( sColor == "#FFE6E6FA" ) { eBrush = System.Windows.Media.Brushes.Lavender; }
			if ( sColor == "#FFFFF0F5" ) { eBrush = System.Windows.Media.Brushes.LavenderBlush; }
			if ( sColor == "#FF7CFC00" ) { eBrush = System.Windows.Media.Brushes.LawnGreen; }
			if ( sColor == "#FFFFFACD" ) { eBrush = System.Windows.Media.Brushes.LemonChiffon; }
			if ( sColor == "#FFADD8E6" ) { eBrush = System.Windows.Media.Brushes.LightBlue; }
			if ( sColor == "#FFF08080" ) { eBrush = System.Windows.Media.Brushes.LightCoral; }
			if ( sColor == "#FFE0FFFF" ) { eBrush = System.Windows.Media.Brushes.LightCyan; }
			if ( sColor == "#FFFAFAD2" ) { eBrush = System.Windows.Media.Brushes.LightGoldenrodYellow; }
			if ( sColor == "#FFD3D3D3" ) { eBrush = System.Windows.Media.Brushes.LightGray; }
			if ( sColor == "#FF90EE90" ) { eBrush = System.Windows.Media.Brushes.LightGreen; }
			if ( sColor == "#FFFFB6C1" ) { eBrush = System.Windows.Media.Brushes.LightPink; }
			if ( sColor == "#FFFFA07A" ) { eBrush = System.Windows.Media.Brushes.LightSalmon; }
			if ( sColor == "#FF20B2AA" ) { eBrush = System.Windows.Media.Brushes.LightSeaGreen; }
			if ( sColor == "#FF87CEFA" ) { eBrush = System.Windows.Media.Brushes.LightSkyBlue; }
			if ( sColor == "#FF778899" ) { eBrush = System.Windows.Media.Brushes.LightSlateGray; }
			if ( sColor == "#FFB0C4DE" ) { eBrush = System.Windows.Media.Brushes.LightSteelBlue; }
			if ( sColor == "#FFFFFFE0" ) { eBrush = System.Windows.Media.Brushes.LightYellow; }
			if ( sColor == "#FF00FF00" ) { eBrush = System.Windows.Media.Brushes.Lime; }
			if ( sColor == "#FF32CD32" ) { eBrush = System.Windows.Media.Brushes.LimeGreen; }
			if ( sColor == "#FFFAF0E6" ) { eBrush = System.Windows.Media.Brushes.Linen; }
			if ( sColor == "#FFFF00FF" ) { eBrush = System.Windows.Media.Brushes.Magenta; }
			if ( sColor == "#FF800000" ) { eBrush = System.Windows.Media.Brushes.Maroon; }
			if ( sColor == "#FF66CDAA" ) { eBrush = System.Windows.Media.Brushes.MediumAquamarine; }
			if ( sColor == "#FF0000CD" ) { eBrush = System.Windows.Media.Brushes.MediumBlue; }
			if ( sColor == "#FFBA55D3" ) { eBrush = System.Windows.Media.Brushes.MediumOrchid; }
			if ( sColor == "#FF9370DB" ) { eBrush = System.Windows.Media.Brushes.MediumPurple; }
			if ( sColor == "#FF3CB371" ) { eBrush = System.Windows.Media.Brushes.MediumSeaGreen; }
			if ( sColor == "#FF7B68EE" ) { eBrush = System.Windows.Media.Brushes.MediumSlateBlue; }
			if ( sColor == "#FF00FA9A" ) { eBrush = System.Windows.Media.Brushes.MediumSpringGreen; }
			if ( sColor == "#FF48D1CC" ) { eBrush = System.Windows.Media.Brushes.MediumTurquoise; }
			if ( sColor == "#FFC71585" ) { eBrush = System.Windows.Media.Brushes.MediumVioletRed; }
			if ( sColor == "#FF191970" ) { eBrush = System.Windows.Media.Brushes.MidnightBlue; }
			if ( sColor == "#FFF5FFFA" ) { eBrush = System.Windows.Media.Brushes.MintCream; }
			if ( sColor == "#FFFFE4E1" ) { eBrush = System.Windows.Media.Brushes.MistyRose; }
			if ( sColor == "#FFFFE4B5" ) { eBrush = System.Windows.Media.Brushes.Moccasin; }
			if ( sColor == "#FFFFDEAD" ) { eBrush = System.Windows.Media.Brushes.NavajoWhite; }
			if ( sColor == "#FF000080" ) { eBrush = System.Windows.Media.Brushes.Navy; }
			if ( sColor == "#FFFDF5E6" ) { eBrush = System.Windows.Media.Brushes.OldLace; }
			if ( sColor == "#FF808000" ) { eBrush = System.Windows.Media.Brushes.Olive; }
			if ( sColor == "#FF6B8E23" ) { eBrush = System.Windows.Media.Brushes.OliveDrab; }
			if ( sColor == "#FFFFA500" ) { eBrush = System.Windows.Media.Brushes.Orange; }
			if ( sColor == "#FFFF4500" ) { eBrush = System.Windows.Media.Brushes.OrangeRed; }
			if ( sColor == "#FFDA70D6" ) { eBrush = System.Windows.Media.Brushes.Orchid; }
			if ( sColor == "#FFEEE8AA" ) { eBrush = System.Windows.Media.Brushes.PaleGoldenrod; }
			if ( sColor == "#FF98FB98" ) { eBrush = System.Windows.Media.Brushes.PaleGreen; }
			if ( sColor == "#FFAFEEEE" ) { eBrush = System.Windows.Media.Brushes.PaleTurquoise; }
			if ( sColor == "#FFDB7093" ) { eBrush = System.Windows.Media.Brushes.PaleVioletRed; }
			if ( sColor == "#FFFFEFD5" ) { eBrush = System.Windows.Media.Brushes.PapayaWhip; }
			if ( sColor == "#FFFFDAB9" ) { eBrush = System.Windows.Media.Brushes.PeachPuff; }
			if ( sColor == "#FFCD853F" ) { eBrush = System.Windows.Media.Brushes.Peru; }
			if ( sColor == "#FFFFC0CB" ) { eBrush = System.Windows.Media.Brushes.Pink; }
			if ( sColor == "#FFDDA0DD" ) { eBrush = System.Windows.Media.Brushes.Plum; }
			if ( sColor == "#FFB0E0E6" ) { eBrush = System.Windows.Media.Brushes.PowderBlue; }
			if ( sColor == "#FF800080" ) { eBrush = System.Windows.Media.Brushes.Purple; }
			if ( sColor == "#FFFF0000" ) { eBrush = System.Windows.Media.Brushes.Red; }
			if ( sColor == "#FFBC8F8F" ) { eBrush = System.Windows.Media.Brushes.RosyBrown; }
			if ( sColor == "#FF4169E1" ) { eBrush = System.Windows.Media.Brushes.RoyalBlue; }
			if ( sColor == "#FF8B4513" ) { eBrush = System.Windows.Media.Brushes.SaddleBrown; }
			if ( sColor == "#FFFA8072" ) { eBrush = System.Windows.Media.Brushes.Salmon; }
			if ( sColor == "#FFF4A460" ) { eBrush = System.Windows.Media.Brushes.SandyBrown; }
			if ( sColor == "#FF2E8B57" ) { eBrush = System.Windows.Media.Brushes.SeaGreen; }
			if ( sColor == "#FFFFF5EE" ) { eBrush = System.Windows.Media.Brushes.SeaShell; }
			if ( sColor == "#FFA0522D" ) { eBrush = System.Windows.Media.Brushes.Sienna; }
			if ( sColor == "#FFC0C0C0" ) { eBrush = System.Windows.Media.Brushes.Silver; }
			if ( sColor == "#FF87CEEB" ) { eBrush = System.Windows.Media.Brushes.SkyBlue; }
			if ( sColor == "#FF6A5ACD" ) { eBrush = System.Windows.Media.Brushes.SlateBlue; }
			if ( sColor == "#FF708090" ) { eBrush = System.Windows.Media.Brushes.SlateGray; }
			if ( sColor == "#FFFFFAFA" ) { eBrush = System.Windows.Media.Brushes.Snow; }
			if ( sColor == "#FF00FF7F" ) { eBrush = System.Windows.Media.Brushes.SpringGreen; }
			if ( sColor == "#FF4682B4" ) { eBrush = System.Windows.Media.Brushes.SteelBlue; }
			if ( sColor == "#FFD2B48C" ) { eBrush = System.Windows.Media.Brushes.Tan; }
			if ( sColor == "#FF008080" ) { eBrush = System.Windows.Media.Brushes.Teal; }
			if ( sColor == "#FFD8BFD8" ) { eBrush = System.Windows.Media.Brushes.Thistle; }
			if ( sColor == "#FFFF6347" ) { eBrush = System.Windows.Media.Brushes.Tomato; }
			if ( sColor == "#00FFFFFF" ) { eBrush = System.Windows.Media.Brushes.Transparent; }
			if ( sColor == "#FF40E0D0" ) { eBrush = System.Windows.Media.Brushes.Turquoise; }
			if ( sColor == "#FFEE82EE" ) { eBrush = System.Windows.Media.Brushes.Violet; }
			if ( sColor == "#FFF5DEB3" ) { eBrush = System.Windows.Media.Brushes.Wheat; }
			if ( sColor == "#FFFFFFFF" ) { eBrush = System.Windows.Media.Brushes.White; }
			if ( sColor == "#FFF5F5F5" ) { eBrush = System.Windows.Media.Brushes.WhiteSmoke; }
			if ( sColor == "#FFFFFF00" ) { eBrush = System.Windows.Media.Brushes.Yellow; }
		  	if ( sColor == "#FF9ACD32" ) { eBrush = System.Windows.Media.Brushes.YellowGreen; }
			
			return eBrush;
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
		/// Instances already created through the factory methods below, reused when a caller asks
		/// again with the same arguments.
		/// </summary>
		private OBVIVAN_TickRange[] cacheOBVIVAN_TickRange;
		public OBVIVAN_TickRange OBVIVAN_TickRange(System.Windows.Media.Brush momentumColorBuy, System.Windows.Media.Brush momentumColorSell)
		{
			// Uses the calling script's Input as the data series.
			return OBVIVAN_TickRange(Input, momentumColorBuy, momentumColorSell);
		}

		public OBVIVAN_TickRange OBVIVAN_TickRange(ISeries<double> input, System.Windows.Media.Brush momentumColorBuy, System.Windows.Media.Brush momentumColorSell)
		{
			// Returns a cached instance whose two brushes are the same objects (Brush has no ==
			// overload, so this compares references) and whose input matches; otherwise
			// CacheIndicator builds, configures and stores a new one.
			if (cacheOBVIVAN_TickRange != null)
				for (int idx = 0; idx < cacheOBVIVAN_TickRange.Length; idx++)
					if (cacheOBVIVAN_TickRange[idx] != null && cacheOBVIVAN_TickRange[idx].MomentumColorBuy == momentumColorBuy && cacheOBVIVAN_TickRange[idx].MomentumColorSell == momentumColorSell && cacheOBVIVAN_TickRange[idx].EqualsInput(input))
						return cacheOBVIVAN_TickRange[idx];
			return CacheIndicator<OBVIVAN_TickRange>(new OBVIVAN_TickRange(){ MomentumColorBuy = momentumColorBuy, MomentumColorSell = momentumColorSell }, input, ref cacheOBVIVAN_TickRange);
		}
	}
}

#endregion
