/*
 * Draws volume-spike markers on a price chart. On each new bar it compares the just-closed bar's
 * volume with either a multiple of the recent average or a fixed limit. On a spike it draws a
 * shaded rectangle or ellipse, a short line and a volume label, plus a horizontal line projected
 * hours ahead at the close. It also keeps one box of a set tick height against the current bar's
 * high or low. The private fields hold the user settings exposed by the properties below and the
 * per-bar state OnBarUpdate carries from a bar's first tick to its later ticks.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
    [CategoryOrder("Template", 1)]
    
	public partial class OBVIVAN_PriceVolume : Indicator
	{
		private int 			nMaxGrapicCount = 200;
		/// <summary>
		/// Running high of the current bar for the box: seeded with High[0] on the first tick and
		/// raised on later ticks when a new high prints.
		/// </summary>
		private double 			 dHigh;
		/// <summary>
		/// Running low, the counterpart of dHigh for rising bars.
		/// </summary>
		private double			 dLow;
		/// <summary>
		/// Direction flags for the current bar, decided only by comparing its open with the
		/// previous bar's open; exactly one is true once a bar has been processed.
		/// </summary>
		private bool			 bUpBar;
		private bool			 bDownBar;
		/// <summary>
		/// Mean of the last nBarsBack volumes including the current bar. It keeps its value between
		/// bars and stays 0 until CurrentBar first exceeds nBarsBack.
		/// </summary>
		private	double			 dAverageVolume;
		/// <summary>
		/// Tag suffix for the projected lines, cycling from 0 to nNumberOfLines so that a new line
		/// replaces the oldest one with the same tag.
		/// </summary>
		private int				 nCount;
		/// <summary>
		/// Set once the average has first been computed and never cleared. Every marker test, the
		/// fixed-limit ones included, waits for it.
		/// </summary>
		private bool			 bVolumeCalculted;
		private bool			 bGraphicReset;
		
        /// <summary>
        /// Bold 10-point font for the volume labels drawn beside spike markers.
        /// </summary>
        private Gui.Tools.SimpleFont	 fPatternFont							= new Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		private bool			 bDisplayLine							= true;
		private int				 nMaxVolume								= 4000;
		private int				 nNumberOfLines							= 10;
		private int				 nHoursAhead							= 168;
		private Brush			 pHighVolumeUpBar						= Brushes.Green;
		private Brush			 pHighVolumeDownBar						= Brushes.Red;
		/// <summary>
		/// No initializer here. Its value comes through VolumeLineStyle, the one
		/// NinjaScriptProperty, which also makes it the parameter of the generated factory methods.
		/// </summary>
		private DashStyleHelper	 eVolumeLineStyle;
		private int				 nLineThickness							= 2;
		
		private bool			 bDisplayCircle							= true;
		private int				 nMaxVolumeEllipse						= 1500;
		private Brush			 pEllipseUpColor						= Brushes.Yellow;
		/// <summary>
		/// Used for markers when the triggering bar's open is at or below its close.
		/// </summary>
		private Brush			 pEllipseDownColor						= Brushes.DarkRed;
		private int				 nEllipseOpacity						= 10;
		
		private bool			 bDisplayBox							= true;
		private int				 nBoxTickSize							= 11;
		private Brush			 pBoxColor								= Brushes.White;
		private int				 nBoxOpacity							= 10;
		
		/// <summary>
		/// Chooses the threshold mode. True compares volume with the average times a factor; false
		/// compares it with MaxVolume and MaxVolumeEllipse.
		/// </summary>
		private bool			 bUseAverageVolume						= true;
		private int				 nBarsBack								= 30;
		private int				 nLineAboveAverage						= 10;
		private int				 nEllipseAboveAverage					= 5;
		
		private bool			 bSaveTemplate;
		private bool			 bLoadTemplate;
		
		/// <summary>
		/// Part of the template file name. The property is hidden from the grid, so it normally
		/// stays at this default.
		/// </summary>
		private string			 sReportName							= "PriceBox";		
        protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_PriceVolume";
				// With OnBarClose, the platform reports every call as the first tick of a bar, so
				// only the IsFirstTickOfBar branch of OnBarUpdate runs unless this setting
				// changes.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				//See Help Guide for additional information.
				IsSuspendedWhileInactive					= true;
				
				string	sAuthor 	= "GarsaLio";
				string	sProdName 	= "LanteNia";
				string	lMobile1	= "register@vendor.example";
				string	lURLPhoto	= @"https://vendor.example";

				// Registers the platform's vendor license check with the values in the locals
				// above.
				VendorLicense( sProdName, sAuthor, lURLPhoto, lMobile1, null );				
				
				// The drawing calls also pass autoscale off, so lines and shapes projected far
				// from price do not stretch the price axis.
				IsAutoScale = false;
			}
			else if (State == State.Configure)
			{
				//Process for Template
				if (bSaveTemplate)
				{
					// Saving runs before loading, so with both options on, the file is rewritten
					// from the current values and then read straight back.
					SaveTemplateParameters();
				}
				if (bLoadTemplate)
				{
					// The result is ignored; a missing file leaves the settings as they were.
					readParameters();
				}
			    //Hide indicator name in Chart
			    Name = "";
			}
		}
		
		/// <summary>
		/// On the first tick of each bar it judges the just-closed bar [1] and draws its markers,
		/// the projected line and the box. On later ticks of the same bar it judges the forming bar
		/// [0] with live volume and moves the box with new extremes. Tags that include CurrentBar
		/// give each bar its own markers, so a redraw under the same tag updates a marker rather
		/// than adding another.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (IsFirstTickOfBar)
			{
				//We don't want to calculate the first 21 bars
				if (CurrentBar < 21)
					return;
				
				bGraphicReset = true;
				// Seed the box extremes from the new bar; the later-tick branch only widens them.
				dHigh = High[0];
				dLow = Low[0];
				//Determine if the current bar is an up bar or a down bar
				if (Open[1] < Open[0])
				{
					bDownBar = false;
					bUpBar = true;
				}
				else
				{
					// This branch also takes equal opens, so an unchanged open counts as a down
					// bar.
					bDownBar = true;
					bUpBar = false;
				}
				
				// Strictly greater keeps every index up to nBarsBack-1 inside the loaded bars.
				// Example: BarsBack 30 with the last 30 volumes summing to 90000 gives an average
				// of 3000. With BarsBack 0 the loop adds nothing and 0/0 gives NaN, so every
				// average-based test below is false.
				if (CurrentBar > nBarsBack)
				{
					bVolumeCalculted = true;
					dAverageVolume = 0;
					for(int zz=0; zz < nBarsBack; zz++)
					{
						dAverageVolume = dAverageVolume + VOL()[zz];
					}
					dAverageVolume = dAverageVolume / nBarsBack;
				}				
				// Average mode: the closed bar's volume must reach the average times
				// EllipseAboveAverage, for example 3000 × 5 = 15000. The average includes the new
				// bar's volume so far.
				if (bDisplayCircle && (VOL()[1] >= (dAverageVolume*nEllipseAboveAverage)) && bUseAverageVolume && bVolumeCalculted)
				{
					// The color follows the new bar [0] falling from its open, not the direction
					// of the closed bar that triggered the marker.
					if (Open[0] > Close[0])
					{
						// Removing any object under this tag before drawing keeps one marker per
						// bar when this code runs again for the same CurrentBar.
						if ( DrawObjects["circR" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circR" + CurrentBar.ToString());
						// Shades the span from one to five bars back, between the closed bar's
						// close and its high.
						Draw.Rectangle(this, "circR" + CurrentBar.ToString(), false , Time[1], Close[1], Time[5], High[1], pEllipseUpColor, pEllipseUpColor, nEllipseOpacity);
						if ( DrawObjects["circ1" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circ1" + CurrentBar.ToString());	
						// Short line at the closed bar's close, running five minutes from that
						// bar's time.
						Draw.Line(this, "circ1" + CurrentBar.ToString(), false, Time[1], Close[1], Time[1].AddMinutes(5), Close[1], pEllipseUpColor, eVolumeLineStyle, nLineThickness);
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						// Prints the closed bar's volume one tick above its close, right-aligned.
						// A barsAgo of -5 places the label five bars to the right of the current
						// bar.
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[1].ToString(), -5, Close[1]+ 1*TickSize, 0, pEllipseUpColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);	
					}
					else
					{
						if ( DrawObjects["circR" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circR" + CurrentBar.ToString());
						// Same as the falling case, but shaded down to the closed bar's low in the
						// down color.
						Draw.Rectangle(this, "circR" + CurrentBar.ToString(), false , Time[1], Close[1], Time[5], Low[1], pEllipseDownColor, pEllipseDownColor, nEllipseOpacity);
						if ( DrawObjects["circ1" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circ1" + CurrentBar.ToString());	
						Draw.Line(this, "circ1" + CurrentBar.ToString(), false, Time[1], Close[1], Time[1].AddMinutes(5), Close[1], pEllipseDownColor, eVolumeLineStyle, nLineThickness);	
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[1].ToString(), -5, Close[1]+ 1*TickSize, 0, pEllipseDownColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
				}
				else if (bDisplayCircle && (VOL()[1] >= nMaxVolumeEllipse) && bVolumeCalculted && bUseAverageVolume == false)
				{
					// Fixed-limit mode is reached only when UseAverageVolume is false and the
					// closed bar's volume is at least MaxVolumeEllipse. It still waits for
					// bVolumeCalculted, so nothing draws before CurrentBar exceeds BarsBack.
					if (Open[0] > Close[0])
					{
						if ( DrawObjects["circe" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circe" + CurrentBar.ToString());					
						// The ellipse spans from the current bar back five bars, bounded by the
						// closed bar's high and low, while its line and label sit at the new bar's
						// close.
						Draw.Ellipse(this, "circe" + CurrentBar.ToString(), false , Time[0], High[1], Time[5], Low[1], pEllipseUpColor, pEllipseUpColor, nEllipseOpacity);
						if ( DrawObjects["circL" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circL" + CurrentBar.ToString());	
						Draw.Line(this, "circL" + CurrentBar.ToString(), false , Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseUpColor, eVolumeLineStyle, nLineThickness);
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[1].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseUpColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
					else
					{
						if ( DrawObjects["circe" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circe" + CurrentBar.ToString());					
						Draw.Ellipse(this, "circe" + CurrentBar.ToString(), false , Time[0], High[1], Time[5], Low[1], pEllipseDownColor, pEllipseDownColor, nEllipseOpacity);
						if ( DrawObjects["circL" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circL" + CurrentBar.ToString());	
						Draw.Line(this, "circL" + CurrentBar.ToString(), false , Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseDownColor, eVolumeLineStyle, nLineThickness);	
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[1].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseDownColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
				}
				

				// Wraps the tag counter. With NumberOfLines 10 the tags run box0 to box10, so at
				// most 11 lines exist and the twelfth spike redraws box0 at its new place.
				if (nCount > nNumberOfLines)
				{
					nCount = 0;
				}
				// The projected line has its own factor, for example average 3000 ×
				// LineAboveAverage 10 = 30000.
				if ((VOL()[1] >= (dAverageVolume*nLineAboveAverage)) && bDisplayLine && bUseAverageVolume && bVolumeCalculted)
				{
					if (Open[0] > Close[0])
					{
						// Horizontal line at the new bar's close, reaching HoursAhead hours past
						// its time, in the down color when the bar is falling.
						Draw.Line(this, "box" + nCount.ToString(), false , Time[0], Close[0], Time[0].AddHours(nHoursAhead), Close[0], pHighVolumeDownBar, eVolumeLineStyle, nLineThickness);
					}
					else
					{
						Draw.Line(this, "box" + nCount.ToString(), false , Time[0], Close[0], Time[0].AddHours(nHoursAhead), Close[0], pHighVolumeUpBar, eVolumeLineStyle, nLineThickness);
					}
					// Only a drawn line advances the counter, so quiet bars use up no tags.
					nCount++;
				}			
				else if ((VOL()[1] >= nMaxVolume) && bDisplayLine && bVolumeCalculted && bUseAverageVolume == false)
				{
					// Fixed-limit mode for the line: the closed bar's volume must be at or above
					// MaxVolume.
					if (Open[0] > Close[0])
					{
						Draw.Line(this, "box" + nCount.ToString(), false , Time[0], Close[0], Time[0].AddHours(nHoursAhead), Close[0], pHighVolumeDownBar, eVolumeLineStyle, nLineThickness);
					}
					else
					{
						Draw.Line(this, "box" + nCount.ToString(), false , Time[0], Close[0], Time[0].AddHours(nHoursAhead), Close[0], pHighVolumeUpBar, eVolumeLineStyle, nLineThickness);
					}
					nCount++;
				}
				
				//This will clear all the rectangles above/below the price bars each time
				if (bDisplayBox)
				{
					// The single tag Box means only one box exists, and each new bar moves it. A
					// falling bar gets it hanging BoxTickSize ticks down from its high; for
					// example, 11 ticks × 0.25 puts its lower edge 2.75 below the high.
					if (bDownBar)
					{
						// Two minutes either side of the bar's time sets the box width.
						Draw.Rectangle(this, "Box", false, Time[0].AddMinutes(-2), dHigh, Time[0].AddMinutes(2), dHigh - (nBoxTickSize*TickSize), pBoxColor, pBoxColor, nBoxOpacity);
					}
					if (bUpBar)
					{
						// A rising bar gets the box standing up from its low by the same height.
						Draw.Rectangle(this, "Box", false, Time[0].AddMinutes(-2), dLow, Time[0].AddMinutes(2), dLow + (nBoxTickSize*TickSize), pBoxColor, pBoxColor, nBoxOpacity);
					}
				}
			}
			//This section will redraw the same high/low rec always on the last bar
			else
			{
				// Later ticks of the forming bar run the same tests against live volume VOL()[0]
				// and the average taken on the bar's first tick. They draw under this bar's tags,
				// so each tick replaces the previous markers.
				if (bDisplayCircle && (VOL()[0] >= (dAverageVolume*nEllipseAboveAverage)) && bUseAverageVolume && bVolumeCalculted)
				{
					if (Open[0] > Close[0])
					{
						if ( DrawObjects["circR" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circR" + CurrentBar.ToString());
						// Shades from the forming bar back five bars across its full current
						// range.
						Draw.Rectangle(this, "circR" + CurrentBar.ToString(), false , Time[0], High[0], Time[5], Low[0], pEllipseUpColor, pEllipseUpColor, nEllipseOpacity);
						if ( DrawObjects["circ1" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circ1" + CurrentBar.ToString());	
						Draw.Line(this, "circ1" + CurrentBar.ToString(), false, Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseUpColor, eVolumeLineStyle, nLineThickness);
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[0].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseUpColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);	
					}
					else
					{
						if ( DrawObjects["circR" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circR" + CurrentBar.ToString());
						Draw.Rectangle(this, "circR" + CurrentBar.ToString(), false , Time[0], High[0], Time[5], Low[0], pEllipseDownColor, pEllipseDownColor, nEllipseOpacity);
						if ( DrawObjects["circ1" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circ1" + CurrentBar.ToString());	
						Draw.Line(this, "circ1" + CurrentBar.ToString(), false, Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseDownColor, eVolumeLineStyle, nLineThickness);	
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[0].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseDownColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
				}
				else if (bDisplayCircle && (VOL()[0] >= nMaxVolumeEllipse) && bVolumeCalculted && bUseAverageVolume == false)
				{
					if (Open[0] > Close[0])
					{
						if ( DrawObjects["circe" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circe" + CurrentBar.ToString());					
						// Fixed-limit ellipse for the forming bar, spanning its current high and
						// low.
						Draw.Ellipse(this, "circe" + CurrentBar.ToString(), false , Time[0], High[0], Time[5], Low[0], pEllipseUpColor, pEllipseUpColor, nEllipseOpacity);
						if ( DrawObjects["circL" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circL" + CurrentBar.ToString());	
						Draw.Line(this, "circL" + CurrentBar.ToString(), false , Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseUpColor, eVolumeLineStyle, nLineThickness);
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[0].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseUpColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
					else
					{
						if ( DrawObjects["circe" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circe" + CurrentBar.ToString());					
						Draw.Ellipse(this, "circe" + CurrentBar.ToString(), false , Time[0], High[0], Time[5], Low[0], pEllipseDownColor, pEllipseDownColor, nEllipseOpacity);
						if ( DrawObjects["circL" + CurrentBar.ToString()] != null)
							RemoveDrawObject("circL" + CurrentBar.ToString());	
						Draw.Line(this, "circL" + CurrentBar.ToString(), false , Time[0], Close[0], Time[0].AddMinutes(5), Close[0], pEllipseDownColor, eVolumeLineStyle, nLineThickness);	
						if ( DrawObjects["HVlow" + CurrentBar.ToString()] != null)
							RemoveDrawObject("HVlow" + CurrentBar.ToString());	
						Draw.Text(this, "HVlow" + CurrentBar.ToString(), false, VOL()[0].ToString(), -5, Close[0] + 1*TickSize, 0, pEllipseDownColor, fPatternFont, TextAlignment.Right, Brushes.Transparent, Brushes.Transparent, 0);
					}
				}
				//this will clear all the rectangles above/below the price bars each time
				if (bDisplayBox)
				{
					if (bDownBar)
					{
						// Widens the running high so the box follows the bar as it makes new
						// highs.
						if (dHigh < High[0])
							dHigh = High[0];
						Draw.Rectangle(this, "Box", false, Time[0].AddMinutes(-2), dHigh, Time[0].AddMinutes(2), dHigh - (nBoxTickSize*TickSize), pBoxColor, pBoxColor, nBoxOpacity);
					}
					if (bUpBar)
					{
						// Lowers the running low so the box follows a rising bar down to new lows.
						if (dLow > Low[0])
							dLow = Low[0];
						Draw.Rectangle(this, "Box", false, Time[0].AddMinutes(-2), dLow, Time[0].AddMinutes(2), dLow + (nBoxTickSize*TickSize), pBoxColor, pBoxColor, nBoxOpacity);
					}
				}
				
			}
		}
		
        #region Properties Line
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Line Properties", Order = 0)]
		public bool DisplayLine
		{ get{ return bDisplayLine; } set{ bDisplayLine = value; } }
		
		/// <summary>
		/// The setter stores negative input as 0. Every int property below clamps the same way,
		/// with no upper bound.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "High Volume Limit", GroupName = "Line Properties", Order = 1)]
		public int MaxVolume
		{ get{ return nMaxVolume; } set{ nMaxVolume = Math.Max(0, value); }  }
		
		/// <summary>
		/// Lines wrap after this count. A value of 0 makes every line reuse the single tag box0.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Number of Lines", GroupName = "Line Properties", Order = 2)]
		public int NumberOfLines
		{ get{ return nNumberOfLines; } set{ nNumberOfLines = Math.Max(0, value); }  }
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Hours Ahead", GroupName = "Line Properties", Order = 3)]
		public int HoursAhead
		{ get{ return nHoursAhead; } set{ nHoursAhead = Math.Max(0, value); }  }
		
		/// <summary>
		/// The Brush itself is skipped by XML serialization. It is saved instead through the hidden
		/// string companion below, which converts with Serialize.BrushToString and StringToBrush.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "UP Line Properties Color", GroupName = "Line Properties", Order = 4)]
		public Brush HighVolumeUpBar
		{
			get { return pHighVolumeUpBar; }
			set { pHighVolumeUpBar = value; }
		}		
		
		/// <summary>
		/// Hidden from the property grid; it exists so saved workspaces and templates hold the
		/// brush as text.
		/// </summary>
		[Browsable(false)]
		public string pHighVolumeUpBarSerialize
		{
			get { return Serialize.BrushToString(pHighVolumeUpBar); }
			set { pHighVolumeUpBar = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Down Line Properties Color", GroupName = "Line Properties", Order = 5)]
		public Brush HighVolumeDownBar
		{
			get { return pHighVolumeDownBar; }
			set { pHighVolumeDownBar = value; }
		}		
		
		[Browsable(false)]
		public string pHighVolumeDownBarSerialize
		{
			get { return Serialize.BrushToString(pHighVolumeDownBar); }
			set { pHighVolumeDownBar = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// The one NinjaScriptProperty, so it is the only setting in the generated factory
		/// signature and in the cache match.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Properties Style", GroupName = "Line Properties", Order = 6)]
		public DashStyleHelper VolumeLineStyle
		{
			get { return eVolumeLineStyle; }
			set	{ eVolumeLineStyle = value; }
		}
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Thickness", GroupName = "Line Properties", Order = 7)]
		public int LineThickness
		{ get{ return nLineThickness; } set{ nLineThickness = Math.Max(0, value); }  }
        #endregion
		
        #region Properties Circle
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Circle", GroupName = "Circle Properties", Order = 0)]
		public bool DisplayCircle
		{ get{ return bDisplayCircle; } set{ bDisplayCircle = value; } }
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "High Volume Limit", GroupName = "Circle Properties", Order = 1)]
		public int MaxVolumeEllipse
		{ get{ return nMaxVolumeEllipse; } set{ nMaxVolumeEllipse = Math.Max(0, value); }  }
		
		/// <summary>
		/// Applied when the bar's open is above its close, the case the label calls a down close.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Circle Down Close Color", GroupName = "Circle Properties", Order = 2)]
		public Brush EllipseUpColor
		{
			get { return pEllipseUpColor; }
			set { pEllipseUpColor = value; }
		}		
		
		[Browsable(false)]
		public string pEllipseUpColorSerialize
		{
			get { return Serialize.BrushToString(pEllipseUpColor); }
			set { pEllipseUpColor = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Applied when the open is at or below the close.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Circle Up Close Color", GroupName = "Circle Properties", Order = 2)]
		public Brush EllipseDownColor
		{
			get { return pEllipseDownColor; }
			set { pEllipseDownColor = value; }
		}		
		
		[Browsable(false)]
		public string pEllipseDownColorSerialize
		{
			get { return Serialize.BrushToString(pEllipseDownColor); }
			set { pEllipseDownColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Opacity (0-100)", GroupName = "Circle Properties", Order = 3)]
		public int EllipseOpacity
		{ get{ return nEllipseOpacity; } set{ nEllipseOpacity = Math.Max(0, value); }  }
        #endregion
		
        #region Properties Box
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Box", GroupName = "Box Properties", Order = 0)]
		public bool DisplayBox
		{ get{ return bDisplayBox; } set{ bDisplayBox = value; } }
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Tick Size", GroupName = "Box Properties", Order = 2)]
		public int BoxTickSize
		{ get{ return nBoxTickSize; } set{ nBoxTickSize = Math.Max(0, value); }  }
		
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Box Properties Color", GroupName = "Box Properties", Order = 1)]
		public Brush BoxColor
		{
			get { return pBoxColor; }
			set { pBoxColor = value; }
		}		
		
		[Browsable(false)]
		public string pBoxColorSerialize
		{
			get { return Serialize.BrushToString(pBoxColor); }
			set { pBoxColor = Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Opacity (0-100)", GroupName = "Box Properties", Order = 3)]
		public int BoxOpacity
		{ get{ return nBoxOpacity; } set{ nBoxOpacity = Math.Max(0, value); }  }
        #endregion	

        #region Properties Volume
		/// <summary>
		/// Switches both the circle tests and the line tests between average-based and fixed
		/// limits.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Use Volume Algo", GroupName = "Volume", Order = 0)]
		public bool UseAverageVolume
		{ get{ return bUseAverageVolume; } set{ bUseAverageVolume = value; } }
		
		/// <summary>
		/// A value of 0 makes the average NaN, which turns off every average-based marker.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Bars Back", GroupName = "Volume", Order = 1)]
		public int BarsBack
		{ get{ return nBarsBack; } set{ nBarsBack = Math.Max(0, value); }  }
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Volume Line Times Above Average", GroupName = "Volume", Order = 2)]
		public int LineAboveAverage
		{ get{ return nLineAboveAverage; } set{ nLineAboveAverage = Math.Max(0, value); }  }
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Volume Circle Times Above Average", GroupName = "Volume", Order = 3)]
		public int EllipseAboveAverage
		{ get{ return nEllipseAboveAverage; } set{ nEllipseAboveAverage = Math.Max(0, value); }  }
        #endregion	

		#region Properties Template
		/// <summary>
		/// Read during Configure; while true, each Configure pass rewrites the template file.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
		public bool SaveTemplate
		{ get{ return bSaveTemplate; } set{ bSaveTemplate = value; } }

		/// <summary>
		/// While true, each Configure pass overwrites the sixteen template settings from the file,
		/// if it exists.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{ get{ return bLoadTemplate; } set{ bLoadTemplate = value; } }
		
		/// <summary>
		/// Names the template file, so instances sharing this value share one file.
		/// </summary>
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
		[Browsable(false)]
		public string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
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
		/// Instances created through the factory below, reused when the line style and input match.
		/// </summary>
		private OBVIVAN_PriceVolume[] cacheOBVIVAN_PriceVolume;
		/// <summary>
		/// Overload that uses the caller's own Input series.
		/// </summary>
		public OBVIVAN_PriceVolume OBVIVAN_PriceVolume(NinjaTrader.Gui.DashStyleHelper volumeLineStyle)
		{
			return OBVIVAN_PriceVolume(Input, volumeLineStyle);
		}

		public OBVIVAN_PriceVolume OBVIVAN_PriceVolume(ISeries<double> input, NinjaTrader.Gui.DashStyleHelper volumeLineStyle)
		{
			// Linear search for an existing instance with the same line style and input series;
			// other settings are not compared.
			if (cacheOBVIVAN_PriceVolume != null)
				for (int idx = 0; idx < cacheOBVIVAN_PriceVolume.Length; idx++)
					if (cacheOBVIVAN_PriceVolume[idx] != null && cacheOBVIVAN_PriceVolume[idx].VolumeLineStyle == volumeLineStyle && cacheOBVIVAN_PriceVolume[idx].EqualsInput(input))
						return cacheOBVIVAN_PriceVolume[idx];
			// Otherwise it builds a new instance with that style and passes it to CacheIndicator,
			// which sets it up on the input and stores it in the cache array.
			return CacheIndicator<OBVIVAN_PriceVolume>(new OBVIVAN_PriceVolume(){ VolumeLineStyle = volumeLineStyle }, input, ref cacheOBVIVAN_PriceVolume);
		}
	}
}

#endregion
