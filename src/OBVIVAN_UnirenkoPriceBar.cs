/*
 * Draws a projected price band on the price panel around the current bar of the primary series,
 * and can also number consecutive bars that close in one direction. On every tick, OnBarUpdate
 * marks the bar as up when its high equals its close and as down otherwise. It then anchors the
 * band to the high of an up bar or the low of a down bar, with Trend ticks beyond it on the
 * continuation side and RangeReversalSize ticks on the other side. The lines, labels, shaded
 * region, midline and Fibonacci retracement all reuse fixed tags, so each update replaces the
 * previous set. PaintBarNumbers runs last and keeps its run counter in fields across calls.
 */
#region Using declarations
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.Tools;


using NinjaTrader.Custom;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
/// <summary>
/// These attributes set the order in which the property groups appear in the indicator dialog,
/// independent of their order in the source.
/// </summary>
[CategoryOrder("Time Lines", 7)]
[CategoryOrder("Price Range", 3)]
[CategoryOrder("RangeSize", 4)]
[CategoryOrder("Price Colors", 2)]
[CategoryOrder("Trend Background", 8)]
[CategoryOrder("Sounds", 5)]
[CategoryOrder("Bar Numbers", 6)]
public class OBVIVAN_UnirenkoPriceBar : Indicator
{
/// <summary>
/// The 10-point bold font is for bar numbers; the 16-point font below is for the band's price
/// labels.
/// </summary>
private SimpleFont fBarFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true };
private SimpleFont myFont = new SimpleFont("Arial", 16) { Size = 16, Bold = true };
private int nSoundNumber;
private bool bCandleGreen = true;
/// <summary>
/// Run counter for PaintBarNumbers; it persists between bars and is reset to 1 when the close
/// direction flips.
/// </summary>
private int nNumber = 1;
/// <summary>
/// Starting at -1 means the first bar checked always counts as new, so the counter is incremented
/// at most once per bar even though updates arrive per tick.
/// </summary>
private int nLastCountedBar = -1;
private DateTime tCurrentTime;
private double dHigh;
private double dLow;
private DateTime tEndTime;
/// <summary>
/// The current and previous direction are compared in OnBarUpdate to detect the bar where the
/// direction changes.
/// </summary>
private bool bCurrentFibTrendUp = true;
private bool bLastFibTrendUp = true;
private double dSwingLow;
private double dSwingHigh;

