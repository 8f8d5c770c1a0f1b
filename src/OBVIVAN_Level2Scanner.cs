/*
 * Draws the current order book on a price chart as horizontal lines, one per bid or ask level
 * whose volume reaches the limit size. OnMarketDepth keeps two private copies of the book, askRows
 * and bidRows. Each side is seeded from the instrument's depth snapshot on its first Update event
 * and then edited by position on every add, remove and update. Once the indicator goes real-time,
 * a one-second timer raises a custom event whose handler skips ten ticks and then redraws lines
 * and volume labels from those copies. Settings can also be written to or read from a one-line CSV
 * file at that same moment.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using SharpDX;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Gives the Template group order -1, so it sorts ahead of the property groups with higher
    /// order values.
    /// </summary>
    [CategoryOrder("Template", -1)]
    public class OBVIVAN_Level2Scanner : Indicator
    {
		/// <summary>
		/// Timer here resolves to the Windows Forms timer through the System.Windows.Forms import.
		/// Its Tick is wired and started only on entering Realtime, and the timer is disposed on
		/// Terminated.
		/// </summary>
		private Timer myTimer = new Timer();
		/// <summary>
		/// Ask side of the copied book, kept in depth-position order so that e.Position from
		/// OnMarketDepth addresses a row directly.
		/// </summary>
		private List<LadderRow> askRows = new List<LadderRow>();
		/// <summary>
		/// True until the first ask depth event arrives; that event may seed askRows from the
		/// instrument snapshot. The bid fields below work the same way.
		/// </summary>
		private bool firstAskEvent = true;
		private List<LadderRow> bidRows = new List<LadderRow>();
		private bool firstBidEvent = true;
		/// <summary>
		/// Minimum volume a level needs to be drawn. The comparison is &gt;=, so with 50 a level of
		/// 50 is drawn and a level of 49 is not.
		/// </summary>
		private int nLimitSize = 50;
		/// <summary>
		/// Counts timer ticks swallowed before drawing starts. It is never reset, so the ten-tick
		/// delay happens once per run.
		/// </summary>
		private int nWaitToLoad;
        private Brush pAskColor = Brushes.Red;
		private Brush pBidColor = Brushes.Green;
		private Gui.DashStyleHelper eLevel2LineStyle = Gui.DashStyleHelper.Solid;
		private int nLineWidth = 1;
		private bool bSaveTemplate = false;
		private bool bLoadTemplate = false;
		/// <summary>
		/// Prefix of the template file name; with this default the file is named "OBVIVAN_Level2
		/// Parameters OBVIVAN_Level2.csv".
		/// </summary>
		private string sReportName = "OBVIVAN_Level2 Parameters";

		protected override void OnStateChange()
		{
			// Only defaults are set here; VendorLicense registers vendor licensing details with
			// the platform.
			if (State == State.SetDefaults)
			{
				Description									= @"Using custom events to output the current Level II data book.";
				Name										= "OBVIVAN_Level2Scanner";
				// OnEachTick runs OnBarUpdate on every tick, although drawing is driven by the
				// timer rather than by bars.
				Calculate										= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox								= true;
				DrawOnPricePanel								= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines							= true;
				PaintPriceMarkers								= true;
				IsDataSeriesRequired							= true;
				ScaleJustification							= Gui.Chart.ScaleJustification.Right;
		
				string myProduct 				= "GarsaLio";
				string myVendorName      		= "ABC123Trader";
		
				string myVendorEmail			= "support@vendor.example";
				string myVendorWebsite			= "https://vendor.example";
		
				VendorLicense(myVendorName,myProduct,myVendorWebsite,myVendorEmail,null);
            }

			else if (State == State.Realtime)
			{
				// Save runs before load, so with both flags set the current settings are written
				// and then read straight back. Only the text round trip changes them; a brush
				// whose text FindColor does not know comes back as Green.
				if (bSaveTemplate) SaveTemplateParameters();
				if (bLoadTemplate) readParameters();
				
				this.Name="";

				try
				{
					// Each tick is passed through TriggerCustomEvent rather than drawing directly
					// from the timer callback.
					myTimer.Tick += new EventHandler(TimerEventProcessor);
					// Interval is in milliseconds, giving one redraw attempt per second.
					myTimer.Interval = 1000;
					myTimer.Start();
				}
				catch
				{
					// A failure while wiring or starting the timer is swallowed, which leaves the
					// indicator running with no drawing.
					return;
				}
			}
			else if (State == State.Terminated)
			{
				// Terminated can be reached without passing through Realtime, in which case the
				// timer being disposed was never started.
				myTimer.Dispose();
			}
		}

		//OnMarketData fires for every data point that is managed by MarketDepth. This includes updates to the bid, ask, and trade depth.
		protected override void OnMarketDepth(MarketDepthEventArgs e)
		{
			// Stays null for depth events other than Ask or Bid, and the early return below drops
			// those events.
			List<LadderRow> rows = null;

			if (e.MarketDataType == MarketDataType.Ask)
			{
				// rows aliases the same list, so the edits below change askRows itself.
				rows = askRows;

				//The initial data in the collection never fires OnMarketData when the indicator is loaded.  So we need to copy the initial data, into our
				//collection before processing new OnMarketData events.
				if (firstAskEvent)
				{
					// The snapshot is copied only when the first event for this side is an Update.
					// If that event is an Add or Remove, the flag is still cleared, and the copy
					// is built from events alone. Locking the platform's Asks collection keeps it
					// from changing while it is read.
					if (e.Operation == Cbi.Operation.Update)
						lock (e.Instrument.MarketDepth.Asks)
							for (int i = 0; i < e.Instrument.MarketDepth.Asks.Count; i++)
								askRows.Add(new LadderRow(e.Instrument.MarketDepth.Asks[i].Price, e.Instrument.MarketDepth.Asks[i].Volume, e.Instrument.MarketDepth.Asks[i].MarketMaker));

					firstAskEvent = false;
				}
			}
			else if (e.MarketDataType == MarketDataType.Bid)
			{
				rows = bidRows;

				//The initial data in the collection never fires OnMarketData when the indicator is loaded.  So we need to copy the initial data, into our
				//collection before processing new OnMarketData events.
				if (firstBidEvent)
				{
					// Same seeding as on the ask side, against the Bids collection.
					if (e.Operation == Cbi.Operation.Update)
						lock (e.Instrument.MarketDepth.Bids)
							for (int i = 0; i < e.Instrument.MarketDepth.Bids.Count; i++)
								bidRows.Add(new LadderRow(e.Instrument.MarketDepth.Bids[i].Price, e.Instrument.MarketDepth.Bids[i].Volume, e.Instrument.MarketDepth.Bids[i].MarketMaker));

					firstBidEvent = false;
				}
			}

			// We only care about the ask or bid events.  
			if (rows == null) return;

			// This handles the actual change to a price point in our copied market depth collection.
			if (e.Operation == Cbi.Operation.Add)
			{
				// A position past the end appends instead of inserting. For example, with 3 rows
				// an Add at position 5 lands at index 3.
				if (e.Position >= rows.Count)
					rows.Add(new LadderRow(e.Price, e.Volume, e.MarketMaker));
				else
					rows.Insert(e.Position, new LadderRow(e.Price, e.Volume, e.MarketMaker));
			}
			else if (e.Operation == Cbi.Operation.Remove)
			{
				// A remove for a position not held is ignored instead of throwing.
				if (e.Position < rows.Count) rows.RemoveAt(e.Position);
			}
			else if (e.Operation == Cbi.Operation.Update)
			{
				// An update for a position not yet held is dropped. The existing row object is
				// changed in place, so no new entry is created.
				if (e.Position < rows.Count)
				{
					rows[e.Position].MarketMaker = e.MarketMaker;
					rows[e.Position].Price = e.Price;
					rows[e.Position].Volume = e.Volume;
				}
			}
		}

		/// <summary>
		/// Filters to the primary series, real-time data and at least the second bar, then does
		/// nothing further. All drawing comes from MyCustomHandler.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (BarsInProgress != 0) return;

			if (State == State.Historical) return;

			if (CurrentBar < 1) return;
		}
		
		/// <summary>
		/// Mutable record of one depth level. Its fields are public so OnMarketDepth can overwrite
		/// a row in place on Update.
		/// </summary>
		private class LadderRow
		{
			public LadderRow(double myPrice, long myVolume, string myMarketMaker)
			{
				MarketMaker = myMarketMaker;
				Price = myPrice;
				Volume = myVolume;
			}

			public string MarketMaker;
			public double Price;
			public long Volume;
		}
		
		/// <summary>
		/// TriggerCustomEvent queues MyCustomHandler on the indicator's own event processing for
		/// bars series 0, where Draw calls are valid. The interval is passed as state, and the
		/// handler ignores it. Any exception from queuing is swallowed.
		/// </summary>
		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{
		   try
			{
				TriggerCustomEvent(new Action<object>(MyCustomHandler), 0, myTimer.Interval);
			}
			catch
			{
				return;
			}
		}
		
		/// <summary>
		/// Skips the first ten calls, which is about ten seconds at the one-second interval, so the
		/// depth copies can fill first. After that, each call scans at most the first 100 rows of
		/// each side. It draws a line and a volume label for every row whose volume is at least
		/// nLimitSize.
		/// </summary>
		private void MyCustomHandler(object state)
		{
			if (nWaitToLoad < 10)
			{
				nWaitToLoad++;
				return;
			}
			// These counters count only rows that pass the limit, and they supply the numbers in
			// the drawing tags.
			int nCountBid=0;
			int nCountAsk=0;

			for (int i = 0; i < 100 && i < askRows.Count; i++)
            {
				// Plot the Ask's
	            RemoveDrawObject("Ask" + nCountAsk.ToString());
				// Removes the tag number that the next qualifying row would take. If no later row
				// qualifies, the clearing loop after this one also covers that number.
				RemoveDrawObject("AskVolume" + nCountAsk.ToString());
                // Matching rows are numbered in order of appearance, not by depth position. For
                // example, if rows 0 and 3 reach the limit, they become Ask0 and Ask1. Higher numbers
                // left from an earlier, larger pass are removed after the loop.
                if (nLimitSize <= askRows[i].Volume)
                {
                    Draw.HorizontalLine(this, "Ask" + nCountAsk, askRows[i].Price, pAskColor, eLevel2LineStyle, nLineWidth, true);
                    // The label is drawn 5 bars back and one tick above the level. For example, a
                    // 4500.00 ask with a 0.25 tick size is labelled at 4500.25.
                    Draw.Text(this, "AskVolume" + nCountAsk, askRows[i].Volume.ToString(), 5,  askRows[i].Price + 1 * TickSize, pAskColor);
                    nCountAsk++;
                }
            }
			// Clears every numbered tag above the ones drawn this pass, up to 99, so levels that
			// fell below the limit or left the book disappear. For example, 7 drawn last pass and
			// 4 now removes Ask4 through Ask99.
			for (int i = nCountAsk; i < 100; i++) { RemoveDrawObject("Ask" + i); RemoveDrawObject("AskVolume" + i); }
			
            // The bid side repeats the same steps with Bid tags and pBidColor, and its labels also
            // sit one tick above the price.
            for (int i = 0; i < 100 && i < bidRows.Count; i++)
            {
				// Plot the Bid's
				RemoveDrawObject("Bid" + nCountBid.ToString());
                RemoveDrawObject("BidVolume" + nCountBid.ToString());
                if (nLimitSize <= bidRows[i].Volume)
                {
					Draw.HorizontalLine(this, "Bid" + nCountBid, bidRows[i].Price, pBidColor, eLevel2LineStyle, nLineWidth, true);
                    Draw.Text( this, "BidVolume" + nCountBid, bidRows[i].Volume.ToString(), 5, bidRows[i].Price + 1 * TickSize, pBidColor);
                    nCountBid++;
                }
            }
			// Same clearing as for the ask tags, applied to the bid tags.
			for (int i = nCountBid; i < 100; i++) { RemoveDrawObject("Bid" + i); RemoveDrawObject("BidVolume" + i); }
        }

		/// <summary>
		/// Writes the five settings as one comma-separated line and replaces any earlier file of
		/// the same name. Each brush is written with its ToString text; for a solid colour brush
		/// this is the #AARRGGBB form that FindColor compares against when the file is read back.
		/// </summary>
		public void SaveTemplateParameters()
        {
            string sFolder;
            sFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
            
            // Creates the folder on the first save, because opening a StreamWriter in a missing
            // directory fails.
            if (!Directory.Exists(sFolder)) Directory.CreateDirectory(sFolder);

			string parameterLine = "";
            string filePath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Level2.csv");
            StreamWriter outputFile = new StreamWriter(filePath);

			// The field order here is the order readParameters parses: limit, ask brush, bid
			// brush, width, dash style. The enum is written as its name, for example Dash.
			parameterLine = nLimitSize + "," + pAskColor + "," + pBidColor + "," + nLineWidth + "," + eLevel2LineStyle;

			outputFile.WriteLine(parameterLine);
            outputFile.Close();
        }
		
		/// <summary>
		/// Reads only the first line of the template file and applies the five fields in the saved
		/// order. It returns false and changes nothing when the file is absent. Non-numeric text in
		/// the limit or width makes int.Parse throw, and fewer than five fields throw on indexing.
		/// Any fields assigned before such a throw keep their new values.
		/// </summary>
		public bool readParameters()
        {
            char[] delimiterChars = { ',' };
			string[] words;

            string filePath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Level2.csv");

            if (File.Exists(filePath))
            {
                string f = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_Level2.csv");
                StreamReader inputFile = new StreamReader(f);
                string temp = inputFile.ReadLine();

                // Empty fields are dropped by the split, so text such as "50,,x" shifts every
                // later field one place left.
                words = temp.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

				nLimitSize = int.Parse(words[0]);
			    pAskColor = FindColor(words[1]);
				pBidColor = FindColor(words[2]);
				// Assigns the field directly, which bypasses the minimum of 1 that the LineWidth
				// setter enforces.
				nLineWidth = int.Parse(words[3]);
				eLevel2LineStyle = FindDashStyleValue(words[4]);


				inputFile.Close();
				return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps a dash-style name to its enum value by exact, case-sensitive comparison; any
        /// unmatched text gives Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {
            DashStyleHelper nResult = DashStyleHelper.Solid;
            if (sEnumType=="Solid") nResult=DashStyleHelper.Solid;
			if (sEnumType=="Dash") nResult=DashStyleHelper.Dash;
			if (sEnumType=="DashDotDot") nResult=DashStyleHelper.DashDotDot;
			if (sEnumType=="Dot") nResult=DashStyleHelper.Dot;
			if (sEnumType=="DashDot") nResult=DashStyleHelper.DashDot;
			return nResult;
        }
		
		/// <summary>
		/// Same exact name-to-enum matching for plot styles, with Line as the fallback.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle nResult = PlotStyle.Line;
			if (sEnumType=="Line") nResult=PlotStyle.Line;
			if (sEnumType=="Bar") nResult=PlotStyle.Bar;
			if (sEnumType=="Block") nResult=PlotStyle.Block;
			if (sEnumType=="Cross") nResult=PlotStyle.Cross;
			if (sEnumType=="Dot") nResult=PlotStyle.Dot;
			if (sEnumType=="Hash") nResult=PlotStyle.Hash;
			if (sEnumType=="HLine") nResult=PlotStyle.HLine;
			if (sEnumType=="Square") nResult=PlotStyle.Square;
			if (sEnumType=="TriangleDown") nResult=PlotStyle.TriangleDown;
			if (sEnumType=="TriangleLeft") nResult=PlotStyle.TriangleLeft;
			if (sEnumType=="TriangleRight") nResult=PlotStyle.TriangleRight;
			if (sEnumType=="TriangleUp") nResult=PlotStyle.TriangleUp;
			
            return nResult;
		}

        /// <summary>
        /// Turns a brush's text form back into a predefined brush by comparing it,
        /// case-sensitively, with a fixed list of #AARRGGBB strings. Every comparison runs, so when
        /// two entries share a string the later assignment wins. Text with no match, such as a
        /// custom colour or lower-case hex, returns Green.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush sReturn = Brushes.Green;
						if (sColor=="#FFF0F8FF") sReturn = Brushes.AliceBlue;
						if (sColor=="#FFFAEBD7") sReturn = Brushes.AntiqueWhite;
						if (sColor=="#FF00FFFF") sReturn = Brushes.Aqua;
						if (sColor=="#FF7FFFD4") sReturn = Brushes.Aquamarine;
						if (sColor=="#FFF0FFFF") sReturn = Brushes.Azure;
						if (sColor=="#FFF5F5DC") sReturn = Brushes.Beige;
						if (sColor=="#FFFFE4C4") sReturn = Brushes.Bisque;
						if (sColor=="#FF000000") sReturn = Brushes.Black;
						if (sColor=="#FFFFEBCD") sReturn = Brushes.BlanchedAlmond;
						if (sColor=="#FF0000FF") sReturn = Brushes.Blue;
						if (sColor=="#FF8A2BE2") sReturn = Brushes.BlueViolet;
						if (sColor=="#FFA52A2A") sReturn = Brushes.Brown;
						if (sColor=="#FFDEB887") sReturn = Brushes.BurlyWood;
						if (sColor=="#FF5F9EA0") sReturn = Brushes.CadetBlue;
						if (sColor=="#FF7FFF00") sReturn = Brushes.Chartreuse;
						if (sColor=="#FFD2691E") sReturn = Brushes.Chocolate;
						if (sColor=="#FFFF7F50") sReturn = Brushes.Coral;
						if (sColor=="#FF6495ED") sReturn = Brushes.CornflowerBlue;
						if (sColor=="#FFFFF8DC") sReturn = Brushes.Cornsilk;
						if (sColor=="#FFDC143C") sReturn = Brushes.Crimson;
                        if (sColor == "#FF00FFFF") sReturn = Brushes.Cyan;
						if (sColor=="#FF00008B") sReturn = Brushes.DarkBlue;
						if (sColor=="#FF008B8B") sReturn = Brushes.DarkCyan;
						if (sColor=="#FFB8860B") sReturn = Brushes.DarkGoldenrod;
						if (sColor=="#FFA9A9A9") sReturn = Brushes.DarkGray;
			            if (sColor=="#FF006400") sReturn = Brushes.DarkGreen;
						if (sColor=="#FFBDB76B") sReturn = Brushes.DarkKhaki;
						if (sColor=="#FF8B008B") sReturn = Brushes.DarkMagenta;
						if (sColor=="#FF556B2F") sReturn = Brushes.DarkOliveGreen;
						if (sColor=="#FFFF8C00") sReturn = Brushes.DarkOrange;
						if (sColor=="#FF9932CC") sReturn = Brushes.DarkOrchid;
						if (sColor=="#FF8B0000") sReturn = Brushes.DarkRed;
						if (sColor=="#FFE9967A") sReturn = Brushes.DarkSalmon;
						if (sColor=="#FF8FBC8F") sReturn = Brushes.DarkSeaGreen;
						if (sColor=="#FF483D8B") sReturn = Brushes.DarkSlateBlue;
						if (sColor=="#FF2F4F4F") sReturn = Brushes.DarkSlateGray;
						if (sColor=="#FF00CED1") sReturn = Brushes.DarkTurquoise;
						if (sColor=="#FF9400D3") sReturn = Brushes.DarkViolet;
						if (sColor=="#FFFF1493") sReturn = Brushes.DeepPink;
						if (sColor=="#FF00BFFF") sReturn = Brushes.DeepSkyBlue;
						if (sColor=="#FF696969") sReturn = Brushes.DimGray;
						if (sColor=="#FF1E90FF") sReturn = Brushes.DodgerBlue;
						if (sColor=="#FFB22222") sReturn = Brushes.Firebrick;
						if (sColor=="#FFFFFAF0") sReturn = Brushes.FloralWhite;
						if (sColor=="#FF228B22") sReturn = Brushes.ForestGreen;
						if (sColor=="#FFFF00FF") sReturn = Brushes.Fuchsia;
						if (sColor=="#FFDCDCDC") sReturn = Brushes.Gainsboro;
						if (sColor=="#FFF8F8FF") sReturn = Brushes.GhostWhite;
						if (sColor=="#FFFFD700") sReturn = Brushes.Gold;
						if (sColor=="#FFDAA520") sReturn = Brushes.Goldenrod;
						if (sColor=="#FF808080") sReturn = Brushes.Gray;
						if (sColor=="#FF008000") sReturn = Brushes.Green;
						if (sColor=="#FFADFF2F") sReturn = Brushes.GreenYellow;
						if (sColor=="#FFF0FFF0") sReturn = Brushes.Honeydew;
						if (sColor=="#FFFF69B4") sReturn = Brushes.HotPink;
						if (sColor=="#FFCD5C5C") sReturn = Brushes.IndianRed;
						if (sColor=="#FF4B0082") sReturn = Brushes.Indigo;
						if (sColor=="#FFFFFFF0") sReturn = Brushes.Ivory;
						if (sColor=="#FFF0E68C") sReturn = Brushes.Khaki;
						if (sColor=="#FFE6E6FA") sReturn = Brushes.Lavender;
						if (sColor=="#FFFFF0F5") sReturn = Brushes.LavenderBlush;
						if (sColor=="#FF7CFC00") sReturn = Brushes.LawnGreen;
						if (sColor=="#FFFFFACD") sReturn = Brushes.LemonChiffon;
						if (sColor=="#FFADD8E6") sReturn = Brushes.LightBlue;
						if (sColor=="#FFF08080") sReturn = Brushes.LightCoral;
			            if (sColor=="#FFE0FFFF") sReturn = Brushes.LightCyan;
						if (sColor=="#FFFAFAD2") sReturn = Brushes.LightGoldenrodYellow;
						if (sColor=="#FFD3D3D3") sReturn = Brushes.LightGray;
						if (sColor=="#FF90EE90") sReturn = Brushes.LightGreen;
						if (sColor=="#FFFFB6C1") sReturn = Brushes.LightPink;
						if (sColor=="#FFFFA07A") sReturn = Brushes.LightSalmon;
						if (sColor=="#FF20B2AA") sReturn = Brushes.LightSeaGreen;
						if (sColor=="#FF87CEFA") sReturn = Brushes.LightSkyBlue;
						if (sColor=="#FF778899") sReturn = Brushes.LightSlateGray;
						if (sColor=="#FFB0C4DE") sReturn = Brushes.LightSteelBlue;
						if (sColor=="#FFFFFFE0") sReturn = Brushes.LightYellow;
						if (sColor=="#FF00FF00") sReturn = Brushes.Lime;
						if (sColor=="#FF32CD32") sReturn = Brushes.LimeGreen;
						if (sColor=="#FFFAF0E6") sReturn = Brushes.Linen;
						if (sColor=="#FFFF00FF") sReturn = Brushes.Magenta;
						if (sColor=="#FF800000") sReturn = Brushes.Maroon;
						if (sColor=="#FF66CDAA") sReturn = Brushes.MediumAquamarine;
						if (sColor=="#FF0000CD") sReturn = Brushes.MediumBlue;
						if (sColor=="#FFBA55D3") sReturn = Brushes.MediumOrchid;
						if (sColor=="#FF9370DB") sReturn = Brushes.MediumPurple;
						if (sColor=="#FF3CB371") sReturn = Brushes.MediumSeaGreen;
						if (sColor=="#FF7B68EE") sReturn = Brushes.MediumSlateBlue;
						if (sColor=="#FF00FA9A") sReturn = Brushes.MediumSpringGreen;
						if (sColor=="#FF48D1CC") sReturn = Brushes.MediumTurquoise;
						if (sColor=="#FFC71585") sReturn = Brushes.MediumVioletRed;
						if (sColor=="#FF191970") sReturn = Brushes.MidnightBlue;
						if (sColor=="#FFF5FFFA") sReturn = Brushes.MintCream;
						if (sColor=="#FFFFE4E1") sReturn = Brushes.MistyRose;
						if (sColor=="#FFFFE4B5") sReturn = Brushes.Moccasin;
						if (sColor=="#FFFFDEAD") sReturn = Brushes.NavajoWhite;
						if (sColor=="#FF000080") sReturn = Brushes.Navy;
						if (sColor=="#FFFDF5E6") sReturn = Brushes.OldLace;
						if (sColor=="#FF808000") sReturn = Brushes.Olive;
						if (sColor=="#FF6B8E23") sReturn = Brushes.OliveDrab;
						if (sColor=="#FFFFA500") sReturn = Brushes.Orange;
						if (sColor=="#FFFF4500") sReturn = Brushes.OrangeRed;
						if (sColor=="#FFDA70D6") sReturn = Brushes.Orchid;
						if (sColor=="#FFEEE8AA") sReturn = Brushes.PaleGoldenrod;
						if (sColor=="#FF98FB98") sReturn = Brushes.PaleGreen;
						if (sColor=="#FFAFEEEE") sReturn = Brushes.PaleTurquoise;
						if (sColor=="#FFDB7093") sReturn = Brushes.PaleVioletRed;
						if (sColor=="#FFFFEFD5") sReturn = Brushes.PapayaWhip;
						if (sColor=="#FFFFDAB9") sReturn = Brushes.PeachPuff;
						if (sColor=="#FFCD853F") sReturn = Brushes.Peru;
						if (sColor=="#FFFFC0CB") sReturn = Brushes.Pink;
						if (sColor=="#FFDDA0DD") sReturn = Brushes.Plum;
						if (sColor=="#FFB0E0E6") sReturn = Brushes.PowderBlue;
						if (sColor=="#FF800080") sReturn = Brushes.Purple;
						if (sColor=="#FFFF0000") sReturn = Brushes.Red;
						if (sColor=="#FFBC8F8F") sReturn = Brushes.RosyBrown;
						if (sColor=="#FF4169E1") sReturn = Brushes.RoyalBlue;
						if (sColor=="#FF8B4513") sReturn = Brushes.SaddleBrown;
						if (sColor=="#FFFA8072") sReturn = Brushes.Salmon;
						if (sColor=="#FFF4A460") sReturn = Brushes.SandyBrown;
						if (sColor=="#FF2E8B57") sReturn = Brushes.SeaGreen;
						if (sColor=="#FFFFF5EE") sReturn = Brushes.SeaShell;
						if (sColor=="#FFA0522D") sReturn = Brushes.Sienna;
						if (sColor=="#FFC0C0C0") sReturn = Brushes.Silver;
						if (sColor=="#FF87CEEB") sReturn = Brushes.SkyBlue;
						if (sColor=="#FF6A5ACD") sReturn = Brushes.SlateBlue;
						if (sColor=="#FF708090") sReturn = Brushes.SlateGray;
						if (sColor=="#FFFFFAFA") sReturn = Brushes.Snow;
						if (sColor=="#FF00FF7F") sReturn = Brushes.SpringGreen;
						if (sColor=="#FF4682B4") sReturn = Brushes.SteelBlue;
						if (sColor=="#FFD2B48C") sReturn = Brushes.Tan;
						if (sColor=="#FF008080") sReturn = Brushes.Teal;
						if (sColor=="#FFD8BFD8") sReturn = Brushes.Thistle;
						if (sColor=="#FFFF6347") sReturn = Brushes.Tomato;
				        if (sColor=="#00FFFFFF") sReturn = Brushes.Transparent;
						if (sColor=="#FF40E0D0") sReturn = Brushes.Turquoise;
						if (sColor=="#FFEE82EE") sReturn = Brushes.Violet;
						if (sColor=="#FFF5DEB3") sReturn = Brushes.Wheat;
						if (sColor=="#FFFFFFFF") sReturn = Brushes.White;
						if (sColor=="#FFF5F5F5") sReturn = Brushes.WhiteSmoke;
						if (sColor=="#FFFFFF00") sReturn = Brushes.Yellow;
						if (sColor=="#FF9ACD32") sReturn = Brushes.YellowGreen;
			return sReturn;
		}

        #region Properties
        /// <summary>
        /// Shown in the property grid; it is also overwritten from the template file when Load
        /// Template is set.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Limit Size", GroupName = "Limit Size", Order = 1)]
        public int LimitSize
        {
            get { return nLimitSize; }
            set { nLimitSize = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the Brush out of XML serialization; the hidden string property below
        /// carries its value instead.
        /// </summary>
        [XmlIgnore()]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Ask Color", GroupName = "Line Parameters", Order = 1)]
        public Brush AskColor
        {
            get { return pAskColor; }
            set { pAskColor = value; }
        }

        /// <summary>
        /// Serialize.BrushToString and StringToBrush give the ask brush a text form that the XML
        /// serializer can store. Browsable(false) keeps this property out of the grid.
        /// </summary>
        [Browsable(false)]
        public string pAskColorSerialize
        {
            get { return Serialize.BrushToString(pAskColor); }
            set { pAskColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore()]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Bid Color", GroupName = "Line Parameters", Order = 2)]
        public Brush BidColor
        {
            get { return pBidColor; }
            set { pBidColor = value; }
        }

        /// <summary>
        /// Same string carrier for the bid brush.
        /// </summary>
        [Browsable(false)]
        public string pBidColorSerialize
        {
            get { return Serialize.BrushToString(pBidColor); }
            set { pBidColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Values below 1 are raised to 1; for example, 0 becomes 1.
        /// </summary>
        [Display(Name = "Line Width",	Order = 4, GroupName = "Line Parameters")]
		public int LineWidth
		{ get { return nLineWidth; } set { nLineWidth = Math.Max(1, value); } }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Last Dot Price Line Style", GroupName = "Line Parameters", Order = 3)]
		public DashStyleHelper Level2LineStyle
		{
			get { return eLevel2LineStyle; }
			set { eLevel2LineStyle = value; }
		}

		/// <summary>
		/// Checked only in OnStateChange on entering Realtime, so changing it afterwards has no
		/// effect on the running instance.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        {
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        {
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }

		/// <summary>
		/// Hidden from the grid, but still a public property; its value forms the template file
		/// name used by both save and load.
		/// </summary>
		[Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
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
		/// Instances already created for this host, searched before a new one is made.
		/// </summary>
		private OBVIVAN_Level2Scanner[] cacheOBVIVAN_Level2Scanner;
		public OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner()
		{
			// Uses the host's own Input series.
			return OBVIVAN_Level2Scanner(Input);
		}

		public OBVIVAN_Level2Scanner OBVIVAN_Level2Scanner(ISeries<double> input)
		{
			// Returns the first cached instance whose input equals the requested one. Otherwise
			// CacheIndicator builds a new instance, registers it through the ref array and returns
			// it.
			if (cacheOBVIVAN_Level2Scanner != null)
				for (int idx = 0; idx < cacheOBVIVAN_Level2Scanner.Length; idx++)
					if (cacheOBVIVAN_Level2Scanner[idx] != null && cacheOBVIVAN_Level2Scanner[idx].EqualsInput(input))
						return cacheOBVIVAN_Level2Scanner[idx];
			return CacheIndicator<OBVIVAN_Level2Scanner>(new OBVIVAN_Level2Scanner(), input, ref cacheOBVIVAN_Level2Scanner);
		}
	}
}

#endregion
