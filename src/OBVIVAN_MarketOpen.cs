/*
 * Draws market-open reference levels on a NinjaTrader price chart. On each primary bar whose hour
 * and minute equal the Market Open time, OnBarUpdate boxes the open price and recolours or removes
 * the previous box. When targets are on, it also measures the gap between the previous and current
 * open bars and draws retracement and extension lines through DrawLine. A one-tick series added in
 * Configure tracks the high and low of the ticks inside the open minute and draws that range once
 * the minute ends. The primary series also rolls the session's running open, high, low and close
 * into four prior-day plots whenever the trading day changes, and Configure can save or load every
 * setting through a one-line comma file before the plots are built from those settings.
 */
#region Using declarations
using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Windows.Forms;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Buffers;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.DrawingTools;
using System.ComponentModel.DataAnnotations;
#endregion

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Sets the order of the property-grid categories; a lower number places the group higher in
	/// the grid.
	/// </summary>
	[CategoryOrder("Template", -1)]
	[CategoryOrder("Previous Days Information", 0)]
	[CategoryOrder("Market Hours", 1)]
	[CategoryOrder("Time Open", 2)]
	[CategoryOrder("Continuation", 3)]
	[CategoryOrder("MidLine", 4)]
	[CategoryOrder("Deep Retrace", 5)]
	public class OBVIVAN_MarketOpen : Indicator
	{
		/// <summary>
		/// Trading day of the session being accumulated. Globals.MinDate matches no real trading
		/// day, so the first primary bar always starts a new day.
		/// </summary>
		private DateTime currentDate = Globals.MinDate;
		/// <summary>
		/// Running open, high, low and close of the current trading day. They are built bar by bar
		/// on the primary series and copied into the prior-day fields when the day changes.
		/// </summary>
		private double currentClose;
		private double currentHigh;
		private double currentLow;
		private double currentOpen;
		/// <summary>
		/// Last completed day's values, written into the four plots on every primary bar. They are
		/// 0 until the first day change, because the first bar copies the still-zero current
		/// values.
		/// </summary>
		private double priorDayClose;
		private double priorDayHigh;
		private double priorDayLow;
		private double priorDayOpen;
		/// <summary>
		/// Maps a bar time to its trading day. It is created in DataLoaded because it needs the
		/// primary Bars.
		/// </summary>
		private SessionIterator sessionIterator;

		/// <summary>
		/// tStartTime is the time of the latest primary open bar. The tick series anchors its range
		/// boxes and its final open line there, so those drawings line up with the primary open bar
		/// rather than with a tick time.
		/// </summary>
		private DateTime tStartTime, tEndTime;
		/// <summary>
		/// dStartOpen is the previous open bar's open and dFinishOpen the current one. Their gap is
		/// the interval that every target level scales from.
		/// </summary>
		private double dStartOpen, dFinishOpen;
		
		/// <summary>
		/// Rolling tag index for looped target lines in DrawLine. It persists between calls, so
		/// tags keep counting across a day's levels and wrap back to 0 at the cap.
		/// </summary>
		private int nCount;
		
		/// <summary>
		/// Time and price of the newest open box, kept with its tag in sText so that the next open
		/// bar can recolour or remove it.
		/// </summary>
		private DateTime tRectangleTime;
		private double dRectangleOpen;
		
		/// <summary>
		/// Counts open bars since the bar one minute before the open. A value of 0 marks the first
		/// open bar of a session, which gates the bell and the half-hour bands. On one-second bars
		/// the count climbs 0, 1, 2 … through the open minute and is printed as countdown text.
		/// </summary>
		private double nCountDown;
		
		/// <summary>
		/// Opacity used when the previous box is redrawn in the previous-days colour; Configure
		/// sets it from Opacity.
		/// </summary>
		private int nBarOpacity;
		
		/// <summary>
		/// Highest and lowest open among the one-second bars of the open minute, reseeded at second
		/// 0. With one-second mode and targets both on, these replace the two opens as the measured
		/// range.
		/// </summary>
		private double dSecondHigh, dSecondLow;
		
		/// <summary>
		/// Price the retracement levels are measured from. It is the current open, or the
		/// open-minute high in one-second mode.
		/// </summary>
		private double dBottom;
		
		/// <summary>
		/// Bold font for the target price labels.
		/// </summary>
		private SimpleFont fTextFont = new SimpleFont("Arial", 14) { Size = 14, Bold = true };
	
		/// <summary>
		/// Bold font for the countdown numbers.
		/// </summary>
		private SimpleFont myFont = new SimpleFont("Arial", 14) { Size = 14, Bold = true };
		/// <summary>
		/// Slightly smaller bold font for the prior-day labels.
		/// </summary>
		private SimpleFont fYesterdaysPrices = new SimpleFont("Arial", 12) { Size = 12, Bold = true };
		
		private string sText = "";
		
		/// <summary>
		/// True until the first open bar is processed. That bar takes the simpler branch because
		/// there is no earlier box to recolour or remove.
		/// </summary>
		private bool bFirstRectangle = true;
		
		/// <summary>
		/// Set on the first tick of the open minute and cleared on the first tick outside it. While
		/// it is set, the tick range below is being built.
		/// </summary>
		private bool bOpen;
		
		/// <summary>
		/// High and low of all ticks seen inside the open minute.
		/// </summary>
		private double dHighRange;
		
		private double dLowRange;
				
		/// <summary>
		/// First level of the extension loop. It starts at 1 and is only ever set to 1, so the loop
		/// always begins at level 1.
		/// </summary>
		private int nxIndex = 1;
	
		private int nOpenCount;
		
		/// <summary>
		/// Level number printed in the extension labels. It is reset to 1 before the loop and
		/// advanced once per level, so it tracks j.
		/// </summary>
		private int nXTextIndex = 1;

		/// <summary>
		/// Open of the open minute. Both series write it: the primary open bar and the first tick
		/// of the minute. The range boxes and the final open line use whichever wrote it last.
		/// </summary>
		double dInitialOpen;

		DateTime tLastRectangleTime;
		
		double dLastRectangleOpen;


		#region PROPERTIES ************************************************************************
		
		#region Time Open

		/// <summary>
		/// Width of the open boxes and open-price lines in days; drawing code multiplies it by 24
		/// to get hours. Example: 14 days reach 336 hours to the right. A value of 0 gives
		/// zero-width drawings.
		/// </summary>
		private int nDaysAhead = 14;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Days Ahead", GroupName = "Time Open", Order = 4)]
		public int DaysAhead
		{
			get { return nDaysAhead; }
			// Negative values are raised to 0.
			set { nDaysAhead = Math.Max(0, value); }
		}
		
		
		/// <summary>
		/// Height of each open box below the open price, in ticks, with a minimum of 1. In
		/// one-second mode the same tick count also lowers the range low before the targets are
		/// measured.
		/// </summary>
		private int nBoxSizeInTicks = 2;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Box size in Ticks", GroupName = "Time Open", Order = 3)]
		public int BoxSizeInTicks
		{
			get { return nBoxSizeInTicks; }
			set { nBoxSizeInTicks = Math.Max(1, value); }
		}

		/// <summary>
		/// Fill opacity for the new open box and, through nBarOpacity, for the redrawn previous
		/// box. Values below 1 become 1; this setter applies no upper bound.
		/// </summary>
		private int nOpacity = 20;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Time Open", Order = 1)]
		public int Opacity
		{
			get { return nOpacity; }
			set { nOpacity = Math.Max(1, value); }
		}

		/// <summary>
		/// Colour of the box drawn on the newest open bar.
		/// </summary>
		private Brush pBoxColor = Brushes.LimeGreen;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Current Day Box Color", GroupName = "Time Open", Order = 0)]
		public Brush BoxColor
		{
			get { return pBoxColor; }
			set { pBoxColor = value; }
		}

		/// <summary>
		/// String twin of the brush, because the Brush property itself is XmlIgnore'd. Saved
		/// settings store this text, and the setter rebuilds the brush from it. The other
		/// *Serialize properties below follow the same pattern.
		/// </summary>
		[Browsable(false)]
		public string pBoxColorSerialize
		{
			get { return Serialize.BrushToString(pBoxColor); }
			set { pBoxColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Colour that the previous open box is repainted with at the next open, when that box
		/// began more than six hours earlier.
		/// </summary>
		private Brush pCurrentDayBoxColor = Brushes.PowderBlue;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Days Box Color", GroupName = "Time Open", Order = 0)]
		public Brush CurrentDayBoxColor
		{
			get { return pCurrentDayBoxColor; }
			set { pCurrentDayBoxColor = value; }
		}

		[Browsable(false)]
		public string pCurrentDayBoxColorSerialize
		{
			get { return Serialize.BrushToString(pCurrentDayBoxColor); }
			set { pCurrentDayBoxColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// When on, the tick series draws a green box from the open up to the tick high and a red
		/// box down to the tick low once the open minute ends.
		/// </summary>
		private bool bDisplay1MinuteOpenRange = false;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display First Minute Range", GroupName = "Time Open", Order = 8)]
		public bool Display1MinuteOpenRange
		{
			get{ return bDisplay1MinuteOpenRange;}
			set{bDisplay1MinuteOpenRange = value;}
		}
		#endregion
		
		#region Target 3
		/// <summary>
		/// Colour, width and style of the .611 extension lines at every level, above and below.
		/// </summary>
		private Brush eOne61Color = Brushes.Red;
		[XmlIgnore]
		[Display(Name = "Target 3 Color", Description = "", GroupName = "Target 3", Order = 2)]
		public Brush One61Color
		{
			get { return eOne61Color; }
			set {	eOne61Color = value; }
		}

		[Browsable(false)]
		public string eOne61ColorSerialize
		{
			get { return Serialize.BrushToString(eOne61Color); }
			set { eOne61Color = Serialize.StringToBrush(value); }
		}
		
		private int nOne61LineWidth = 2;
		[Display(Name = "Target 3 Line Width", Order = 4, GroupName = "Target 3")]
		public int One61LineWidth
		{
			get { return nOne61LineWidth; }
			// Widths below 1 become 1. The same clamp applies to every line-width setter in this
			// class.
			set { nOne61LineWidth = Math.Max(1, value); }
		}

		private DashStyleHelper eOne61Style = DashStyleHelper.Dash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 3 Line Style", GroupName = "Target 3", Order = 3)]
		public DashStyleHelper One61Style
		{
			get { return eOne61Style; }
			set { eOne61Style = value; }
		}
		#endregion Target 3
		
		#region Target 1
		/// <summary>
		/// Drives the .271 extension lines. Its style and width also draw the 100% and 0% range
		/// lines, which take Range Color instead of this colour.
		/// </summary>
		private Brush eOne27Color = Brushes.Green;
		[XmlIgnore]
		[Display(Name = "Target 1 Color", Description = "", GroupName = "Target 1", Order = 2)]
		public Brush One27Color
		{
			get { return eOne27Color; }
			set {	eOne27Color = value; }
		}

		[Browsable(false)]
		public string eOne27ColorSerialize
		{
			get { return Serialize.BrushToString(eOne27Color); }
			set { eOne27Color = Serialize.StringToBrush(value); }
		}
		
		private int nOne27LineWidth = 1;
		[Display(Name = "Target 1 Line Width", Order = 4, GroupName = "Target 1")]
		public int One27LineWidth
		{
			get { return nOne27LineWidth; }
			set { nOne27LineWidth = Math.Max(1, value); }
		}

		private DashStyleHelper eOne27Style = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 1 Line Style", GroupName = "Target 1", Order = 3)]
		public DashStyleHelper One27Style
		{
			get { return eOne27Style; }
			set { eOne27Style = value; }
		}
		#endregion
		
		#region Target 2
		/// <summary>
		/// Colour, width and style of the .412 extension lines at every level.
		/// </summary>
		private Brush eOne41Color = Brushes.Ivory;
		[XmlIgnore]
		[Display(Name = "Target 2 Color", Description = "", GroupName = "Target 2", Order = 2)]
		public Brush One41Color
		{
			get { return eOne41Color; }
			set {	eOne41Color = value; }
		}

		[Browsable(false)]
		public string eOne41ColorSerialize
		{
			get { return Serialize.BrushToString(eOne41Color); }
			set { eOne41Color = Serialize.StringToBrush(value); }
		}
		
		private int nOne41LineWidth = 1;
		[Display(Name = "Target 2 Line Width", Order = 4, GroupName = "Target 2")]
		public int One41LineWidth
		{
			get { return nOne41LineWidth; }
			set { nOne41LineWidth = Math.Max(1, value); }
		}		
		
		
		private DashStyleHelper eOne41Style = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target 2 Line Style", GroupName = "Target 2", Order = 3)]
		public DashStyleHelper One41Style
		{
			get { return eOne41Style; }
			set { eOne41Style = value; }
		}
		#endregion
		
		#region MidLine
		/// <summary>
		/// Colour, width and style shared by the 50% and 61.8% retracement lines and their labels.
		/// </summary>
		private Brush eMidRetrace = Brushes.OrangeRed;
		[XmlIgnore]
		[Display(Name = "Mid Retrace Color", Description = "", GroupName = "MidLine", Order = 2)]
		public Brush MidRetrace
		{
			get { return eMidRetrace; }
			set {	eMidRetrace = value; }
		}

		[Browsable(false)]
		public string eMidRetraceSerialize
		{
			get { return Serialize.BrushToString(eMidRetrace); }
			set { eMidRetrace = Serialize.StringToBrush(value); }
		}
		
		private int nMidLineWidth = 3;
		[Display(Name = "Mid Line Width", Order = 4, GroupName = "MidLine")]
		public int MidLineWidth
		{
			get { return nMidLineWidth; }
			set { nMidLineWidth = Math.Max(1, value); }
		}
		

		private DashStyleHelper eMidLineStyle = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Mid Line Style", GroupName = "MidLine", Order = 3)]
		public DashStyleHelper MidLineStyle
		{
			get { return eMidLineStyle; }
			set { eMidLineStyle = value; }
		}
		#endregion
		
		#region Continuation
		/// <summary>
		/// Width, style and colour of the 23.6% and 38.2% retracement lines.
		/// </summary>
		private int nContinuationLineWidth = 1;
		[Display(Name = "Continuation Line Width", GroupName = "Continuation", Order = 4)]
		public int ContinuationLineWidth
		{
			get { return nContinuationLineWidth; }
			set { nContinuationLineWidth = Math.Max(1, value); }
		}
		
		private DashStyleHelper eContinuationLineStyle = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Continuation", Order = 3)]
		public DashStyleHelper ContinuationLineStyle
		{
			get { return eContinuationLineStyle; }
			set { eContinuationLineStyle = value; }
		}
		
		private Brush eContinuationColor = Brushes.AliceBlue;
		[XmlIgnore]
		[Display(Name = "Continuation Color", Description = "", GroupName = "Continuation", Order = 2)]
		public Brush ContinuationColor
		{
			get { return eContinuationColor; }
			set {	eContinuationColor = value; }
		}

		[Browsable(false)]
		public string eContinuationColorSerialize
		{
			get { return Serialize.BrushToString(eContinuationColor); }
			set { eContinuationColor = Serialize.StringToBrush(value); }
		}
		#endregion
		
		#region Deep Retrace
		/// <summary>
		/// Colour, width and style of the 78.6% and 88.6% retracement lines.
		/// </summary>
		private Brush eDeepRetraceColor = Brushes.Gold;
		[XmlIgnore]
		[Display(Name = "Deep Retrace Color", Description = "", GroupName = "Deep Retrace", Order = 2)]
		public Brush DeepRetraceColor
		{
			get { return eDeepRetraceColor; }
			set {	eDeepRetraceColor = value; }
		}

		[Browsable(false)]
		public string eDeepRetraceColorSerialize
		{
			get { return Serialize.BrushToString(eDeepRetraceColor); }
			set { eDeepRetraceColor = Serialize.StringToBrush(value); }
		}
		
		private int nDeepRetraceLineWidth = 1;
		[Display(Name = "Deep Retrace Line Width", GroupName = "Deep Retrace", Order = 4)]
		public int DeepRetraceLineWidth
		{
			get { return nDeepRetraceLineWidth; }
			set { nDeepRetraceLineWidth = Math.Max(1, value); }
		}
		

		private DashStyleHelper eDeepRetraceLineStyle = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Deep Retrace Line Style", GroupName = "Deep Retrace", Order = 3)]
		public DashStyleHelper DeepRetraceLineStyle
		{
			get { return eDeepRetraceLineStyle; }
			set { eDeepRetraceLineStyle = value; }
		}
		#endregion
		
		#region Range
		/// <summary>
		/// Colour of the whole-interval extension lines, one per level above and one below, and of
		/// the 100% and 0% lines and labels.
		/// </summary>
		private Brush eRangeColor = Brushes.Gray;
		[XmlIgnore]
		[Display(Name = "Range Color", Description = "", GroupName = "Range Target", Order = 2)]
		public Brush RangeColor
		{
			get { return eRangeColor; }
			set {	eRangeColor = value; }
		}

		[Browsable(false)]
		public string eRangeColorSerialize
		{
			get { return Serialize.BrushToString(eRangeColor); }
			set { eRangeColor = Serialize.StringToBrush(value); }
		}
		
		private int nRangeLineWidth = 1;
		[Display(Name = "Mid Line Width", Order = 4, GroupName = "Range Target")]
		public int RangeLineWidth
		{
			get { return nRangeLineWidth; }
			set { nRangeLineWidth = Math.Max(1, value); }
		}
		

		private DashStyleHelper eRangeLineStyle = DashStyleHelper.DashDotDot;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Mid Line Style", GroupName = "Range Target", Order = 3)]
		public DashStyleHelper RangeLineStyle
		{
			get { return eRangeLineStyle; }
			set { eRangeLineStyle = value; }
		}
		#endregion
		
		#region Market Hours
		/// <summary>
		/// Only the hour and minute are compared with bar times; the date part never enters a
		/// comparison. Example: 9:30 matches bars at 9:30, and the minute before it (9:29) resets
		/// the countdown.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 1)]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketOpen { get; set; }
		
		
		/// <summary>
		/// Turns on all retracement and extension drawing on open bars.
		/// </summary>
		private bool bDisplayFibs = false;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Targets", GroupName = "Market Hours", Order = 0)]
		public bool DisplayFibs
		{
			get { return bDisplayFibs; }
			set { bDisplayFibs = value; }
		}
		
		/// <summary>
		/// Length in hours of each target line, measured from the open bar.
		/// </summary>
		private int nHoursAhead = 24;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Hours Ahead", GroupName = "Market Hours", Order = 2)]
		public int HoursAhead
		{
			get { return nHoursAhead; }
			set { nHoursAhead = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Number of extension levels on each side. Each level adds eight looped lines, so this
		/// also sets DrawLine's tag cap of TargetLevels × 8. Example: 7 levels give 56 looped tags.
		/// </summary>
		private int nTargetLevels = 7;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Target Levels", GroupName = "Market Hours", Order = 3)]
		public int TargetLevels
		{
			get { return nTargetLevels; }
			set { nTargetLevels = Math.Max(1, value); }
		}
		
		
		/// <summary>
		/// Adds a label with the tick-rounded price above each target line.
		/// </summary>
		private bool bDisplayPrices = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Prices", GroupName = "Market Hours", Order = 4)]
		public bool DisplayPrices
		{
			get { return bDisplayPrices; }
			set { bDisplayPrices = value; }
		}
		
		/// <summary>
		/// Labels sit this many ticks above their line.
		/// </summary>
		private int nTickOffset = 2;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Tick Offset", GroupName = "Market Hours", Order = 3)]
		public int TickOffset
		{
			get { return nTickOffset; }
			set { nTickOffset = Math.Max(1, value); }
		}
		#endregion
		
		#region Previous Days Information
		/// <summary>
		/// Exposes plot 0. The four Prior* series depend on the order of the AddPlot calls in
		/// Configure: open, high, low, close.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Series<double> PriorOpen { get { return Values[0]; } }



		[XmlIgnore]
		[Browsable(false)]
		public Series<double> PriorHigh { get { return Values[1]; } }



		[XmlIgnore]
		[Browsable(false)]
		public Series<double> PriorLow { get { return Values[2]; } }



		[XmlIgnore]
		[Browsable(false)]
		public Series<double> PriorClose { get { return Values[3]; } }
		
		/// <summary>
		/// When off, the prior-open plot gets no value and no label on any bar.
		/// </summary>
		private bool bShowOpen = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Open", GroupName = "Previous Days Information", Order = 0)]
		public bool ShowOpen
		{
			get { return bShowOpen; }
			set { bShowOpen = value; }
		}
		
		private Brush pPreviousDayOpenColor = Brushes.Gold;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Open Color", GroupName = "Previous Days Information", Order = 1)]
		public Brush PreviousDayOpenColor
		{
			get { return pPreviousDayOpenColor; }
			set { pPreviousDayOpenColor = value; }
		}

		[Browsable(false)]
		public string pPreviousDayOpenColorSerialize
		{
			get { return Serialize.BrushToString(pPreviousDayOpenColor); }
			set { pPreviousDayOpenColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Stroke width, line style and plot style of the prior-open plot, read only when Configure
		/// adds the plot.
		/// </summary>
		private int nPreviousDayLineWidth = 4;
		[Display(Name = "Previous Days Line Width", Order = 2, GroupName = "Previous Days Information")]
		public int PreviousDayLineWidth
		{
			get { return nPreviousDayLineWidth; }
			set { nPreviousDayLineWidth = Math.Max(1, value); }
		}
		
		private DashStyleHelper ePreviousDayLineStyle = DashStyleHelper.Dash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Line Style", GroupName = "Previous Days Information", Order = 3)]
		public DashStyleHelper PreviousDayLineStyle
		{
			get { return ePreviousDayLineStyle; }
			set { ePreviousDayLineStyle = value; }
		}

		
		private PlotStyle ePreviousDayPlotStyle = PlotStyle.Hash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Plot Style", GroupName = "Previous Days Information", Order = 4)]
		public PlotStyle PreviousDayPlotStyle
		{
			get { return ePreviousDayPlotStyle; }
			set { ePreviousDayPlotStyle = value; }
		}
		
		
		private bool bShowHigh = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display High", GroupName = "Previous Days Information", Order = 5)]
		public bool ShowHigh
		{
			get { return bShowHigh; }
			set { bShowHigh = value; }
		}
		
		private Brush pPreviousDayHighColor = Brushes.Firebrick;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "High Color", GroupName = "Previous Days Information", Order = 6)]
		public Brush PreviousDayHighColor
		{
			get { return pPreviousDayHighColor; }
			set { pPreviousDayHighColor = value; }
		}

		[Browsable(false)]
		public string pPreviousDayHighColorSerialize
		{
			get { return Serialize.BrushToString(pPreviousDayHighColor); }
			set { pPreviousDayHighColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Stroke settings for the prior-high plot, read only in Configure's AddPlot.
		/// </summary>
		private int nPreviousDayHighLineWidth = 4;
		[Display(Name = "Previous High Line Width", Order = 7, GroupName = "Previous Days Information")]
		public int PreviousDayHighLineWidth
		{
			get { return nPreviousDayHighLineWidth; }
			set { nPreviousDayHighLineWidth = Math.Max(1, value); }
		}
		
		private DashStyleHelper ePreviousDayHighLineStyle = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous High Line Style", GroupName = "Previous Days Information", Order = 8)]
		public DashStyleHelper PreviousDayHighLineStyle
		{
			get { return ePreviousDayHighLineStyle; }
			set { ePreviousDayHighLineStyle = value; }
		}

		
		private PlotStyle ePreviousDayHighPlotStyle = PlotStyle.Hash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous High Plot Style", GroupName = "Previous Days Information", Order = 9)]
		public PlotStyle PreviousDayHighPlotStyle
		{
			get { return ePreviousDayHighPlotStyle; }
			set { ePreviousDayHighPlotStyle = value; }
		}
		
		
		private bool bShowLow = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Low", GroupName = "Previous Days Information", Order = 10)]
		public bool ShowLow
		{
			get { return bShowLow; }
			set { bShowLow = value; }
		}
		
		private Brush pPreviousDayLowColor = Brushes.LawnGreen;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Low Color", GroupName = "Previous Days Information", Order = 11)]
		public Brush PreviousDayLowColor
		{
			get { return pPreviousDayLowColor; }
			set { pPreviousDayLowColor = value; }
		}

		[Browsable(false)]
		public string pPreviousDayLowColorSerialize
		{
			get { return Serialize.BrushToString(pPreviousDayLowColor); }
			set { pPreviousDayLowColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Stroke settings for the prior-low plot, read only in Configure's AddPlot.
		/// </summary>
		private int nPreviousDayLowLineWidth = 4;
		[Display(Name = "Previous Low Line Width", Order = 12, GroupName = "Previous Days Information")]
		public int PreviousDayLowLineWidth
		{
			get { return nPreviousDayLowLineWidth; }
			set { nPreviousDayLowLineWidth = Math.Max(1, value); }
		}
		
		private DashStyleHelper ePreviousDayLowLineStyle = DashStyleHelper.Solid;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Low Line Style", GroupName = "Previous Days Information", Order = 13)]
		public DashStyleHelper PreviousDayLowLineStyle
		{
			get { return ePreviousDayLowLineStyle; }
			set { ePreviousDayLowLineStyle = value; }
		}

		
		private PlotStyle ePreviousDayLowPlotStyle = PlotStyle.Hash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Low Plot Style", GroupName = "Previous Days Information", Order = 14)]
		public PlotStyle PreviousDayLowPlotStyle
		{
			get { return ePreviousDayLowPlotStyle; }
			set { ePreviousDayLowPlotStyle = value; }
		}
		
		private bool bShowClose = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Close", GroupName = "Previous Days Information", Order = 15)]
		public bool ShowClose
		{
			get { return bShowClose; }
			set { bShowClose = value; }
		}
			
		private Brush pPreviousDayCloseColor = Brushes.Tan;
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Close Color", GroupName = "Previous Days Information", Order = 16)]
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
		
		/// <summary>
		/// Stroke settings for the prior-close plot, read only in Configure's AddPlot.
		/// </summary>
		private int nPreviousDayCloseLineWidth = 2;
		[Display(Name = "Previous Day Close Line Width", Order = 17, GroupName = "Previous Days Information")]
		public int PreviousDayCloseLineWidth
		{
			get { return nPreviousDayCloseLineWidth; }
			set { nPreviousDayCloseLineWidth = Math.Max(1, value); }
		}
		
		private DashStyleHelper ePreviousDayCloseLineStyle = DashStyleHelper.Dash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Close Line Style", GroupName = "Previous Days Information", Order = 18)]
		public DashStyleHelper PreviousDayCloseLineStyle
		{
			get { return ePreviousDayCloseLineStyle; }
			set { ePreviousDayCloseLineStyle = value; }
		}

		
		private PlotStyle ePreviousDayClosePlotStyle = PlotStyle.Hash;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Previous Day Close Plot Style", GroupName = "Previous Days Information", Order = 19)]
		public PlotStyle PreviousDayClosePlotStyle
		{
			get { return ePreviousDayClosePlotStyle; }
			set { ePreviousDayClosePlotStyle = value; }
		}
		#endregion
		
		#region Once Second Open
		
		/// <summary>
		/// Switches the open-minute handling to per-bar tracking: countdown labels, the high and
		/// low of the bars' opens as the range, levels built from that range, and extensions that
		/// start one whole interval out from the range on both sides.
		/// </summary>
		private bool bUseOneSecondChart;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Using 1 Second Chart", GroupName = "Once Second Open", Order = 8)]
		public bool UseOneSecondChart
		{
			get { return bUseOneSecondChart; }
			set { bUseOneSecondChart = value; }
		}
		
		/// <summary>
		/// Colour of the countdown numbers drawn in one-second mode.
		/// </summary>
		private Brush eTextColor = Brushes.Gold;
		[XmlIgnore]
		[Display(Name = "Text Color", Description = "", GroupName = "Once Second Open", Order = 2)]
		public Brush TextColor
		{
			get { return eTextColor; }
			set {	eTextColor = value; }
		}

		[Browsable(false)]
		public string eTextColorSerialize
		{
			get { return Serialize.BrushToString(eTextColor); }
			set { eTextColor = Serialize.StringToBrush(value); }
		}
		#endregion
		
		#region Region
		/// <summary>
		/// When on, shades two bands after the first open bar of a session.
		/// </summary>
		private bool bDisplayRegion = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display First 30 minute region", GroupName = "Region", Order = 10)]
		public bool DisplayRegion
		{
			get { return bDisplayRegion; }
			set { bDisplayRegion = value; }
		}
		#endregion
			
		#region Sounds
		/// <summary>
		/// On the very first open bar the sound plays only when the countdown is 0. On later open
		/// bars it plays every time, which includes each one-second bar of the open minute.
		/// </summary>
		private bool bPlayReentrySound = false;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Play Market Open Sound", GroupName = "Sounds", Order = 3)]
		public bool PlayReentrySound
		{
			get { return bPlayReentrySound; }
			set { bPlayReentrySound = value; }
		}
		
		/// <summary>
		/// Path of the wav file played on open bars. The default points into the sounds folder of
		/// the platform install directory.
		/// </summary>
		[Display(Name = "Market Open Sound", Order = 4, GroupName = "Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		public string BuySoundFile { get; set; }		
		#endregion
		
		#region Template
		/// <summary>
		/// When on, Configure writes all settings to the template file before the plots are built.
		/// </summary>
		private bool bSaveTemplate = false;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}	
		
		/// <summary>
		/// When on, Configure reads the template file after any save, so turning on both save and
		/// load reloads the values that were just written.
		/// </summary>
		private bool bLoadTemplate = false;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}	
		
		/// <summary>
		/// Hidden from the grid. Its value forms the template file name, so a save and a later load
		/// must use the same name.
		/// </summary>
		private string sReportName = "Block Scanner Report";
		[Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
		[Browsable(false)]
		public string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
		}	
		#endregion

		#endregion ********************************************************************************
		
		
		/// <summary>
		/// SetDefaults fills the defaults; Configure adds the tick series, handles templates and
		/// builds the plots; DataLoaded creates the session iterator; Historical warns when the
		/// bars are not intraday.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_MarketOpen";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;

				// Only the 9:30 time of day takes effect, because every comparison ignores the
				// date.
				dMarketOpen									= new DateTime(2017, 1, 1, 9, 30, 0);
				IsAutoScale									= false;

				ShowClose = true;
				ShowLow = true;
				ShowHigh = true;
				ShowOpen = true;
				
				string myname 			= "GarsaLio";
 				string vendorName		= "ABC123Trader";
 				string vendorEmail 		= "register@vendor.example";
				string vendorWebsite 	= "https://vendor.example";

				// Passes the strings above to the platform's vendor-licensing call.
				this.VendorLicense(vendorName, myname, vendorWebsite, vendorEmail);

				// Default bell file, resolved under the platform install folder.
				BuySoundFile				= NinjaTrader.Core.Globals.InstallDir+@"\sounds\ABC123Tradersounds\Market Bell Open.wav";
			}
			
			else if (State == State.Configure)
			{
				Name = "";
				
				// Adds a one-tick series. Its bars arrive with BarsInProgress 1 and build the
				// open-minute range.
				AddDataSeries(BarsPeriodType.Tick, 1);
				
				// Saving runs before loading and before AddPlot, so loaded colours, widths and
				// styles are what the plots are built with.
				if(bSaveTemplate)
				{
					SaveTemplateParameters();
				}
				
				// A missing file makes readParameters return false and leaves the current values
				// in place.
				if(bLoadTemplate)
				{	
					readParameters();
				}
				
				// Clears the prior-day tracking so that a reload starts accumulating from the
				// first bar again.
				currentDate            = Globals.MinDate;
				currentClose           = 0;
				currentHigh            = 0;
				currentLow             = 0;
				currentOpen            = 0;
				priorDayClose          = 0;
				priorDayHigh           = 0;
				priorDayLow            = 0;
				priorDayOpen           = 0;
				sessionIterator        = null;

				
				// Values[0] to Values[3] follow this order, and the PriorOpen, PriorHigh, PriorLow
				// and PriorClose properties depend on it.
				AddPlot(new Stroke(pPreviousDayOpenColor, ePreviousDayLineStyle, nPreviousDayLineWidth), ePreviousDayPlotStyle, "PriorOpen");	
				AddPlot(new Stroke(pPreviousDayHighColor, ePreviousDayHighLineStyle, nPreviousDayHighLineWidth), ePreviousDayHighPlotStyle, "PriorHigh");	
				AddPlot(new Stroke(pPreviousDayLowColor, ePreviousDayLowLineStyle, nPreviousDayLowLineWidth), ePreviousDayLowPlotStyle, "PriorLow");	
				AddPlot(new Stroke(pPreviousDayCloseColor, ePreviousDayCloseLineStyle, nPreviousDayCloseLineWidth), ePreviousDayClosePlotStyle, "PriorClose");	
				
				// Both branches assign the same value, so nBarOpacity equals Opacity either way.
				if(bUseOneSecondChart)
				{
					nBarOpacity = nOpacity;
				}
				else
				{
					nBarOpacity = nOpacity;
				}
			}
			
			else if (State == State.DataLoaded)
			{				
				// Needs the primary Bars, which are only available from DataLoaded on.
				sessionIterator = new SessionIterator(Bars);
			}
			
			else if (State == State.Historical)
			{
				// Prior-day tracking depends on intraday sessions, so other bar types get an
				// on-chart message and a log error. OnBarUpdate also skips the prior-day block for
				// them.
				if (!Bars.BarsType.IsIntraday)
				{
					Draw.TextFixed(this, "NinjaScriptInfo", Custom.Resource.PriorDayOHLCIntradayError, TextPosition.BottomRight);
					Log(Custom.Resource.PriorDayOHLCIntradayError, LogLevel.Error);
				}
			}
		}

		/// <summary>
		/// Handles three jobs, split by series: open-bar boxes and targets on the primary series,
		/// the open-minute tick range on the tick series, then prior-day tracking again on the
		/// primary series. On each primary bar the open-bar block runs before the prior-day block.
		/// </summary>
		protected override void OnBarUpdate()
		{	
			if(BarsInProgress == 0)
			{
				// Level index shared by the extension loop and the label tags.
				int j;
				
				// This fires on the bar one minute before the open, for example 9:29 for a 9:30
				// open, or 9:59 for a 10:00 open. The reset makes only the first open bar after it
				// count as the session's first.
				if(Time[0].Hour == dMarketOpen.AddMinutes(-1).Hour)
				{
					if(Time[0].Minute == dMarketOpen.AddMinutes(-1).Minute)
					{
						nCountDown = 0;
					}
				}
				
				// Matches every primary bar stamped in the open hour and minute: one bar on a
				// minute chart, up to sixty bars on a one-second chart.
				if(Time[0].Hour == dMarketOpen.Hour)
				{
					if(Time[0].Minute == dMarketOpen.Minute)
					{
						tStartTime = tEndTime;
						
						tStartTime		=	Time[0];
						// The previous open bar's open becomes the start. On the first open ever
						// it is still 0, so the interval equals the open price itself. In
						// one-second mode with targets on, it is the adjusted range low written at
						// the end of the previous pass.
						dStartOpen 		= 	dFinishOpen;
						dFinishOpen		=	Open[0];

						// Retracements start from the current open unless one-second mode moves
						// the base below.
						dBottom 		= 	dFinishOpen;

						int nDirection;
						// Direction points from the current open back toward the previous one.
						// Example: previous 100, current 90 gives +1, so levels sit above 90.
						// Previous 100, current 110 gives −1, so levels sit below 110. Equal opens
						// give −1.
						if (dStartOpen > dFinishOpen)
						{
							nDirection = 1;
						}
						else
						{
							nDirection = -1;
						}
											
						// The tag includes CurrentBar, so every open bar keeps its own box.
						// Example: open 4000, 2 ticks of 0.25 and 14 days give a box from 4000
						// down to 3999.5, reaching 336 hours right.
						Draw.Rectangle(this, "timeis"+CurrentBar.ToString(), false, Time[0], Open[0], Time[0].AddHours(nDaysAhead*24), Open[0] - nBoxSizeInTicks*TickSize, pBoxColor, pBoxColor, nOpacity, true);
						
						// First open bar since load: it records the box for the next open to find,
						// and it shows the countdown and bell only if the countdown is 0.
						if(bFirstRectangle)
						{
							sText = "timeis"+CurrentBar.ToString();
							tRectangleTime = Time[0];
							dRectangleOpen = Open[0];

							bFirstRectangle = false;
							
							tLastRectangleTime = Time[0];
							dLastRectangleOpen = Open[0];
							
							if(bUseOneSecondChart)
							{
								// Countdown text on this bar, three ticks below the open. The tag
								// includes the count, so each one-second bar keeps its own number.
								Draw.Text(this, "CountDown" + nCountDown.ToString(), false, nCountDown.ToString(), 0, dRectangleOpen-3*TickSize, 0, eTextColor, myFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							
							if(bPlayReentrySound)
							{
								if(nCountDown == 0)
								{
									PlaySound(BuySoundFile); 
								}
							}
							
							nCountDown++;

						}
						else
						{
						
							// A previous box less than six hours old is removed. On one-second
							// bars this drops each earlier box of the same open minute and keeps
							// only the newest. An older box, from an earlier session, is redrawn
							// in the previous-days colour with nBarOpacity.
							if(tRectangleTime > Time[0].AddHours(-6))
							{
								RemoveDrawObject(sText);
							}
							else
							{
								Draw.Rectangle(this, sText, false, tRectangleTime, dRectangleOpen, tRectangleTime.AddHours(nDaysAhead*24), dRectangleOpen - nBoxSizeInTicks*TickSize, pCurrentDayBoxColor, pCurrentDayBoxColor, nBarOpacity, true);
							}
							
							if(bPlayReentrySound)
							{
								PlaySound(BuySoundFile); 
							}
							
						
							// This bar's box becomes the previous box for the next open bar.
							sText = "timeis"+CurrentBar.ToString();
							tRectangleTime = Time[0];
							dRectangleOpen = Open[0];
							
							if(bUseOneSecondChart)
							{
								// At second 0 the range restarts at that bar's open; each later
								// bar in the minute widens it by its own open. The first-open
								// branch does not run this step.
								if(Time[0].Second == 0 )
								{
									dSecondHigh = Open[0];
									dSecondLow = Open[0];
								}
								else
								{
									if(Open[0] > dSecondHigh)
									{
										dSecondHigh = Open[0];
									}
									
									if(Open[0] < dSecondLow)
									{
										dSecondLow = Open[0];
									}
								}
							}
							
							if(bUseOneSecondChart)
							{
								Draw.Text(this, "CountDown" + nCountDown.ToString(), false, nCountDown.ToString(), 0, dRectangleOpen-3*TickSize, 0, eTextColor, myFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							
							// Runs only while the countdown is 0, so a session gets one pair of
							// bands even on one-second bars. The bands cover open to +15 minutes
							// and +15 to +30 minutes.
							if(nCountDown == 0 && bDisplayRegion)
							{
								// first 30 minutes
								Draw.RegionHighlightX(this, "FirstHalf" + CurrentBar.ToString(), Time[0], Time[0].AddMinutes(15), Brushes.Tan, Brushes.Tan, 10);
								Draw.RegionHighlightX(this, "SecondHalf" + CurrentBar.ToString(), Time[0].AddMinutes(30), Time[0].AddMinutes(15), Brushes.Plum, Brushes.Plum, 10);
							}
							
							// Moves past 0, so later bars in the same open minute skip the bands
							// and the countdown-gated bell.
							nCountDown++;
							
						}

						// Stores the primary bar's open; the tick series may overwrite it with the
						// first tick's open.
						dInitialOpen = Open[0];
						
						if(bDisplayFibs)
						{
						
							// Swaps the two opens for the open-minute range. Example: high 4002,
							// low 3998, box 2 ticks of 0.25 give start 4002, finish 3997.5,
							// interval 4.5 and base 4002. Direction keeps the value computed from
							// the raw opens.
							if(bUseOneSecondChart)  // use 1 second bars
							{
								dStartOpen 		= 	dSecondHigh;
								dFinishOpen		=	dSecondLow - nBoxSizeInTicks*TickSize;
								
								dBottom 		= 	dStartOpen;

							}
							// Absolute gap that every level multiplies. Example: opens 100 and 90
							// give 10.
							double dInterval = Math.Abs(dStartOpen - dFinishOpen);
							
							double dLine = Open[0];
							
							int nCount;
							// Local cap that hides the field of the same name. Looped lines get
							// tags 0 to cap−1, and the fixed lines use cap+1 to cap+8, so the two
							// never collide. Example: 7 levels give looped FibLine0–55 and fixed
							// FibLine57–64.
							nCount = nTargetLevels * 8 ;
							
							// Start Mid Line
							dLine = dBottom + nDirection * dInterval * 0.500;
							// Fixed tag, so each open bar moves this line instead of adding one.
							// Example: base 90, direction +1, interval 10 gives 95.
							DrawLine(dLine, nHoursAhead, nCount+1, eMidRetrace, eMidLineStyle, nMidLineWidth, false);
							// Rounding happens after DrawLine, so the line sits at the exact level
							// and only the label shows the tick-rounded price.
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							
							if(bDisplayPrices)
							{
								// The fixed tag moves this label to the newest open bar each time.
								Draw.Text(this, "50RetracePrice", false, " 50% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eMidRetrace, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End Mid Line
							
							// Defensive Line
							dLine = dBottom + nDirection * dInterval * 0.618;
							// Example: base 90, direction +1, interval 10 gives 96.18.
							DrawLine(dLine, nHoursAhead, nCount+2, eMidRetrace, eMidLineStyle, nMidLineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							
							if(bDisplayPrices)
							{
								Draw.Text(this, "618RetracePrice", false, " 61.8% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eMidRetrace, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End Defensive Line
							
							// 100% Line
							dLine = dStartOpen;
							// The 100% line sits at dStartOpen: the previous open, or the
							// one-second high.
							DrawLine(dLine, nHoursAhead, nCount+3, eRangeColor, eOne27Style, nOne27LineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							if(bDisplayPrices)
							{
								Draw.Text(this, "0RetracePrice", false, "100% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 100% Line
							
							// 0% Line
							dLine = dFinishOpen;
							// The 0% line sits at dFinishOpen: the current open, or the one-second
							// low minus the box height.
							DrawLine(dLine, nHoursAhead, nCount+4, eRangeColor, eOne27Style, nOne27LineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							
							if(bDisplayPrices)
							{
								Draw.Text(this, "100RetracePrice", false, "0% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 0% Line
							
							
							// 23.6% Line
							dLine = dBottom + nDirection * dInterval * 0.236;
							// Example: base 90, direction +1, interval 10 gives 92.36.
							DrawLine(dLine, nHoursAhead, nCount+5, eContinuationColor, eContinuationLineStyle, nContinuationLineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							
							if(bDisplayPrices)
							{
								Draw.Text(this, "236RetracePrice", false, "23.6% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eContinuationColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 23.6% Line

							// 38.2% Line
							dLine = dBottom + nDirection * dInterval * 0.382;
							// Same example gives 93.82.
							DrawLine(dLine, nHoursAhead, nCount+6, eContinuationColor, eContinuationLineStyle, nContinuationLineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
							
							if(bDisplayPrices)
							{
								Draw.Text(this, "382RetracePrice", false, "38.2% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eContinuationColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 38.2% Line
							

							// 78.6% Line
							dLine = dBottom + nDirection * dInterval * 0.786;
							// Same example gives 97.86.
							DrawLine(dLine, nHoursAhead, nCount+7, eDeepRetraceColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
								
							if(bDisplayPrices)
							{
								Draw.Text(this, "786RetracePrice", false, "78.6% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eDeepRetraceColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 78.6% Line
							
							// 88.6% Line
							dLine = dBottom + nDirection * dInterval * 0.886;
							// Same example gives 98.86.
							DrawLine(dLine, nHoursAhead, nCount+8, eDeepRetraceColor, eDeepRetraceLineStyle, nDeepRetraceLineWidth, false);
							
							dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
														
							if(bDisplayPrices)
							{
								Draw.Text(this, "886RetracePrice", false, "88.6% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eDeepRetraceColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
							}
							//End 88.6% Line


							if(bUseOneSecondChart)
							{
								nxIndex = 1;
							}
							
							nXTextIndex = 1;

							// Each level draws four lines up and four down through the looped
							// tags, eight per level, which exactly fills the TargetLevels × 8 cap.
							// The next open then wraps to tag 0 and replaces them.
							for( j=nxIndex; j <= nTargetLevels; j++)
							{
															
								// 27.1% Line
								
								if(bUseOneSecondChart)
								{
									// One-second mode starts one whole interval above the adjusted
									// low. Example: 3997.5 + 4.5 × 1.271 = 4003.2195, which the
									// label rounds to 4003.25 with 0.25 ticks.
									dLine = dFinishOpen + dInterval * (j+0.271);

									DrawLine(dLine, nHoursAhead, nCount, eOne27Color, eOne27Style, nOne27LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										// Label tags depend only on j and the line letter, so each
										// open replaces the previous session's labels.
										Draw.Text(this, "fibtexta" + j.ToString(), false, nXTextIndex.ToString() + ".271% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne27Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 27.1% Line
	
									// 41.2% Line
									dLine = dFinishOpen + dInterval * (j+0.412);
									DrawLine(dLine, nHoursAhead, nCount, eOne41Color, eOne41Style, nOne41LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextb" + j.ToString(), false, nXTextIndex.ToString() + ".412% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne41Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 41.2% Line
									
									
									// 61.1% Line
									dLine = dFinishOpen + dInterval * (j+0.611);
									DrawLine(dLine, nHoursAhead, nCount, eOne61Color, eOne61Style, nOne61LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextc" + j.ToString(), false, nXTextIndex.ToString() + ".611% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne61Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 61.1% Line
									
									
									dLine = dFinishOpen + dInterval * (j+1);
									// Whole-interval line. In the example, 3997.5 + 4.5 × 2 =
									// 4006.5 for level 1.
									DrawLine(dLine, nHoursAhead, nCount, eRangeColor, eRangeLineStyle, nRangeLineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextd" + j.ToString(), false,  nXTextIndex.ToString() + "% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 100% Line
									
								}
								else
								{
									// Minute mode starts inside the first interval above the open.
									// Example: open 90, interval 10 gives 92.71 at level 1 and
									// 102.71 at level 2.
									dLine = dFinishOpen + dInterval * ((j-1)+0.271);

									DrawLine(dLine, nHoursAhead, nCount, eOne27Color, eOne27Style, nOne27LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtexta" + j.ToString(), false, nXTextIndex.ToString() + ".271% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne27Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 27.1% Line
	
									// 41.2% Line
									dLine = dFinishOpen + dInterval * ((j-1)+0.412);
									DrawLine(dLine, nHoursAhead, nCount, eOne41Color, eOne41Style, nOne41LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextb" + j.ToString(), false, nXTextIndex.ToString() + ".412% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne41Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 41.2% Line
									
									
									// 61.1% Line
									dLine = dFinishOpen + dInterval * ((j-1)+0.611);
									DrawLine(dLine, nHoursAhead, nCount, eOne61Color, eOne61Style, nOne61LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextc" + j.ToString(), false, nXTextIndex.ToString() + ".611% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne61Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 61.1% Line
									
									
									dLine = dFinishOpen + dInterval * (j);
									// Example: level 1 gives 100, which in the minute example is
									// the previous open.
									DrawLine(dLine, nHoursAhead, nCount, eRangeColor, eRangeLineStyle, nRangeLineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextd" + j.ToString(), false,  nXTextIndex.ToString() + "% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 100% Line
								}
								
								// Downside levels in minute mode start one whole interval below.
								// Example: open 90, interval 10 gives 77.29, 75.88, 73.89 and 70
								// for level 1.
								if(!bUseOneSecondChart)
								{
									// 27.1% Line Upside
									dLine = dFinishOpen + dInterval * ((-1)*(j+0.271));

									DrawLine(dLine, nHoursAhead, nCount, eOne27Color, eOne27Style, nOne27LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtexta1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".271% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne27Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 27.1% Line
	
									// 41.2% Line
									dLine = dFinishOpen + dInterval * ((-1)*(j+0.412));
									DrawLine(dLine, nHoursAhead, nCount, eOne41Color, eOne41Style, nOne41LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextb1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".412% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne41Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 41.2% Line
									
									
									// 61.1% Line
									dLine = dFinishOpen + dInterval * ((-1)*(j+0.611));
									DrawLine(dLine, nHoursAhead, nCount, eOne61Color, eOne61Style, nOne61LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextc1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".611% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne61Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 61.1% Line
									
									
									dLine = dFinishOpen + dInterval * ((-1)*(j+1));
									DrawLine(dLine, nHoursAhead, nCount, eRangeColor, eRangeLineStyle, nRangeLineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextd1" + j.ToString(), false,  "-" + nXTextIndex.ToString() + "% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 100% Line
									
								}
								else  // use 1 second bars
								{
									// One-second downside levels start from the range high.
									// Example: 4002 − 4.5 × 1.271 = 3996.2805.
									dLine = dStartOpen + dInterval * ((-1)*(j+0.271));
									DrawLine(dLine, nHoursAhead, nCount, eOne27Color, eOne27Style, nOne27LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtexta1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".271% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne27Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 27.1% Line
	
									// 41.2% Line
									dLine = dStartOpen + dInterval * ((-1)*(j+0.412));
									DrawLine(dLine, nHoursAhead, nCount, eOne41Color, eOne41Style, nOne41LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextb1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".412% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne41Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 41.2% Line
									
									
									// 61.1% Line
									dLine = dStartOpen + dInterval * ((-1)*(j+0.611));
									DrawLine(dLine, nHoursAhead, nCount, eOne61Color, eOne61Style, nOne61LineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextc1" + j.ToString(), false, "-" + nXTextIndex.ToString() + ".611% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eOne61Color, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 61.1% Line
									
									
									dLine = dStartOpen + dInterval * ((-1)*(j+1));
									DrawLine(dLine, nHoursAhead, nCount, eRangeColor, eRangeLineStyle, nRangeLineWidth, true);
									
									dLine = Instrument.MasterInstrument.RoundToTickSize(dLine);
									if(bDisplayPrices)
									{
										Draw.Text(this, "fibtextd1" + j.ToString(), false,  "-" + nXTextIndex.ToString() + "% " + dLine.ToString(), Time[0], dLine + nTickOffset*TickSize, 0, eRangeColor, fTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									//End 100% Line
								}
								// Keeps the printed level number in step with j.
								nXTextIndex++;
							}
						}
					}
				}
			}
			
			// Tick series: each call is one tick, used to build the open-minute range and to close
			// it on the first tick after the minute.
			if(BarsInProgress == 1)
			{
				bool bOpenMinute = false;

				if(Time[0].Hour == dMarketOpen.Hour)
				{
					if(Time[0].Minute == dMarketOpen.Minute)
					{
						bOpenMinute = true;
						
						// The first tick of the minute seeds the line, the range and the open;
						// later ticks in the same minute only widen the range.
						if(!bOpen)
						{
							bOpen = true;
							
							// Temporary open line at the first tick's price. Its fixed tag lets
							// the closing step below redraw it.
							Draw.Line(this, "OpenPriceLine", false, Time[0], Open[0], Time[0].AddHours(nDaysAhead*24), Open[0], Brushes.Purple, DashStyleHelper.Solid, 2);
							
							// High and Low of a single tick seed the range; each later tick of the
							// open minute widens it below.
							dHighRange = High[0];
							dLowRange = Low[0];
							
							dInitialOpen = Open[0];
						}
						// Also runs on the seeding tick, where the new values simply equal the
						// seeds.
						dHighRange = Math.Max(dHighRange, High[0]);
						dLowRange = Math.Min(dLowRange, Low[0]);
					}
				}		

				// The first tick past the open minute closes the range. Because bOpen is cleared
				// here, the boxes are drawn once per session.
				if(!bOpenMinute && bOpen && bDisplay1MinuteOpenRange)
				{
					// Tags carry the tick-series CurrentBar, so each session's boxes stay
					// separate. Both boxes start at tStartTime from the primary open bar.
					Draw.Rectangle(this, "UpperHalf" + CurrentBar.ToString(), false, tStartTime, dInitialOpen, tStartTime.AddHours(nDaysAhead*24), dHighRange, Brushes.Transparent, Brushes.Green, 20);
					Draw.Rectangle(this, "LowerHalf" + CurrentBar.ToString(), false, tStartTime, dInitialOpen, tStartTime.AddHours(nDaysAhead*24), dLowRange, Brushes.Transparent, Brushes.Red, 20);
					
					bOpen = false;
					// Redraws the same-tagged open line at the final dInitialOpen, thicker, so
					// only one open line is shown.
					Draw.Line(this, "OpenPriceLine", false, tStartTime, dInitialOpen, tStartTime.AddHours(nDaysAhead*24), dInitialOpen, Brushes.Purple, DashStyleHelper.Solid, 4);					
				}
				// Also clears the flag when the range display is off, so the next session's first
				// open tick reseeds the range.
				if(!bOpenMinute) bOpen = false;
			}
			
			// Prior-day tracking runs after the open logic for the same primary bar.
			if(BarsInProgress == 0)
			{
				if (!Bars.BarsType.IsIntraday)
					return;

				// A new trading day, or the very first bar while currentOpen is still 0, rolls the
				// day's values over.
				if (currentDate != sessionIterator.GetTradingDay(Time[0]) || currentOpen == 0)
				{
					// The finished day becomes the prior day before the current values are
					// reseeded below.
					priorDayOpen  = currentOpen;
					priorDayHigh  = currentHigh;
					priorDayLow   = currentLow;
					priorDayClose = currentClose;
					
					if(bShowOpen)
					{
						// The label has a fixed tag and barsAgo 0, so it moves to the day's first
						// bar, two ticks above the level.
						Draw.Text(this, "PriorOpenPrice", false, "Prior Open", 0, priorDayOpen+2*TickSize, 0, pPreviousDayOpenColor, fYesterdaysPrices, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
						// Plot values are set only when the matching Show flag is on; otherwise
						// the bar has no value in that plot.
						PriorOpen[0]  = priorDayOpen;
					}
					
					if(bShowHigh)
					{
						Draw.Text(this, "PriorHigh", false, "Prior High", 0, priorDayHigh+2*TickSize, 0, pPreviousDayHighColor, fYesterdaysPrices, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
						PriorHigh[0]  = priorDayHigh;
					}
					
					if(bShowLow)
					{
						Draw.Text(this, "PriorLow", false, "Prior Low", 0, priorDayLow+2*TickSize, 0, pPreviousDayLowColor, fYesterdaysPrices, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
						PriorLow[0]  = priorDayLow;
					}
					
					if(bShowClose)
					{
						Draw.Text(this, "PriorClose", false, "Prior Close", 0, priorDayClose+2*TickSize, 0, pPreviousDayCloseColor, fYesterdaysPrices, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
						PriorClose[0] = priorDayClose;
					}
					
					// Seeds the new day from its first bar.
					currentOpen   = Open[0];
					currentHigh   = High[0];
					currentLow    = Low[0];
					currentClose  = Close[0];

					currentDate   = sessionIterator.GetTradingDay(Time[0]);
				}
				else
				{
					// Same day: widen the high and low, keep the latest close, and repeat the
					// prior values so each plot stays flat across the day.
					currentHigh  = Math.Max(currentHigh, High[0]);
					currentLow   = Math.Min(currentLow, Low[0]);
					currentClose = Close[0];
					if(bShowOpen)
					{
						PriorOpen[0] = priorDayOpen;
					}
					if(bShowHigh)
					{
						PriorHigh[0] = priorDayHigh;
					}
					if(bShowLow)
					{
						PriorLow[0]  = priorDayLow;
					}
					if(bShowClose)
					{
						PriorClose[0] = priorDayClose;
					}
				}
			}			
		}
		
		/// <summary>
		/// Draws a horizontal line from the current bar for nHours. Looped calls take tag FibLine
		/// plus the rolling field nCount and then advance it. Non-looped calls use FibLine plus
		/// nCountMax as a fixed tag. Example with cap 56: looped calls write FibLine0 to FibLine55
		/// over one open, and the next open's first call wraps to 0 and redraws over the same tags.
		/// </summary>
		public void DrawLine(double dYCoord, int nHours, int nCountMax, Brush bBrushColor, DashStyleHelper dDashStyle, int nLineWidth, bool bLoop)
		{
			// Wraps the rolling index once it reaches the cap. Fixed-tag calls pass caps of 57 to
			// 64, so they do not trigger this reset while the index stays at 56 or below.
			if (nCount > nCountMax-1)
			{
				nCount = 0;
			}
			
			if (bLoop)
			{
			
				// Reusing a tag replaces the earlier drawing, which keeps the line count bounded.
				Draw.Line(this, "FibLine" + nCount.ToString(), false, Time[0], dYCoord, Time[0].AddHours(nHours), dYCoord, bBrushColor, dDashStyle, nLineWidth);
				nCount = nCount + 1;
			}
			else
			{
				Draw.Line(this, "FibLine" + nCountMax.ToString(), false, Time[0], dYCoord, Time[0].AddHours(nHours), dYCoord, bBrushColor, dDashStyle, nLineWidth);
			}
		}
		
		
		/// <summary>
		/// Writes every setting as one comma-separated line to a file named from ReportName under
		/// the user's Documents folder. The field order must match readParameters index for index.
		/// </summary>
		public void SaveTemplateParameters()
		{
			string sDirectory;
			sDirectory = Environment.ExpandEnvironmentVariables(@"%userprofile%\Documents\ABC123IndicatorTemplates");
			// Creates the folder on first use so the writer can open the file.
			if (!System.IO.Directory.Exists(sDirectory))
			{
		   		System.IO.Directory.CreateDirectory(sDirectory);
			}
	
			string sValue = "";
			// A StreamWriter opened on a path replaces any existing file, so each save keeps only
			// the latest settings.
			StreamWriter sw = new StreamWriter(Environment.ExpandEnvironmentVariables(@"%userprofile%\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv"));
			
			// Brushes are written through ToString, which for solid colour brushes gives #AARRGGBB
			// text that FindColor maps back. Booleans and enums are written as their names. The
			// trailing numbers give each field's position.
			sValue = nDaysAhead + "," + 		// 1
					pBoxColor + "," + 			// 2
					pCurrentDayBoxColor + "," + // 3
					
					nBoxSizeInTicks + "," + 		// 4
					nOpacity + "," + 				// 5
					bDisplay1MinuteOpenRange + "," +				// 6

					eOne61Color + "," + 			//7
					nOne61LineWidth + "," + 		//8
					eOne61Style + "," + 			//9
					
					eOne27Color + "," + 			//10
					nOne27LineWidth + "," + 		//11
					eOne27Style + "," + 			//12
					
					eOne41Color + "," + 			//13
					nOne41LineWidth + "," + 		//14
					eOne41Style + "," + 			//15
					
					eMidRetrace + "," + 			//16
					nMidLineWidth + "," + 		//17
					eMidLineStyle + "," + 		//18
					
					nContinuationLineWidth + "," + 	//19
					eContinuationLineStyle + "," + 	//20
					eContinuationColor + "," + 		//21
					
					eDeepRetraceColor + "," + 		//22
					nDeepRetraceLineWidth + "," + 	//23
					eDeepRetraceLineStyle + "," + 	//24
					
					eRangeColor + "," + 			//25
					nRangeLineWidth + "," + 		//26
					eRangeLineStyle + "," + 		//27
					
					dMarketOpen + "," + 			//28
					bDisplayFibs + "," + 			//29
					nHoursAhead + "," + 			//30
					nTargetLevels + "," + 			//31
					bDisplayPrices + "," + 			//32
					nTickOffset + "," + 			//33
					
					bShowOpen + "," + 					//34
					pPreviousDayOpenColor + "," + 		//35
					nPreviousDayLineWidth + "," + 		//36
					ePreviousDayLineStyle + "," + 		//37
					ePreviousDayPlotStyle + "," + 		//38
					
					bShowHigh + "," + 					//39
					pPreviousDayHighColor + "," + 		//40
					nPreviousDayHighLineWidth + "," + 	//41
					ePreviousDayHighLineStyle + "," + 	//42
					ePreviousDayHighPlotStyle + "," + 	//43
					
					bShowLow + "," + 					//44
					pPreviousDayLowColor + "," + 		//45
					nPreviousDayLowLineWidth + "," + 	//46
					ePreviousDayLowLineStyle + "," + 	//47
					ePreviousDayLowPlotStyle + "," + 	//48
					
					bShowClose + "," + 					//49
					pPreviousDayCloseColor + "," + 		//50
					nPreviousDayCloseLineWidth + "," + 	//51
					ePreviousDayCloseLineStyle + "," + 	//52
					ePreviousDayClosePlotStyle + "," +  //53
				
					
					bUseOneSecondChart + "," +  //54
				
					eTextColor + "," +  		//55
					bDisplayRegion + "," +		//56
					bPlayReentrySound + "," +	//57
					BuySoundFile;				//58

			// One line holds all 58 fields.
			sw.WriteLine(sValue);
			sw.Close();
		}
		
		/// <summary>
		/// Reads the template line back into the backing fields by position and returns true, or
		/// returns false with nothing changed when the file is missing.
		/// </summary>
		public bool readParameters()
		{
			string[] sFields;
			char[] delimiterChars = {','};
			
			string path = Environment.ExpandEnvironmentVariables(@"%userprofile%\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv");
			if (System.IO.File.Exists(path))
			{
			    // Opens the same path that the existence check just tested.
			    StreamReader sr = new StreamReader(Environment.ExpandEnvironmentVariables(@"%userprofile%\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_MarketOpen.csv"));		
				
				string sValue = sr.ReadLine();
				// Splits on commas and drops empty entries, so every field must be non-empty and
				// free of commas for the indices to line up. A value containing a comma shifts
				// every later field.
				sFields = sValue.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
				
				// Index is the save position minus one. The fields are assigned directly, so the
				// property clamps do not run, and a malformed number or boolean makes Parse throw.
				nDaysAhead = int.Parse(sFields[0]);
				// Colours that are not among FindColor's named colours come back as Green.
				pBoxColor = FindColor(sFields[1]);
				pCurrentDayBoxColor = FindColor(sFields[2]);

				nBoxSizeInTicks = int.Parse(sFields[3]);
				nOpacity = int.Parse(sFields[4]);
				bDisplay1MinuteOpenRange = bool.Parse(sFields[5]);

				eOne61Color = FindColor(sFields[6]);
				nOne61LineWidth = int.Parse(sFields[7]);
				eOne61Style = FindDashStyleValue(sFields[8]);

				eOne27Color = FindColor(sFields[9]);
				nOne27LineWidth = int.Parse(sFields[10]);
				eOne27Style = FindDashStyleValue(sFields[11]);
				
				eOne41Color = FindColor(sFields[12]);
				nOne41LineWidth = int.Parse(sFields[13]);
				eOne41Style = FindDashStyleValue(sFields[14]);

				eMidRetrace = FindColor(sFields[15]);
				nMidLineWidth = int.Parse(sFields[16]);
				eMidLineStyle = FindDashStyleValue(sFields[17]);
				
				// Continuation width, style and colour follow the order in which they were saved,
				// which differs from the other groups.
				nContinuationLineWidth = int.Parse(sFields[18]);
				eContinuationLineStyle = FindDashStyleValue(sFields[19]);
				eContinuationColor = FindColor(sFields[20]);
							
				eDeepRetraceColor = FindColor(sFields[21]);
				nDeepRetraceLineWidth = int.Parse(sFields[22]);
				eDeepRetraceLineStyle = FindDashStyleValue(sFields[23]);

				eRangeColor = FindColor(sFields[24]);
				nRangeLineWidth = int.Parse(sFields[25]);
				eRangeLineStyle = FindDashStyleValue(sFields[26]);

				// The value is parsed with the current culture, matching the way it was written.
				dMarketOpen = DateTime.Parse(sFields[27]);
				bDisplayFibs = bool.Parse(sFields[28]);
				nHoursAhead = int.Parse(sFields[29]);
				nTargetLevels = int.Parse(sFields[30]);
				bDisplayPrices = bool.Parse(sFields[31]);
				nTickOffset = int.Parse(sFields[32]);
				
				bShowOpen = bool.Parse(sFields[33]);
				pPreviousDayOpenColor = FindColor(sFields[34]);
				nPreviousDayLineWidth = int.Parse(sFields[35]);
				ePreviousDayLineStyle = FindDashStyleValue(sFields[36]);
				ePreviousDayPlotStyle = FindPlotStyleValue(sFields[37]);
				
				bShowHigh = bool.Parse(sFields[38]);
				pPreviousDayHighColor = FindColor(sFields[39]);
				nPreviousDayHighLineWidth = int.Parse(sFields[40]);
				ePreviousDayHighLineStyle = FindDashStyleValue(sFields[41]);
				ePreviousDayHighPlotStyle = FindPlotStyleValue(sFields[42]);
				
				bShowLow = bool.Parse(sFields[43]);
				pPreviousDayLowColor = FindColor(sFields[44]);
				nPreviousDayLowLineWidth = int.Parse(sFields[45]);
				ePreviousDayLowLineStyle = FindDashStyleValue(sFields[46]);
				ePreviousDayLowPlotStyle = FindPlotStyleValue(sFields[47]);
				
				bShowClose = bool.Parse(sFields[48]);
				pPreviousDayCloseColor = FindColor(sFields[49]);
				nPreviousDayCloseLineWidth = int.Parse(sFields[50]);
				ePreviousDayCloseLineStyle = FindDashStyleValue(sFields[51]);
				ePreviousDayClosePlotStyle = FindPlotStyleValue(sFields[52]); 
				
				bUseOneSecondChart = bool.Parse(sFields[53]);
				
				eTextColor = FindColor(sFields[54]);
				bDisplayRegion = bool.Parse(sFields[55]);
				bPlayReentrySound = bool.Parse(sFields[56]);
				// The last field is the sound path.
				BuySoundFile = sFields[57];	
				sr.Close();
				return true;
			}
			else
			{
				return false;
			}
		}
		
		#region Find Values for Style Properties
		
		/// <summary>
		/// Maps a DashStyleHelper name to its value by exact, case-sensitive match. Any other text
		/// gives Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper DashStyle = DashStyleHelper.Solid;
			
			if (sEnumType == "Solid")
			{
				DashStyle = DashStyleHelper.Solid;
			}
			
			if(sEnumType == "Dash")
			{
				DashStyle = DashStyleHelper.Dash;
			}
			
			if(sEnumType == "DashDotDot")
			{
				DashStyle = DashStyleHelper.DashDotDot;
			}
			
			if(sEnumType == "Dot")
			{
				DashStyle = DashStyleHelper.Dot;
			}
			
			if(sEnumType == "DashDot")
			{
				DashStyle = DashStyleHelper.DashDot;
			}
			
			return DashStyle;
		}
		
		/// <summary>
		/// Maps a PlotStyle name to its value by exact, case-sensitive match. Any other text gives
		/// Line.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle PlotStyle = PlotStyle.Line;

			if (sEnumType == "Line")
			{
				PlotStyle = PlotStyle.Line;
			}
			
			if (sEnumType == "Bar")
			{
				PlotStyle = PlotStyle.Bar;
			}
			
			if(sEnumType == "Block")
			{
				PlotStyle = PlotStyle.Block;
			}
			
			if(sEnumType == "Cross")
			{
				PlotStyle = PlotStyle.Cross;
			}
			
			if(sEnumType == "Dot")
			{
				PlotStyle = PlotStyle.Dot;
			}
			
			if(sEnumType == "Hash")
			{
				PlotStyle = PlotStyle.Hash;
			}
			
			if(sEnumType == "HLine")
			{
				PlotStyle = PlotStyle.HLine;
			}
			
			if(sEnumType == "Square")
			{
				PlotStyle = PlotStyle.Square;
			}
			
			if(sEnumType == "TriangleDown")
			{
				PlotStyle = PlotStyle.TriangleDown;
			}
			
			if(sEnumType == "TriangleLeft")
			{
				PlotStyle = PlotStyle.TriangleLeft;
			}
			
			if(sEnumType == "TriangleRight")
			{
				PlotStyle = PlotStyle.TriangleRight;
			}
			
			if(sEnumType == "TriangleUp")
			{
				PlotStyle = PlotStyle.TriangleUp;
			}
			
			return PlotStyle;
		}
	
		/// <summary>
		/// Maps the colour text produced by a solid brush back to the matching named brush. Each
		/// check is a separate if, so when two names share the same text the later check wins. Text
		/// that matches none returns Green.
		/// </summary>
		public Brush FindColor(string sColor)
		{
			Brush Color = Brushes.Green;
			/*
			https://docs.microsoft.com/en-us/previous-versions/dotnet/netframework-4.0/aa970069(v=vs.100)
			Name 	RGB value 	Examples
			AliceBlue 	#FFF0F8FF 	 
			AntiqueWhite 	#FFFAEBD7 	 
			Aqua 	#FF00FFFF 	 
			Aquamarine 	#FF7FFFD4 	 
			Azure 	#FFF0FFFF 	 
			Beige 	#FFF5F5DC 	 
			Bisque 	#FFFFE4C4 	 
			Black 	#FF000000 	 
			BlanchedAlmond 	#FFFFEBCD 	 
			Blue 	#FF0000FF 	 
			BlueViolet 	#FF8A2BE2 	 
			Brown 	#FFA52A2A 	 
			BurlyWood 	#FFDEB887 	 
			CadetBlue 	#FF5F9EA0 	 
			Chartreuse 	#FF7FFF00 	 
			Chocolate 	#FFD2691E 	 
			Coral 	#FFFF7F50 	 
			CornflowerBlue 	#FF6495ED 	 
			Cornsilk 	#FFFFF8DC 	 
			Crimson 	#FFDC143C 	 
			Cyan 	#FF00FFFF 	 
			DarkBlue 	#FF00008B 	 
			DarkCyan 	#FF008B8B 	 
			DarkGoldenrod 	#FFB8860B 	 
			DarkGray 	#FFA9A9A9 	 
			DarkGreen 	#FF006400 	 
			DarkKhaki 	#FFBDB76B 	 
			DarkMagenta 	#FF8B008B 	 
			DarkOliveGreen 	#FF556B2F 	 
			DarkOrange 	#FFFF8C00 	 
			DarkOrchid 	#FF9932CC 	 
			DarkRed 	#FF8B0000 	 
			DarkSalmon 	#FFE9967A 	 
			DarkSeaGreen 	#FF8FBC8F 	 
			DarkSlateBlue 	#FF483D8B 	 
			DarkSlateGray 	#FF2F4F4F 	 
			DarkTurquoise 	#FF00CED1 	 
			DarkViolet 	#FF9400D3 	 
			DeepPink 	#FFFF1493 	 
			DeepSkyBlue 	#FF00BFFF 	 
			DimGray 	#FF696969 	 
			DodgerBlue 	#FF1E90FF 	 
			Firebrick 	#FFB22222 	 
			FloralWhite 	#FFFFFAF0 	 
			ForestGreen 	#FF228B22 	 
			Fuchsia 	#FFFF00FF 	 
			Gainsboro 	#FFDCDCDC 	 
			GhostWhite 	#FFF8F8FF 	 
			Gold 	#FFFFD700 	 
			Goldenrod 	#FFDAA520 	 
			Gray 	#FF808080 	 
			Green 	#FF008000 	 
			GreenYellow 	#FFADFF2F 	 
			Honeydew 	#FFF0FFF0 	 
			HotPink 	#FFFF69B4 	 
			IndianRed 	#FFCD5C5C 	 
			Indigo 	#FF4B0082 	 
			Ivory 	#FFFFFFF0 	 
			Khaki 	#FFF0E68C 	 
			Lavender 	#FFE6E6FA 	 
			LavenderBlush 	#FFFFF0F5 	 
			LawnGreen 	#FF7CFC00 	 
			LemonChiffon 	#FFFFFACD 	 
			LightBlue 	#FFADD8E6 	 
			LightCoral 	#FFF08080 	 
			LightCyan 	#FFE0FFFF 	 
			LightGoldenrodYellow 	#FFFAFAD2 	 
			LightGray 	#FFD3D3D3 	 
			LightGreen 	#FF90EE90 	 
			LightPink 	#FFFFB6C1 	 
			LightSalmon 	#FFFFA07A 	 
			LightSeaGreen 	#FF20B2AA 	 
			LightSkyBlue 	#FF87CEFA 	 
			LightSlateGray 	#FF778899 	 
			LightSteelBlue 	#FFB0C4DE 	 
			LightYellow 	#FFFFFFE0 	 
			Lime 	#FF00FF00 	 
			LimeGreen 	#FF32CD32 	 
			Linen 	#FFFAF0E6 	 
			Magenta 	#FFFF00FF 	 
			Maroon 	#FF800000 	 
			MediumAquamarine 	#FF66CDAA 	 
			MediumBlue 	#FF0000CD 	 
			MediumOrchid 	#FFBA55D3 	 
			MediumPurple 	#FF9370DB 	 
			MediumSeaGreen 	#FF3CB371 	 
			MediumSlateBlue 	#FF7B68EE 	 
			MediumSpringGreen 	#FF00FA9A 	 
			MediumTurquoise 	#FF48D1CC 	 
			MediumVioletRed 	#FFC71585 	 
			MidnightBlue 	#FF191970 	 
			MintCream 	#FFF5FFFA 	 
			MistyRose 	#FFFFE4E1 	 
			Moccasin 	#FFFFE4B5 	 
			NavajoWhite 	#FFFFDEAD 	 
			Navy 	#FF000080 	 
			OldLace 	#FFFDF5E6 	 
			Olive 	#FF808000 	 
			OliveDrab 	#FF6B8E23 	 
			Orange 	#FFFFA500 	 
			OrangeRed 	#FFFF4500 	 
			Orchid 	#FFDA70D6 	 
			PaleGoldenrod 	#FFEEE8AA 	 
			PaleGreen 	#FF98FB98 	 
			PaleTurquoise 	#FFAFEEEE 	 
			PaleVioletRed 	#FFDB7093 	 
			PapayaWhip 	#FFFFEFD5 	 
			PeachPuff 	#FFFFDAB9 	 
			Peru 	#FFCD853F 	 
			Pink 	#FFFFC0CB 	 
			Plum 	#FFDDA0DD 	 
			PowderBlue 	#FFB0E0E6 	 
			Purple 	#FF800080 	 
			Red 	#FFFF0000 	 
			RosyBrown 	#FFBC8F8F 	 
			RoyalBlue 	#FF4169E1 	 
			SaddleBrown 	#FF8B4513 	 
			Salmon 	#FFFA8072 	 
			SandyBrown 	#FFF4A460 	 
			SeaGreen 	#FF2E8B57 	 
			SeaShell 	#FFFFF5EE 	 
			Sienna 	#FFA0522D 	 
			Silver 	#FFC0C0C0 	 
			SkyBlue 	#FF87CEEB 	 
			SlateBlue 	#FF6A5ACD 	 
			SlateGray 	#FF708090 	 
			Snow 	#FFFFFAFA 	 
			SpringGreen 	#FF00FF7F 	 
			SteelBlue 	#FF4682B4 	 
			Tan 	#FFD2B48C 	 
			Teal 	#FF008080 	 
			Thistle 	#FFD8BFD8 	 
			Tomato 	#FFFF6347 	 
			Transparent 	#00FFFFFF 	 
			Turquoise 	#FF40E0D0 	 
			Violet 	#FFEE82EE 	 
			Wheat 	#FFF5DEB3 	 
			White 	#FFFFFFFF 	 
			WhiteSmoke 	#FFF5F5F5 	 
			Yellow 	#FFFFFF00 	 
			YellowGreen 	#FF9ACD32 	 
			*/
			if( sColor == "#FFF0F8FF")	 
			{
				Color	= Brushes.AliceBlue;
			}
			if( sColor == "#FFFAEBD7")	 
			{
				Color	= Brushes.AntiqueWhite;
			}
			if( sColor == "#FF00FFFF")	 
			{
				Color	= Brushes.Aqua;
			}
			if( sColor == "#FF7FFFD4")	 
			{
				Color	= Brushes.Aquamarine;
			}
			if( sColor == "#FFF0FFFF")	 
			{
				Color	= Brushes.Azure;
			}
			if( sColor == "#FFF5F5DC")	 
			{
				Color	= Brushes.Beige;
			}
			if( sColor == "#FFFFE4C4")	 
			{
				Color	= Brushes.Bisque;
			}
			if( sColor == "#FF000000")	 
			{
				Color	= Brushes.Black;
			}
			if( sColor == "#FFFFEBCD")	 
			{
				Color	= Brushes.BlanchedAlmond;
			}
			if( sColor == "#FF0000FF")	 
			{
				Color	= Brushes.Blue;
			}
			if( sColor == "#FF8A2BE2")	 
			{
				Color	= Brushes.BlueViolet;
			}
			if( sColor == "#FFA52A2A")	 
			{
				Color	= Brushes.Brown;
			}
			if( sColor == "#FFDEB887")	 
			{
				Color	= Brushes.BurlyWood;
			}
			if( sColor == "#FF5F9EA0")	 
			{
				Color	= Brushes.CadetBlue;
			}
			if( sColor == "#FF7FFF00")	 
			{
				Color	= Brushes.Chartreuse;
			}
			if( sColor == "#FFD2691E")	 
			{
				Color	= Brushes.Chocolate;
			}
			if( sColor == "#FFFF7F50")	 
			{
				Color	= Brushes.Coral;
			}
			if( sColor == "#FF6495ED")	 
			{
				Color	= Brushes.CornflowerBlue;
			}
			if( sColor == "#FFFFF8DC")	 
			{
				Color	= Brushes.Cornsilk;
			}
			if( sColor == "#FFDC143C")	 
			{
				Color	= Brushes.Crimson;
			}
			// Same text as the Aqua check above; the later match wins, so this text yields Cyan.
			if( sColor == "#FF00FFFF")	 
			{
				Color	= Brushes.Cyan;
			}
			if( sColor == "#FF00008B")	 
			{
				Color	= Brushes.DarkBlue;
			}
			if( sColor == "#FF008B8B")	 
			{
				Color	= Brushes.DarkCyan;
			}
			if( sColor == "#FFB8860B")	 
			{
				Color	= Brushes.DarkGoldenrod;
			}
			if( sColor == "#FFA9A9A9")	 
			{
				Color	= Brushes.DarkGray;
			}
			if( sColor == "#FF006400")	 
			{
				Color	= Brushes.DarkGreen;
			}
			if( sColor == "#FFBDB76B")	 
			{
				Color	= Brushes.DarkKhaki;
			}
			if( sColor == "#FF8B008B")	 
			{
				Color	= Brushes.DarkMagenta;
			}
			if( sColor == "#FF556B2F")	 
			{
				Color	= Brushes.DarkOliveGreen;
			}
			if( sColor == "#FFFF8C00")	 
			{
				Color	= Brushes.DarkOrange;
			}
			if( sColor == "#FF9932CC")	 
			{
				Color	= Brushes.DarkOrchid;
			}
			if( sColor == "#FF8B0000")	 
			{
				Color	= Brushes.DarkRed;
			}
			if( sColor == "#FFE9967A")	 
			{
				Color	= Brushes.DarkSalmon;
			}
			if( sColor == "#FF8FBC8F")	 
			{
				Color	= Brushes.DarkSeaGreen;
			}
			if( sColor == "#FF483D8B")	 
			{
				Color	= Brushes.DarkSlateBlue;
			}
			if( sColor == "#FF2F4F4F")	 
			{
				Color	= Brushes.DarkSlateGray;
			}
			if( sColor == "#FF00CED1")	 
			{
				Color	= Brushes.DarkTurquoise;
			}
			if( sColor == "#FF9400D3")	 
			{
				Color	= Brushes.DarkViolet;
			}
			if( sColor == "#FFFF1493")	 
			{
				Color	= Brushes.DeepPink;
			}
			if( sColor == "#FF00BFFF")	 
			{
				Color	= Brushes.DeepSkyBlue;
			}
			if( sColor == "#FF696969")	 
			{
				Color	= Brushes.DimGray;
			}
			if( sColor == "#FF1E90FF")	 
			{
				Color	= Brushes.DodgerBlue;
			}
			if( sColor == "#FFB22222")	 
			{
				Color	= Brushes.Firebrick;
			}
			if( sColor == "#FFFFFAF0")	 
			{
				Color	= Brushes.FloralWhite;
			}
			if( sColor == "#FF228B22")	 
			{
				Color	= Brushes.ForestGreen;
			}
			if( sColor == "#FFFF00FF")	 
			{
				Color	= Brushes.Fuchsia;
			}
			if( sColor == "#FFDCDCDC")	 
			{
				Color	= Brushes.Gainsboro;
			}
			if( sColor == "#FFF8F8FF")	 
			{
				Color	= Brushes.GhostWhite;
			}
			if( sColor == "#FFFFD700")	 
			{
				Color	= Brushes.Gold;
			}
			if( sColor == "#FFDAA520")	 
			{
				Color	= Brushes.Goldenrod;
			}
			if( sColor == "#FF808080")	 
			{
				Color	= Brushes.Gray;
			}
			if( sColor == "#FF008000")	 
			{
				Color	= Brushes.Green;
			}
			if( sColor == "#FFADFF2F")	 
			{
				Color	= Brushes.GreenYellow;
			}
			if( sColor == "#FFF0FFF0")	 
			{
				Color	= Brushes.Honeydew;
			}
			if( sColor == "#FFFF69B4")	 
			{
				Color	= Brushes.HotPink;
			}
			if( sColor == "#FFCD5C5C")	 
			{
				Color	= Brushes.IndianRed;
			}
			if( sColor == "#FF4B0082")	 
			{
				Color	= Brushes.Indigo;
			}
			if( sColor == "#FFFFFFF0")	 
			{
				Color	= Brushes.Ivory;
			}
			if( sColor == "#FFF0E68C")	 
			{
				Color	= Brushes.Khaki;
			}
			if( sColor == "#FFE6E6FA")	 
			{
				Color	= Brushes.Lavender;
			}
			if( sColor == "#FFFFF0F5")	 
			{
				Color	= Brushes.LavenderBlush;
			}
			if( sColor == "#FF7CFC00")	 
			{
				Color	= Brushes.LawnGreen;
			}
			if( sColor == "#FFFFFACD")	 
			{
				Color	= Brushes.LemonChiffon;
			}
			if( sColor == "#FFADD8E6")	 
			{
				Color	= Brushes.LightBlue;
			}
			if( sColor == "#FFF08080")	 
			{
				Color	= Brushes.LightCoral;
			}
			if( sColor == "#FFE0FFFF")	 
			{
				Color	= Brushes.LightCyan;
			}
			if( sColor == "#FFFAFAD2")	 
			{
				Color	= Brushes.LightGoldenrodYellow;
			}
			if( sColor == "#FFD3D3D3")	 
			{
				Color	= Brushes.LightGray;
			}
			if( sColor == "#FF90EE90")	 
			{
				Color	= Brushes.LightGreen;
			}
			if( sColor == "#FFFFB6C1")	 
			{
				Color	= Brushes.LightPink;
			}
			if( sColor == "#FFFFA07A")	 
			{
				Color	= Brushes.LightSalmon;
			}
			if( sColor == "#FF20B2AA")	 
			{
				Color	= Brushes.LightSeaGreen;
			}
			if( sColor == "#FF87CEFA")	 
			{
				Color	= Brushes.LightSkyBlue;
			}
			if( sColor == "#FF778899")	 
			{
				Color	= Brushes.LightSlateGray;
			}
			if( sColor == "#FFB0C4DE")	 
			{
				Color	= Brushes.LightSteelBlue;
			}
			if( sColor == "#FFFFFFE0")	 
			{
				Color	= Brushes.LightYellow;
			}
			if( sColor == "#FF00FF00")	 
			{
				Color	= Brushes.Lime;
			}
			if( sColor == "#FF32CD32")	 
			{
				Color	= Brushes.LimeGreen;
			}
			if( sColor == "#FFFAF0E6")	 
			{
				Color	= Brushes.Linen;
			}
			// Same text as the Fuchsia check above; the later match wins, so this text yields
			// Magenta.
			if( sColor == "#FFFF00FF")	 
			{
				Color	= Brushes.Magenta;
			}
			if( sColor == "#FF800000")	 
			{
				Color	= Brushes.Maroon;
			}
			if( sColor == "#FF66CDAA")	 
			{
				Color	= Brushes.MediumAquamarine;
			}
			if( sColor == "#FF0000CD")	 
			{
				Color	= Brushes.MediumBlue;
			}
			if( sColor == "#FFBA55D3")	 
			{
				Color	= Brushes.MediumOrchid;
			}
			if( sColor == "#FF9370DB")	 
			{
				Color	= Brushes.MediumPurple;
			}
			if( sColor == "#FF3CB371")	 
			{
				Color	= Brushes.MediumSeaGreen;
			}
			if( sColor == "#FF7B68EE")	 
			{
				Color	= Brushes.MediumSlateBlue;
			}
			if( sColor == "#FF00FA9A")	 
			{
				Color	= Brushes.MediumSpringGreen;
			}
			if( sColor == "#FF48D1CC")	 
			{
				Color	= Brushes.MediumTurquoise;
			}
			if( sColor == "#FFC71585")	 
			{
				Color	= Brushes.MediumVioletRed;
			}
			if( sColor == "#FF191970")	 
			{
				Color	= Brushes.MidnightBlue;
			}
			if( sColor == "#FFF5FFFA")	 
			{
				Color	= Brushes.MintCream;
			}
			if( sColor == "#FFFFE4E1")	 
			{
				Color	= Brushes.MistyRose;
			}
			if( sColor == "#FFFFE4B5")	 
			{
				Color	= Brushes.Moccasin;
			}
			if( sColor == "#FFFFDEAD")	 
			{
				Color	= Brushes.NavajoWhite;
			}
			if( sColor == "#FF000080")	 
			{
				Color	= Brushes.Navy;
			}
			if( sColor == "#FFFDF5E6")	 
			{
				Color	= Brushes.OldLace;
			}
			if( sColor == "#FF808000")	 
			{
				Color	= Brushes.Olive;
			}
			if( sColor == "#FF6B8E23")	 
			{
				Color	= Brushes.OliveDrab;
			}
			if( sColor == "#FFFFA500")	 
			{
				Color	= Brushes.Orange;
			}
			if( sColor == "#FFFF4500")	 
			{
				Color	= Brushes.OrangeRed;
			}
			if( sColor == "#FFDA70D6")	 
			{
				Color	= Brushes.Orchid;
			}
			if( sColor == "#FFEEE8AA")	 
			{
				Color	= Brushes.PaleGoldenrod;
			}
			if( sColor == "#FF98FB98")	 
			{
				Color	= Brushes.PaleGreen;
			}
			if( sColor == "#FFAFEEEE")	 
			{
				Color	= Brushes.PaleTurquoise;
			}
			if( sColor == "#FFDB7093")	 
			{
				Color	= Brushes.PaleVioletRed;
			}
			if( sColor == "#FFFFEFD5")	 
			{
				Color	= Brushes.PapayaWhip;
			}
			if( sColor == "#FFFFDAB9")	 
			{
				Color	= Brushes.PeachPuff;
			}
			if( sColor == "#FFCD853F")	 
			{
				Color	= Brushes.Peru;
			}
			if( sColor == "#FFFFC0CB")	 
			{
				Color	= Brushes.Pink;
			}
			if( sColor == "#FFDDA0DD")	 
			{
				Color	= Brushes.Plum;
			}
			if( sColor == "#FFB0E0E6")	 
			{
				Color	= Brushes.PowderBlue;
			}
			if( sColor == "#FF800080")	 
			{
				Color	= Brushes.Purple;
			}
			if( sColor == "#FFFF0000")	 
			{
				Color	= Brushes.Red;
			}
			if( sColor == "#FFBC8F8F")	 
			{
				Color	= Brushes.RosyBrown;
			}
			if( sColor == "#FF4169E1")	 
			{
				Color	= Brushes.RoyalBlue;
			}
			if( sColor == "#FF8B4513")	 
			{
				Color	= Brushes.SaddleBrown;
			}
			if( sColor == "#FFFA8072")	 
			{
				Color	= Brushes.Salmon;
			}
			if( sColor == "#FFF4A460")	 
			{
				Color	= Brushes.SandyBrown;
			}
			if( sColor == "#FF2E8B57")	 
			{
				Color	= Brushes.SeaGreen;
			}
			if( sColor == "#FFFFF5EE")	 
			{
				Color	= Brushes.SeaShell;
			}
			if( sColor == "#FFA0522D")	 
			{
				Color	= Brushes.Sienna;
			}
			if( sColor == "#FFC0C0C0")	 
			{
				Color	= Brushes.Silver;
			}
			if( sColor == "#FF87CEEB")	 
			{
				Color	= Brushes.SkyBlue;
			}
			if( sColor == "#FF6A5ACD")	 
			{
				Color	= Brushes.SlateBlue;
			}
			if( sColor == "#FF708090")	 
			{
				Color	= Brushes.SlateGray;
			}
			if( sColor == "#FFFFFAFA")	 
			{
				Color	= Brushes.Snow;
			}
			if( sColor == "#FF00FF7F")	 
			{
				Color	= Brushes.SpringGreen;
			}
			if( sColor == "#FF4682B4")	 
			{
				Color	= Brushes.SteelBlue;
			}
			if( sColor == "#FFD2B48C")	 
			{
				Color	= Brushes.Tan;
			}
			if( sColor == "#FF008080")	 
			{
				Color	= Brushes.Teal;
			}
			if( sColor == "#FFD8BFD8")	 
			{
				Color	= Brushes.Thistle;
			}
			if( sColor == "#FFFF6347")	 
			{
				Color	= Brushes.Tomato;
			}
			if( sColor == "#00FFFFFF")	 
			{
				Color	= Brushes.Transparent;
			}
			if( sColor == "#FF40E0D0")	 
			{
				Color	= Brushes.Turquoise;
			}
			if( sColor == "#FFEE82EE")	 
			{
				Color	= Brushes.Violet;
			}
			if( sColor == "#FFF5DEB3")	 
			{
				Color	= Brushes.Wheat;
			}
			if( sColor == "#FFFFFFFF")	 
			{
				Color	= Brushes.White;
			}
			if( sColor == "#FFF5F5F5")	 
			{
				Color	= Brushes.WhiteSmoke;
			}
			if( sColor == "#FFFFFF00")	 
			{
				Color	= Brushes.Yellow;
			}
			if( sColor == "#FF9ACD32")	 
			{
				Color	= Brushes.YellowGreen;
			}
			// Returns the last matching brush, or Green when nothing matched.
			return Color;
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
		/// Cache of indicator instances, so repeated calls with the same input reuse one instance.
		/// </summary>
		private OBVIVAN_MarketOpen[] cacheOBVIVAN_MarketOpen;
		/// <summary>
		/// Uses the calling script's default input.
		/// </summary>
		public OBVIVAN_MarketOpen OBVIVAN_MarketOpen()
		{
			return OBVIVAN_MarketOpen(Input);
		}

		public OBVIVAN_MarketOpen OBVIVAN_MarketOpen(ISeries<double> input)
		{
			// Returns an existing instance whose input matches before any new one is created.
			if (cacheOBVIVAN_MarketOpen != null)
				for (int idx = 0; idx < cacheOBVIVAN_MarketOpen.Length; idx++)
					if (cacheOBVIVAN_MarketOpen[idx] != null && cacheOBVIVAN_MarketOpen[idx].EqualsInput(input))
						return cacheOBVIVAN_MarketOpen[idx];
			// No match: CacheIndicator builds a new instance for this input and stores it in the
			// cache array.
			return CacheIndicator<OBVIVAN_MarketOpen>(new OBVIVAN_MarketOpen(), input, ref cacheOBVIVAN_MarketOpen);
		}
	}
}

#endregion