#region Variables
    // Wizard generated variables
		private int nOpenOffset = 10; // Default setting for OpenOffset
        private int nTrend = 1; // Default setting for Trend
        private int nRangeReversalSize = 48; // Default setting for RangeReversalSize
        // User defined variables
        private bool bBarNumbers;
        private int nBarOffSet = 1; // Default setting for nBarOffSet
        private Brush pBarNumberColor = Brushes.White; // Default color setting for BarNumberColor
        private bool bInvertNumbers = false; // Default setting for InvertNumbers
        private bool bShowDPI = true; // Default setting for ShowDPI
        private Brush pDPIupColor = Brushes.Gray; // Default color setting for DPIupColor
        private Brush pDPIdownColor = Brushes.Gray; // Default color setting for DPIdownColor
        private bool bShowTickRange = true; // Default setting for ShowTickRange
        private bool bShowFibonacci = true; // Default setting for ShowFibonacci
        private Brush pPriceRangeColor = Brushes.Gray; // Default color setting for PriceRangeColor
        private int nRangeOpacity = 5; // Default setting for RangeOpacity
        #endregion
        #region OnStateChange()
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description									= @"Enter the description for your new custom Indicator here.";
                Name										= "OBVIVAN_UnirenkoPriceBar";
                // Running on each tick lets the band follow the forming bar instead of waiting for
                // it to close.
                Calculate									= Calculate.OnEachTick;
                IsOverlay									= true;
                DisplayInDataBox							= true;
                DrawOnPricePanel							= true;
                DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;				
				var		pvendor_naMe					= "GarsaLio";
				string	vendor 							= "ABC123Trader";
				string	licensed_email 					= "support@vendor.example";
				string	website_url 					= "https://vendor.example";
												
				VendorLicense(vendor, pvendor_naMe			, website_url			, licensed_email);
            }
            else if (State == State.Configure)
            {
				// Clears the name that was set in SetDefaults once configuration begins.
				Name = "";   
            }
        }
        #endregion

        #region OnBarUpdate()
				protected override void OnBarUpdate()
        {
	// Only the primary series drives the drawings; this time anchors the left end of every line
	// and label.
	if(BarsInProgress == 0){tCurrentTime = Time[0];}
		if (BarsInProgress == 0)
		{
			// An up bar closes exactly at its high; every other bar, even one closing a tick below
			// its high, takes the down branch.
			if (High[0] == Close[0])
			{
				bCandleGreen = true;
				bCurrentFibTrendUp = true;
			}

			else
			{
				bCandleGreen = false;
				bCurrentFibTrendUp = false;
			}

			dHigh = High[0];
			dLow = Low[0];
		}
	if (BarsInProgress == 0)
		{
			// The lines reach 60 minutes past the bar's time, so their right end moves forward
			// with each new bar.
			tEndTime = Time[0].AddMinutes(60);

			// Stores the extreme only at a direction change: turning down saves the current high
			// in dSwingHigh, and turning up saves the current low in dSwingLow. Bars that continue
			// the same direction leave both unchanged.
			if (bCurrentFibTrendUp != true)
			{
				if (bLastFibTrendUp)
				{
					bLastFibTrendUp = false;
					dSwingHigh = dHigh;
				}
			}
			else
			{
				if (!bLastFibTrendUp)
				{
					bLastFibTrendUp = true;
					dSwingLow = dLow;
				}
			}
		// Up bar example with TickSize 0.25, Trend 1, RangeReversalSize 48 and High 100.00: the
		// upper edge is 100.25, the lower edge is 100.00 − 12.00 = 88.00, and the midline is
		// 94.125.
		if (bCandleGreen)
		{
			if (bShowDPI)
			{
			// The tags HighLine, LowLine, DPIHigh and DPILow are shared with the down branch, so
			// switching direction moves the existing objects instead of adding new ones.
			Draw.Line(this, "HighLine", false, tCurrentTime, dHigh + TickSize * nTrend, tEndTime, dHigh + TickSize * nTrend, pDPIupColor, DashStyleHelper.DashDot, 2);
			Draw.Line(this, "LowLine", false, tCurrentTime, dHigh - TickSize * nRangeReversalSize, tEndTime, dHigh - TickSize * nRangeReversalSize, pDPIdownColor, DashStyleHelper.DashDot, 2);
			// The pixel offsets of 10 and -10 place the upper label above its line and the lower
			// label below its line.
			Draw.Text(this, "DPIHigh", false, (dHigh + TickSize * (nTrend)).ToString(), tCurrentTime, dHigh + TickSize * (nTrend), 10, pDPIupColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
			Draw.Text(this, "DPILow", false, (dHigh - TickSize * (nRangeReversalSize)).ToString(), tCurrentTime, dHigh - TickSize * (nRangeReversalSize), -10, pDPIdownColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
			}
			if (bShowTickRange)
			{
			// Shades the band between the two edges, using the same brush for outline and fill and
			// RangeOpacity as the fill opacity.
			Draw.RegionHighlightY(this, "Range", false, dHigh + TickSize * nTrend, dHigh - TickSize * nRangeReversalSize, pPriceRangeColor, pPriceRangeColor, nRangeOpacity);
			Draw.HorizontalLine(this, "MidLine", (((dHigh + TickSize *  nTrend )+  ( dHigh - TickSize * nRangeReversalSize) )/ 2), pPriceRangeColor);
			}
			if (bShowFibonacci)
			{
			// The retracement runs from the lower edge to the upper edge, both at the current bar,
			// and is drawn with a named template.
			Draw.FibonacciRetracements(this, "fib", false, 0, (dHigh - (TickSize * nRangeReversalSize)), 0, (dHigh +(TickSize * nTrend)), false, "ABC123FIB");
			
			}
			
		}
		else
		{
			// Down bar example with TickSize 0.25, Trend 1, RangeReversalSize 48 and Low 100.00:
			// the upper edge is 112.00, the lower edge is 99.75, and the midline is 105.875.
			if (bShowDPI)
			{
			Draw.Line(this, "HighLine", false, tCurrentTime, dLow + TickSize * nRangeReversalSize, tEndTime, dLow + TickSize * nRangeReversalSize, pDPIupColor, DashStyleHelper.DashDot, 2);
			Draw.Line(this, "LowLine", false, tCurrentTime, dLow - TickSize * nTrend, tEndTime, dLow - TickSize * nTrend, pDPIdownColor, DashStyleHelper.DashDot, 2);
			Draw.Text(this, "DPIHigh", false, (dLow + TickSize * (nRangeReversalSize)).ToString(), tCurrentTime, dLow + TickSize * (nRangeReversalSize), 10, pDPIupColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
			Draw.Text(this, "DPILow", false, (dLow - TickSize * (nTrend)).ToString(), tCurrentTime, dLow - TickSize * (nTrend), -10, pDPIdownColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
			}
			if (bShowTickRange)
			{			
			Draw.RegionHighlightY(this, "Range", false, dLow + TickSize * nRangeReversalSize, dLow - TickSize * nTrend, pPriceRangeColor, pPriceRangeColor, nRangeOpacity);
			Draw.HorizontalLine(this, "MidLine", ((( dLow - TickSize * nTrend )+  ( dLow + TickSize * nRangeReversalSize))/ 2), pPriceRangeColor);
			}
			if (bShowFibonacci)
			{
			// Here the anchors are reversed compared with the up branch, running from the upper
			// edge to the lower edge.
			Draw.FibonacciRetracements(this, "fib", false, 0, (dLow + (TickSize * nRangeReversalSize)), 0, (dLow - (TickSize * nTrend)), false, "ABC123FIB");
			
			}
					
		}
		// PaintBarNumbers reads values one bar back, so numbering starts only from the third bar
		// of the series.
		if( CurrentBar >1 )
		{
			if (bBarNumbers)
			{PaintBarNumbers();}
		}
		}
        }
				#endregion
		
/// <summary>
/// Counts consecutive bars whose close moves the same way and labels each one. When the direction
/// flips between the previous bar and the current bar, the counter resets to 1 and nothing is
/// drawn, so the first labelled bar of a new run shows 2. A bar whose close equals the previous
/// close gets no label.
/// </summary>
public void PaintBarNumbers()
{
// A flip is an up-closed bar after a down-closed one, or the reverse; the reset leaves
// nLastCountedBar untouched.
if (High[0] == Close[0] && Low[1] == Close[1]) {nNumber = 1; return; }
if (High[1] == Close[1] && Low[0] == Close[0]) {nNumber = 1; return; }
if (Close[0] > Close[1]) 
{
    // Later ticks of the same bar skip the increment and only redraw the label.
    if (CurrentBar != nLastCountedBar) { nNumber = nNumber+1; nLastCountedBar = CurrentBar; }
    if(bInvertNumbers == false)
	{
	// Including CurrentBar in the tag gives every bar its own label, which stays on the chart
	// after later bars are drawn. By default the number sits BarOffSet ticks above the high; when
	// inverted it sits below the low.
	Draw.Text(this, "BarNumber"+ CurrentBar , false, nNumber.ToString(), 0, High[0] + (nBarOffSet*TickSize), 10, pBarNumberColor, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);
	}
	else
	{	
	Draw.Text(this, "BarNumber"+ CurrentBar , false, nNumber.ToString(), 0, Low[0] - (nBarOffSet*TickSize), -10, pBarNumberColor, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10); 	
	}
}
else if (Close[0] < Close[1]) 
	{if (CurrentBar != nLastCountedBar) { nNumber = nNumber+1; nLastCountedBar = CurrentBar; }
	// This mirrors the rising case for a falling close, with the default position below the low
	// and the inverted position above the high.
	if(bInvertNumbers == false)
	{Draw.Text(this, "BarNumber"+ CurrentBar , false, nNumber.ToString(), 0, Low[0] - (nBarOffSet*TickSize), -10, pBarNumberColor, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);}
	else
	{Draw.Text(this, "BarNumber"+ CurrentBar , false, nNumber.ToString(), 0, High[0] + (nBarOffSet*TickSize), 10, pBarNumberColor, fBarFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 10);}
	}
}

        #region Properties

		[Display(ResourceType = typeof(Custom.Resource), Name = "Open Offset", GroupName = "RangeSize", Order = 3)]
		[NinjaScriptProperty]
		public int OpenOffset
		{
		    get { return nOpenOffset; }
		    // Values below 1 are raised to 1.
		    set { nOpenOffset = Math.Max(1, value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Bar Trend", GroupName = "RangeSize", Order = 2)]
		[NinjaScriptProperty]
		public int Trend
		{
		    get { return nTrend; }
		    // Values are clamped to at least 1 tick, so the continuation edge never coincides with
		    // the bar's extreme.
		    set { nTrend = Math.Max(1, value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Revesal Size", GroupName = "RangeSize", Order = 2)]
		[NinjaScriptProperty]
		public int RangeReversalSize
		{
		    get { return nRangeReversalSize; }
		    // Values are clamped to at least 1 tick; this sets the distance of the opposite edge
		    // of the band.
		    set { nRangeReversalSize = Math.Max(1, value); }
		}
        
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Show Bar Numbers", GroupName = "Bar Numbers", Order = 1)]
		public bool theBarNumbers
		{ get {return bBarNumbers;} set {bBarNumbers = value;}}

		/// <summary>
		/// Values can be 0, which places the number at the bar's high or low.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Tick Offset", GroupName = "Bar Numbers", Order = 4)]
		public int BarOffSet
		{ get {return nBarOffSet;} set {nBarOffSet = Math.Max(0, value);}}				

		/// <summary>
		/// Brushes are excluded from XML, and the hidden string property below saves and restores
		/// this colour instead.
		/// </summary>
		[XmlIgnore()]
		[Display(Name="Bar Number Colour", Description="Bar Number Colour", Order=2, GroupName="Bar Numbers")]
		public Brush theBarNumberColor
		{
			get { return pBarNumberColor; }
			set { pBarNumberColor = value; }
		}
		
		/// <summary>
		/// Hidden from the dialog; it exists only to round-trip the brush through the saved string
		/// form.
		/// </summary>
		[Browsable(false)]
		public string BarNumberColorSerialize
		{ get { return Serialize.BrushToString(pBarNumberColor); } set { pBarNumberColor = Serialize.StringToBrush(value); } }			

		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Invert Numbers", GroupName = "Bar Numbers", Order = 1)]
		public bool InvertNumbers
		{ get {return bInvertNumbers;} set {bInvertNumbers = value;}}				

		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Price", GroupName = "Price Colors", Order = 1)]
		public bool ShowDPI
		{ get {return bShowDPI;} set {bShowDPI = value;}}				

		[XmlIgnore()]
		[Display(Name="Price Up Colour", Description="Price Up Colour", Order=2, GroupName="Price Colors")]
		public Brush DPIupColor
		{
			get { return pDPIupColor; }
			set { pDPIupColor = value; }
		}
		
		[Browsable(false)]
		public string DPIupColorSerialize
		{ get { return Serialize.BrushToString(pDPIupColor); } set { pDPIupColor = Serialize.StringToBrush(value); } }			

		[XmlIgnore()]
		[Display(Name="Price Down Colour", Description="Price Down Colour", Order=3, GroupName="Price Colors")]
		public Brush DPIdownColor
		{
			get { return pDPIdownColor; }
			set { pDPIdownColor = value; }
		}
		
		[Browsable(false)]
		public string DPIdownColorSerialize
		{ get { return Serialize.BrushToString(pDPIdownColor); } set { pDPIdownColor = Serialize.StringToBrush(value); } }			

		[NinjaScriptProperty]
		[Display(Name = "Show Price Range", Description = "Price Range", GroupName = "Price Range", Order = 1)]
		public bool ShowTickRange
		{ get {return bShowTickRange;} set {bShowTickRange = value;}}				

		[NinjaScriptProperty]
		[Display(Name = "Show Fibonacci", Description = "Show fibonacci", GroupName = "Price Range", Order = 1)]
		public bool ShowFibonacci
		{ get {return bShowFibonacci;} set {bShowFibonacci = value;}}				

		[XmlIgnore()]
		[Display(Name="Price Down Colour", Description="Price Down Colour", Order=2, GroupName="Price Range")]
		public Brush PriceRangeColor
		{
			get { return pPriceRangeColor; }
			set { pPriceRangeColor = value; }
		}
		
		[Browsable(false)]
		public string DpPriceRangeColorSerialize
		{ get { return Serialize.BrushToString(pPriceRangeColor); } set { pPriceRangeColor = Serialize.StringToBrush(value); } }			

		/// <summary>
		/// Only the lower bound of 0 is enforced here.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Opacity (0-100)", GroupName = "Price Range", Order = 4)]
		public int RangeOpacity
		{
		    get { return nRangeOpacity; }
		    set { nRangeOpacity = Math.Max(0, value); }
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
		/// Instances already created through the factory methods below are kept here and reused.
		/// </summary>
		private OBVIVAN_UnirenkoPriceBar[] cacheOBVIVAN_UnirenkoPriceBar;
		public OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			return OBVIVAN_UnirenkoPriceBar(Input, openOffset, trend, rangeReversalSize, theBarNumbers, barOffSet, invertNumbers, showDPI, showTickRange, showFibonacci, rangeOpacity);
		}

		public OBVIVAN_UnirenkoPriceBar OBVIVAN_UnirenkoPriceBar(ISeries<double> input, int openOffset, int trend, int rangeReversalSize, bool theBarNumbers, int barOffSet, bool invertNumbers, bool showDPI, bool showTickRange, bool showFibonacci, int rangeOpacity)
		{
			// Returns an existing instance only when every parameter and the input series match;
			// brush settings are not part of the key.
			if (cacheOBVIVAN_UnirenkoPriceBar != null)
				for (int idx = 0; idx < cacheOBVIVAN_UnirenkoPriceBar.Length; idx++)
					if (cacheOBVIVAN_UnirenkoPriceBar[idx] != null && cacheOBVIVAN_UnirenkoPriceBar[idx].OpenOffset == openOffset && cacheOBVIVAN_UnirenkoPriceBar[idx].Trend == trend && cacheOBVIVAN_UnirenkoPriceBar[idx].RangeReversalSize == rangeReversalSize && cacheOBVIVAN_UnirenkoPriceBar[idx].theBarNumbers == theBarNumbers && cacheOBVIVAN_UnirenkoPriceBar[idx].BarOffSet == barOffSet && cacheOBVIVAN_UnirenkoPriceBar[idx].InvertNumbers == invertNumbers && cacheOBVIVAN_UnirenkoPriceBar[idx].ShowDPI == showDPI && cacheOBVIVAN_UnirenkoPriceBar[idx].ShowTickRange == showTickRange && cacheOBVIVAN_UnirenkoPriceBar[idx].ShowFibonacci == showFibonacci && cacheOBVIVAN_UnirenkoPriceBar[idx].RangeOpacity == rangeOpacity && cacheOBVIVAN_UnirenkoPriceBar[idx].EqualsInput(input))
						return cacheOBVIVAN_UnirenkoPriceBar[idx];
			// When nothing matches, a new instance is created with these values, added to the
			// cache and returned.
			return CacheIndicator<OBVIVAN_UnirenkoPriceBar>(new OBVIVAN_UnirenkoPriceBar(){ OpenOffset = openOffset, Trend = trend, RangeReversalSize = rangeReversalSize, theBarNumbers = theBarNumbers, BarOffSet = barOffSet, InvertNumbers = invertNumbers, ShowDPI = showDPI, ShowTickRange = showTickRange, ShowFibonacci = showFibonacci, RangeOpacity = rangeOpacity }, input, ref cacheOBVIVAN_UnirenkoPriceBar);
		}
	}
}

#endregion
