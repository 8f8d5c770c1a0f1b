/*
 * Finds, for each live bar, the price at which the most last-trade volume changed hands, draws it
 * with its volume, and keeps a moving average of these per-bar prices as a coloured line that
 * candles are coloured against. OnMarketData sums trade volume by price into volumeList.
 * OnBarUpdate reads that list on every tick to draw the running peak. On a bar's first tick it
 * closes out the bar just finished, appends it to recordedList, rewrites a CSV file from that list
 * and recomputes the average. Before that, recordedList is seeded once from each loaded bar's
 * close and a scaled bar volume, while historical bars only get candle colours by tail shape.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Text;  // to add StringBuilder

using System.IO;

using System.Globalization;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Plot 0 holds a finished bar's peak price on the bar after it, plot 1 the moving average, and
	/// plot 2 the peak price on its own bar.
	/// </summary>
	public class OBVIVAN_VolumeCluster : Indicator
	{
		/// <summary>
		/// One price level of the bar in progress: AskPrice holds a last-trade price and AskVolume
		/// the summed trade volume seen at it. OnMarketData builds these and OnBarUpdate scans
		/// them.
		/// </summary>
		public class ABC123SRPivotPoint
		{
			// Ask Price
			public double AskPrice;

			// Total volume at this price
			public long AskVolume;
			public ABC123SRPivotPoint(double dAskPrice, long lAskVolume)
			{
				AskPrice = dAskPrice;
				AskVolume = lAskVolume;
			}
		}

		/// <summary>
		/// One entry per bar in recordedList. Price is the bar's peak-volume price, or its close
		/// when seeded from bar data, and Volume is the matching volume. TimeStamp is used to find
		/// the bar again with Bars.GetBar.
		/// </summary>
		public class ABC123VolumeInformation
		{
			public int Volume;
			public double Price;

			public DateTime TimeStamp;
			public ABC123VolumeInformation(int nVolume, double dPrice, DateTime tTimeStamp)
			{
				Volume = nVolume;
				Price = dPrice;
				TimeStamp = tTimeStamp;
			}
		}

		private int	nVolumeCount;
		private SimpleFont           myFont          = new SimpleFont("Arial", 10) { Size = 10, Bold = true};
		private SimpleFont           myFont1          = new SimpleFont("Arial", 18) { Size = 18, Bold = true};

		/// <summary>
		/// Emptied on each new bar's first tick, so it holds only trades gathered since then, one
		/// entry per distinct price.
		/// </summary>
		private List<ABC123SRPivotPoint> volumeList 		= new List<ABC123SRPivotPoint>();
		/// <summary>
		/// Kept oldest first; the rolling mean and the CSV both walk it in that order, and the
		/// index x-nBarClusterAverage depends on it.
		/// </summary>
		private List<ABC123VolumeInformation> recordedList 	= new List<ABC123VolumeInformation>();

		/// <summary>
		/// Set once data has loaded; the live-bar logic in OnBarUpdate runs only after this.
		/// </summary>
		public bool 				bDataLoaded;
		private bool 				bCandleGreen									= true;

		private bool 				bFirstPlotCluster 								= true;

		private double 				dPullbackPrice;
		private int					nPullbackCount;
		/// <summary>
		/// Replaced in Configure by an array of nPullBackAverage entries, 5000 by default.
		/// </summary>
		private int[] 				nPullbackArray = new int[10];
		private bool				bPullBackCountReached 		= false;

		private int					nPullBackAverage                            = 5000;

		private int					nSupportResistanceCount						= 0;

		private int     			nMaxVolumeClusterLength                                = 1000;
		private int					nClusterCount;
		private int					tChartTimeFrameInMinutes						= 1;
		/// <summary>
		/// Set after the one-time seeding of recordedList, so later tick calls do not seed it
		/// again.
		/// </summary>
		private bool				bVolumeRead										= false;

		private bool				bDisplayVolumeText								= true;
		private bool				bShowPOC										= true;
		private bool				bShowVolume										= true;
		private Brush				bVolumeBarColor									= Brushes.Orange;
		private int					nVolumeBarWidth									= 2;
		/// <summary>
		/// Only records later than the current bar's time minus this many days get a historical
		/// ClusterPrice point and label.
		/// </summary>
		private int					nDaysToLoad										= 2;
		private Brush				bVolumeLineColor								= Brushes.Wheat;
		private int					nVolumeLineSize									= 3;
		/// <summary>
		/// Number of recordedList entries averaged for each ClusterAverage point.
		/// </summary>
		private int					nBarClusterAverage								= 200;
		private Brush				bVolumeClusterColor								= Brushes.Chartreuse;
		private Brush				bVolumeClusterDownColor							= Brushes.Silver;
		private Brush				bCandleAboveVOP									= Brushes.LightGreen;
		private int					nVolumeClusterLineWidth							= 2;
		private bool				bShowVolumeAverageLine							= true;


		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_VolumeCluster";
				// Each tick calls OnBarUpdate, which lets the live branch redraw the running peak
				// while a bar forms.
				Calculate 									= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;

 				// Plot order fixes the Values indexes read by the series properties: 0
 				// VolumeCluster, 1 ClusterAverage, 2 ClusterPrice.
 				AddPlot(new Stroke(Brushes.Transparent, 3), PlotStyle.Hash, "VolumeCluster");
 				AddPlot(new Stroke(bVolumeClusterColor, nVolumeClusterLineWidth), PlotStyle.Line, "ClusterAverage");
 				AddPlot(new Stroke(bVolumeBarColor, nVolumeBarWidth), PlotStyle.Hash, "ClusterPrice");


				string licenceKey = "GarsaLio";
				string Vendor = "ABC123Trader";
				string email = "register@vendor.example";
				string URL = "https://vendor.example";
				// Vendor licence check using the values above.
				VendorLicense(Vendor, licenceKey, URL, email);

			}
			else if (State == State.Configure)
			{
				Name												= "";
				// Sized here because user property values are in place by Configure.
				nPullbackArray = new int[nPullBackAverage];
				Plots[2].Width = nVolumeBarWidth;

				// Used only in the CSV file name; it is the bar period's numeric value, whatever
				// the period's unit.
				tChartTimeFrameInMinutes			= BarsPeriod.Value;                  
				Plots[1].Width = nVolumeClusterLineWidth;

				// These set the plot colour for the whole run; PlotBrushes in OnBarUpdate then
				// recolour single bars.
				if (bShowPOC == false) {
					Plots[2].Brush = Brushes.Transparent;
				} else {
					Plots[2].Brush = bVolumeBarColor;
				}

				if (bShowVolumeAverageLine == true) {
					Plots[1].Brush = bVolumeClusterColor;
				} else {
					Plots[1].Brush = Brushes.Transparent;
				}
			}
			else if (State == State.DataLoaded)
			{
				bDataLoaded			= true;
			}
		}

		protected override void OnBarUpdate()
		{

			// Historical bars only get tail-based colours; nothing is recorded until the first
			// real-time call.
			if(State == State.Historical) {
				//
				// All that is required here is to examine the last candle and paint white if White Christmas
				// Useful for historical charts
				//
				double dTopTail						= (High[0]-Close[0]) / (High[0]-Low[0]);
				// White when the close is in the top quarter of the range, the range exceeds 8
				// ticks and the open is in the top 30%. With TickSize 0.1, High 100, Low 98, Close
				// 99.8 and Open 99.6 give a tail of 0.1, 20 ticks and an open distance of 0.2, so
				// the bar turns white. A one-price bar never passes.
				if(dTopTail < 0.25 && (High[0]-Low[0])/TickSize > 8 && (High[0]-Open[0]) / (High[0]-Low[0]) < 0.30) {
					BarBrush = Brushes.White;
					CandleOutlineBrush	= Brushes.White;
				}
				double dBottomTail						= (Close[0]-Low[0]) / (High[0]-Low[0]);
				// Mirror test: close and open near the low paint the bar orange.
				if(dBottomTail < 0.25 && (High[0]-Low[0])/TickSize > 8 && (Open[0]-Low[0]) / (High[0]-Low[0]) < 0.30) {
					BarBrush = Brushes.Orange;
					CandleOutlineBrush	= Brushes.Orange;
				}
				return;
			}

			// Runs on the first real-time call only. It seeds recordedList from every loaded bar,
			// oldest first since Time[CurrentBar] is the oldest, using the close as price and 15%
			// of bar volume, truncated, as volume: 1234 becomes 185.
			if(!bVolumeRead) {
				for (int i = CurrentBar; i >= 0; i--) {
					DateTime dt 		= Time[i];
					int nVolume 		= (int)((Volume[i]*0.15));
					double dPrice 		= Close[i];
					recordedList.Add(new ABC123VolumeInformation(nVolume, dPrice, dt));
				}
				bVolumeRead = true;
				for (int x = 0; x < recordedList.Count; x++) {
					// Turns the record's time back into a bars-ago index for the series setters.
					int nPriceBar		= CurrentBar - Bars.GetBar(recordedList[x].TimeStamp);
					// Only the last nDaysToLoad days get a point and label; the tag includes x, so
					// each label stays on the chart.
					if(recordedList[x].TimeStamp > Time[0].AddDays(-1*nDaysToLoad)) {
						ClusterPrice[nPriceBar]				= recordedList[x].Price;
						if(bDisplayVolumeText) {
							Draw.Text(this, "HistoricalPrice"+x.ToString(), false, recordedList[x].Volume.ToString(), nPriceBar, recordedList[x].Price, 10, bVolumeBarColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1, false, "");
						}
					}
				}
				// Rolling mean over nBarClusterAverage record prices: the sum grows until N
				// entries are in, then the oldest leaves as each new one enters. With N=3 and
				// prices 10, 11, 12, 13 the averages are 11 at the third entry and 12 at the
				// fourth. Earlier entries get no value, and averages of 1 or less are not written.
				int length							= 0;
				double totalIndicator 				= 0;
				double resultIndicator 				= 0;
				int nBar							= 0;
				for (int x = 0; x < recordedList.Count; x++) {
					resultIndicator 			= 0;
					totalIndicator				+= recordedList[x].Price;

					if(length == nBarClusterAverage-1) {
						resultIndicator 		= (totalIndicator / nBarClusterAverage);
						nBar					= CurrentBar - Bars.GetBar(recordedList[x].TimeStamp);
						if(resultIndicator > 1) {
							ClusterAverage[nBar]				= resultIndicator;
						}
					}
					if(length > nBarClusterAverage-1) {
						totalIndicator			-= recordedList[x-nBarClusterAverage].Price;
						resultIndicator			= totalIndicator / nBarClusterAverage; 
						nBar					= CurrentBar - Bars.GetBar(recordedList[x].TimeStamp);
						if(resultIndicator > 1) {
							ClusterAverage[nBar]				= resultIndicator;
						} 
					}
					length++;
				}
				// Colours each point against the point one bar older: up colour when the newer
				// average is higher, down colour otherwise.
				for(int x = 1; x < CurrentBar-2; x++) {
					if(ClusterAverage[x-1] > ClusterAverage[x]) {
						PlotBrushes[1][x-1] = bVolumeClusterColor;
					} else {
						PlotBrushes[1][x-1] = bVolumeClusterDownColor;
					}
				} 
			}

			// Only when the bar being processed is second to last in Bars does this record whether
			// its previous bar closed at its high.
			if(CurrentBar == Bars.Count-2) {
				if(High[1] == Close[1]) {
					bCandleGreen 	= true;
				} else {
					bCandleGreen	= false;
				}
			} 

			if(bDataLoaded) {

				// On a new bar's first tick, volumeList has not been cleared since the previous
				// bar's first tick, so it holds that bar's trades and is summarised here before
				// being emptied.
				if(IsFirstTickOfBar) {
					//
					//   Get the largest volume
					//
					double largestVolume 				= 0;
					long totalVolume 					= 0;
				
					// Peak search: largestVolume ends as the price with the most volume and
					// totalVolume as that volume. The strict comparison keeps the first-listed
					// price on a tie, and an empty list leaves both at 0.
					for(int x = 0; x < volumeList.Count; x++) {
						if (totalVolume < volumeList[x].AskVolume) {
							totalVolume = volumeList[x].AskVolume;
							largestVolume = volumeList[x].AskPrice;
						} 
					}
					//
					// All that is required here is to examine the last candle and paint white if White Christmas
					//
					double dTopTail							= (High[1]-Close[1]) / (High[1]-Low[1]);
					// Same tail tests as on historical bars, applied to the finished bar. In
					// addition, the peak price must lie below its open for white or above it for
					// orange.
					if(dTopTail < 0.25 && (High[1]-Low[1])/TickSize > 8 && (High[1]-Open[1]) / (High[1]-Low[1]) < 0.30 && largestVolume < Open[1]) {
						BarBrushes[1] = Brushes.White;
						CandleOutlineBrushes[1]	= Brushes.White;
					}
					double dBottomTail						= (Close[1]-Low[1]) / (High[1]-Low[1]);
					if(dBottomTail < 0.25 && (High[1]-Low[1])/TickSize > 8 && (Open[1]-Low[1]) / (High[1]-Low[1]) < 0.30 && largestVolume > Open[1]) {
						BarBrushes[1] = Brushes.Orange;
						CandleOutlineBrushes[1]	= Brushes.Orange;
					}
					// Stored on the bar that just opened, one bar after the bar it describes;
					// ClusterPrice below stores it on the bar itself.
					VolumeCluster[0]					= largestVolume;
					// With no trades gathered, the record reuses the last record's volume and,
					// below, the new bar's close, so the list still gains one entry per bar.
					if(totalVolume == 0) {
						totalVolume 					= recordedList[recordedList.Count-1].Volume;
					}
					if(largestVolume == 0) {
						largestVolume 					= Close[0];
					}
					// Stamped with the new bar's time; the CSV is then rewritten from the whole
					// list.
					recordedList.Add(new ABC123VolumeInformation((int)totalVolume, largestVolume, Time[0]));
					WriteVolumeForChart();
					int length						= 0;
					double totalIndicator 			= 0;
					double resultIndicator 			= 0;
					int nBar						= 0;
					// Same rolling mean as the seeding pass, recomputed over the whole list on
					// every new bar.
					for (int x = 0; x < recordedList.Count; x++) {
						resultIndicator 		= 0;
						totalIndicator			+= recordedList[x].Price;
						if(length == nBarClusterAverage-1) {
							resultIndicator 	= (totalIndicator / nBarClusterAverage);
							nBar				= CurrentBar - Bars.GetBar(recordedList[x].TimeStamp);
							if(resultIndicator > 1) {
								ClusterAverage[nBar]			= resultIndicator;
								// nBar+1 is the bar before nBar, so this compares the new average
								// with the previous one. The first bar has none before it.
								if(nBar < CurrentBar && ClusterAverage[nBar+1] < ClusterAverage[nBar]) {
									PlotBrushes[1][nBar]		= bVolumeClusterColor;
								} else {
									PlotBrushes[1][nBar]		= bVolumeClusterDownColor;
								}
								// Each windowed record recolours the current candle, so the newest
								// average decides: CandleAboveVOP when the close is above it,
								// purple otherwise.
								if(Close[0] > resultIndicator) {
									BarBrush = bCandleAboveVOP;
									CandleOutlineBrushes[0] = bCandleAboveVOP;
								} else {
									BarBrush = Brushes.Purple;
									CandleOutlineBrushes[0] = Brushes.Purple;		
								}
							}
						}
						if(length > nBarClusterAverage-1) {
							totalIndicator			-= recordedList[x-nBarClusterAverage].Price;
							resultIndicator			= totalIndicator / nBarClusterAverage; 
							nBar					= CurrentBar - Bars.GetBar(recordedList[x].TimeStamp);
							if(resultIndicator > 1) {
								ClusterAverage[nBar]				= resultIndicator;
								// Compares with the average one bar older; a rising average gets
								// the up colour.
								if(ClusterAverage[nBar+1] < ClusterAverage[nBar]) {
									PlotBrushes[1][nBar]		= bVolumeClusterColor;
								} else {
									PlotBrushes[1][nBar]		= bVolumeClusterDownColor;
								}
								// Forces the up colour whenever the current close is above this
								// average, whatever its slope.
								if(Close[0] > resultIndicator) {
									PlotBrushes[1][nBar]		= bVolumeClusterColor;
								}

								if(Close[0] > resultIndicator) {
									BarBrush = bCandleAboveVOP;
									CandleOutlineBrushes[0] = bCandleAboveVOP;
								} else {
									BarBrush = Brushes.Purple;
									CandleOutlineBrushes[0] = Brushes.Purple;		
								}

							} 
						}
						length++;
					}
					// Labels the finished bar with its peak volume at the peak price; nVolumeCount
					// makes each tag unique, so these labels accumulate.
					Draw.Text(this, "Price"+nVolumeCount.ToString(), false, totalVolume.ToString(), 1, largestVolume, 10, bVolumeBarColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1, false, "");

					ClusterPrice[1]							= largestVolume;

					// Per-bar override of the plot 2 brush set in Configure.
					if(bShowPOC == false) {
						PlotBrushes[2][1] = Brushes.Transparent;
					} else {
						PlotBrushes[2][1] = bVolumeBarColor;
					}
					if(largestVolume == 0) {
						PlotBrushes[2][1] = Brushes.Transparent;
					}


					// The counter advances and the list empties only after everything above has
					// used them.
					nVolumeCount++;
					volumeList.Clear();

					// This runs last, so it decides the new bar's BarBrush. A bar with a top tail
					// under 25% of its range and a range over 8 ticks turns white. Any other bar
					// with a range has BarBrush reset to null; a bar of one price (its first tick)
					// keeps the colour chosen above.
					dTopTail						= (High[0]-Close[0]) / (High[0]-Low[0]);
					if(dTopTail < 0.25 && (High[0]-Low[0])/TickSize > 8) {
						BarBrush = Brushes.White;
					} else if(High[0] > Low[0]) {
						BarBrush = null;
					}
				} else {
					// On later ticks of the bar, the peak search is repeated over the trades so
					// far. One dashed line and one label, tagged Volume and Pricer, are moved so
					// that they replace the previous drawing on each tick.
					double largestVolume 					= 0;
					long totalVolume 						= 0;
					for(int x = 0; x < volumeList.Count; x++) {
						if (totalVolume < volumeList[x].AskVolume) {
							totalVolume = volumeList[x].AskVolume;
							largestVolume = volumeList[x].AskPrice;
						} 
					}
					if(largestVolume != 0) {
						if(bShowVolume == true) {
							Draw.Line(this, "Volume", false, 0, largestVolume, 1, largestVolume, bVolumeLineColor, DashStyleHelper.Dash, nVolumeLineSize);
						}
						if(bShowVolume == true) {
							Draw.Text(this, "Pricer", false, totalVolume.ToString(), 0, largestVolume, 10, bVolumeLineColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1, false, "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects last trades for the bar in progress; bid and ask updates are ignored.
		/// </summary>
		protected override void OnMarketData(MarketDataEventArgs e)
		{
			if(Bars.Count <= 0) {
				return;
			}
			double dPrice					= 0;
			long lVolume					= 0;
			dPrice							= e.Price;
			lVolume							= e.Volume;

			if(e.MarketDataType == MarketDataType.Ask) {
				return;
			}
			if(e.MarketDataType == MarketDataType.Bid) {
				return;
			}
			// A trade at an exact listed price adds its volume to that entry; any other price
			// appends a new entry. Trades of 10 at 100.25, 5 at 100.50 and 7 at 100.25 give 100.25
			// with 17 and 100.50 with 5. Zero prices are skipped.
			if(e.MarketDataType == MarketDataType.Last) {
				if(dPrice != 0) {
					if(volumeList.Count == 0 && dPrice != 0) {
						volumeList.Add(new ABC123SRPivotPoint(dPrice, lVolume));
					} else if (dPrice != 0) {
						bool exists = false;
						for (int x = 0; x < volumeList.Count; x++) {
							if (dPrice == volumeList[x].AskPrice) {
								exists = true;
								volumeList[x].AskVolume = volumeList[x].AskVolume + lVolume;
							}
						}
						if (exists == false) {
							volumeList.Add(new ABC123SRPivotPoint(dPrice, lVolume));
						}
					}					
				}
			}
		}

		#region Properties
		/// <summary>
		/// Plot 0: the finished bar's peak price, written on the following bar.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> VolumeCluster
		{
			get { return Values[0]; }
		}

		/// <summary>
		/// Plot 1: the rolling mean of record prices.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> ClusterAverage
		{
			get { return Values[1]; }
		}
		/// <summary>
		/// Plot 2: each bar's peak price on the bar itself.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> ClusterPrice
		{
			get { return Values[2]; }
		}

		/// <summary>
		/// Saves recordedList to a CSV under Documents in the user's profile, creating the folder
		/// if needed. StreamWriter replaces the file on each call, so the file always mirrors the
		/// whole list; an empty list writes no file.
		/// </summary>
		public void WriteVolumeForChart() {

			string userFolderPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),"Documents\\FenraZo");
			if (!Directory.Exists(userFolderPath)) {
				Directory.CreateDirectory(userFolderPath);
			}
			string vLine 				= "";

			if(recordedList.Count > 0) {
				// The file name combines the instrument's full name and the period value. Each
				// line has the form volume,price,timestamp: the price in the invariant culture,
				// the timestamp in the current culture's date format.
				StreamWriter sw = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),"Documents\\FenraZo\\ "+Instrument.FullName+" "+tChartTimeFrameInMinutes+"Volume.csv"));
				for (int x = 0; x < recordedList.Count; x++) {
					vLine								= recordedList[x].Volume.ToString()+","+recordedList[x].Price.ToString(CultureInfo.InvariantCulture)+","+recordedList[x].TimeStamp.ToString();
					sw.WriteLine(vLine);							
				}
				sw.Close();
			}
		}

		/// <summary>
		/// Rebuilds recordedList from the CSV that WriteVolumeForChart writes, then appends newer
		/// bars; without the file it seeds from bars. The timestamp is parsed in the current
		/// culture, matching how it was written.
		/// </summary>
		public void readVolume() {
			char[] rowSplitter 								= { ',' };
			string[] nData 									= null;
			string pathVolume 								= Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),"Documents\\FenraZo\\ "+Instrument.FullName+" "+tChartTimeFrameInMinutes+"Volume.csv");

			if (File.Exists(pathVolume)) {
				StreamReader sr 								= new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"),"Documents\\FenraZo\\ "+Instrument.FullName+" "+tChartTimeFrameInMinutes+"Volume.csv"));                                               
				string vLine 									= sr.ReadLine();
				recordedList.Clear();
				nData 											= vLine.Split(rowSplitter, StringSplitOptions.RemoveEmptyEntries);
				int nVolume 									= Int32.Parse(nData[0]);
				double dPrice 									= Double.Parse(nData[1], CultureInfo.InvariantCulture);
				DateTime dt 									= DateTime.Parse(nData[2]);
				recordedList.Add(new ABC123VolumeInformation(nVolume, dPrice, dt));
				while ((vLine = sr.ReadLine()) != null) {
					nData = vLine.Split(rowSplitter, StringSplitOptions.RemoveEmptyEntries);
					nVolume 									= Int32.Parse(nData[0]);
					dPrice 										= Double.Parse(nData[1], CultureInfo.InvariantCulture);
					dt 											= DateTime.Parse(nData[2]);
					recordedList.Add(new ABC123VolumeInformation(nVolume, dPrice, dt));
				}
				// The last saved record's bar gives a bars-ago count. Bars from that index down to
				// 1 are appended with close prices and 15% volume, leaving out the current bar.
				int nCurrentBarNumber							= Bars.GetBar(recordedList[recordedList.Count-1].TimeStamp);
				int nDaysGone									= CurrentBar-nCurrentBarNumber;

				for (int i = nDaysGone; i > 0; i--) {
					dt 											= Time[i];
					nVolume 									= (int)((Volume[i]*0.15));
					dPrice 										= Close[i];
					recordedList.Add(new ABC123VolumeInformation(nVolume, dPrice, dt));
				}
				sr.Close();				
			} else {
				// No file: every bar except the current one, oldest first.
				for (int i = CurrentBar; i > 0; i--) {
					DateTime dt 								= Time[i];
					int nVolume 								= (int)((Volume[i]*0.15));
					double dPrice 								= Close[i];
					recordedList.Add(new ABC123VolumeInformation(nVolume, dPrice, dt));
				}
			}
		}

		#region Display Volume Bar on Chart

		/// <summary>
		/// Controls only the historical labels; labels for finished live bars are drawn regardless.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Volume Results", GroupName = "Volume", Order = 0)]
		public Boolean DisplayVolumeText
		{
			get { return bDisplayVolumeText; }
			set { bDisplayVolumeText = value; }
		}

		/// <summary>
		/// Read in Configure for the whole plot and on each finished bar for that bar's point.
		/// </summary>
		[Display(Name="Disply POC on Bar", Description="Show POC Bar",GroupName="Volume",Order=0)]
		public bool ShowPOC
		{
			get { return bShowPOC; }
			set { bShowPOC = value; }
		}

		/// <summary>
		/// Hidden from the property grid; controls the live peak line and its label.
		/// </summary>
		[Display(Name="Show Live Volume", Description="Show Volume",GroupName="Volume",Order=1)]
		[Browsable(false)]
		public bool ShowVolume
		{
			get { return bShowVolume; }
			set { bShowVolume = value; }
		}

		[XmlIgnore()]
		[Display(Name="Volume Bar Color", Description = "", GroupName = "Volume", Order=6)]
		public Brush VolumeBarColor
		{ get { return bVolumeBarColor; } set { bVolumeBarColor = value; } }
		
		/// <summary>
		/// The brush properties are XmlIgnore'd, and string companions like this one carry them
		/// through Serialize when settings are saved.
		/// </summary>
		[Browsable(false)]
		public string bVolumeBarColorSerialize
		{
			get { return Serialize.BrushToString(bVolumeBarColor); }
			set { bVolumeBarColor = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// This and the other integer setters clamp values to at least 1.
		/// </summary>
		[Display(Name="Volume Bar Width", Description = "", GroupName = "Volume", Order=7)]
		public Int32 VolumeBarWidth
		{ get { return nVolumeBarWidth; } set { nVolumeBarWidth = Math.Max(1, value); } }

		/// <summary>
		/// Window in days for historical ClusterPrice points and labels.
		/// </summary>
		[Display(Name="Volume Days to Load", Description = "", GroupName = "Data", Order=7)]
		public Int32 DaysToLoad
		{ get { return nDaysToLoad; } set { nDaysToLoad = Math.Max(1, value); } }



		[Display(Name="Volume Live line Color", Description = "", GroupName = "Volume", Order=2)]
		[XmlIgnore()]
		[Browsable(false)]
		public Brush VolumeLineColor
		{ get { return bVolumeLineColor; } set { bVolumeLineColor = value; } }
		
		[Browsable(false)]
		public string bVolumeLineColorSerialize
		{
			get { return Serialize.BrushToString(bVolumeLineColor); }
			set { bVolumeLineColor = Serialize.StringToBrush(value); }
		}

		[Display(Name="Volume Live Marker size", Description = "", GroupName = "Volume", Order=3)]
		public Int32 VolumeLineSize
		{ get { return nVolumeLineSize; } set { nVolumeLineSize = Math.Max(1, value); } }

		#endregion

		#region Volume Cluster
		/// <summary>
		/// Window length of the rolling mean; 1 makes the line follow each record's price.
		/// </summary>
		[Display(Name="Bars Period", Description = "", GroupName = "Volume Cluster", Order=1)]
		public Int32 BarClusterAverage
		{ get { return nBarClusterAverage; } set { nBarClusterAverage = Math.Max(1, value); } }

		[Display(Name="Cluster Up Color", Description = "", GroupName = "Volume Cluster", Order=2)]
		[XmlIgnore()]
		public Brush VolumeClusterColor
		{ get { return bVolumeClusterColor; } set { bVolumeClusterColor = value; } }
		
		[Browsable(false)]
		public string bbVolumeClusterColorSerialize
		{
			get { return Serialize.BrushToString(bVolumeClusterColor); }
			set { bVolumeClusterColor = Serialize.StringToBrush(value); }
		}

		[Display(Name="Cluster Down Color", Description = "", GroupName = "Volume Cluster", Order=2)]
		[XmlIgnore()]
		public Brush VolumeClusterDownColor
		{ get { return bVolumeClusterDownColor; } set { bVolumeClusterDownColor = value; } }
		
		[Browsable(false)]
		public string bbVolumeClusterDownColorSerialize
		{
			get { return Serialize.BrushToString(bVolumeClusterDownColor); }
			set { bVolumeClusterDownColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="Candle Above Volume Average Line", Description = "", GroupName = "Volume Cluster", Order=2)]
		public Brush CandleAboveVOP
		{ get { return bCandleAboveVOP; } set { bCandleAboveVOP = value; } }
		
		[Browsable(false)]
		public string bCandleAboveVOPSerialize
		{
			get { return Serialize.BrushToString(bCandleAboveVOP); }
			set { bCandleAboveVOP = Serialize.StringToBrush(value); }
		}


		/// <summary>
		/// Applied to plot 1 in Configure.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Volume Cluster", Order = 3)]
		public Int32 VolumeClusterLineWidth
		{ get { return nVolumeClusterLineWidth; } set { nVolumeClusterLineWidth = Math.Max(1, value); } }

		/// <summary>
		/// When off, Configure makes plot 1 transparent, though it is still computed.
		/// </summary>
		[Display(Name="Display Volume Line", Description="Display Volume Average Line",GroupName="Volume Cluster",Order=0)]
		public bool ShowVolumeAverageLine
		{
			get { return bShowVolumeAverageLine; }
			set { bShowVolumeAverageLine = value; }
		}
		#endregion

		// NEW PULLBACK VARIABLES

		[Browsable(false)]
		[Display(Name="Pullback Period Average",Description="Period Average",GroupName="Pullback",Order=3)]
		public Int32 PullBackAverage
		{ get { return nPullBackAverage; } set { nPullBackAverage = Math.Max(1, value); } }

		#endregion
	}
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances already created, looked up by input.
		/// </summary>
		private OBVIVAN_VolumeCluster[] cacheOBVIVAN_VolumeCluster;
		public OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster()
		{
			return OBVIVAN_VolumeCluster(Input);
		}

		/// <summary>
		/// Returns a cached instance whose input matches, otherwise creates one through
		/// CacheIndicator, which adds it to the cache array.
		/// </summary>
		public OBVIVAN_VolumeCluster OBVIVAN_VolumeCluster(ISeries<double> input)
		{
			if (cacheOBVIVAN_VolumeCluster != null)
				for (int idx = 0; idx < cacheOBVIVAN_VolumeCluster.Length; idx++)
					if (cacheOBVIVAN_VolumeCluster[idx] != null && cacheOBVIVAN_VolumeCluster[idx].EqualsInput(input))
						return cacheOBVIVAN_VolumeCluster[idx];
			return CacheIndicator<OBVIVAN_VolumeCluster>(new OBVIVAN_VolumeCluster(), input, ref cacheOBVIVAN_VolumeCluster);
		}
	}
}

#endregion
