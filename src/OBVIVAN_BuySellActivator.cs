/*
 * Plots an oscillator built from the spread between two added data series: the chart's own
 * instrument and a second, user-chosen instrument. On each primary bar it takes the difference of
 * the two closes, and the plotted line is a fast EMA minus a slow EMA of that difference. The line
 * is sign-flipped when the chart symbol starts with "CL". Each time the line changes sign, the
 * plot color switches, and optionally a sound plays, a vertical line is drawn and the background
 * is tinted. The same sign changes close out legs that are stored as BaseLineInfo records and can
 * be written once to a CSV report near the end of the loaded history. Settings can be saved to and
 * reloaded from a one-line CSV template during State.Configure, and the generated factory at the
 * end reuses instances whose key parameters match.
 */
#region Using declarations
using System;
using NinjaTrader.Cbi;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;

using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using System.Windows.Media;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Custom;
using System.Collections.Generic;
using System.IO;
using NinjaTrader.NinjaScript.DrawingTools;

#endregion

namespace NinjaTrader.NinjaScript.Indicators
{

	/// <summary>
	/// Puts the Template group first in the property grid. The platform drives the indicator by
	/// calling OnStateChange, then OnBarUpdate for each bar of each added series.
	/// </summary>
	[CategoryOrder("Template", 0)]

	public class OBVIVAN_BuySellActivator : Indicator
	{
		
		/// <summary>
		/// One finished leg between two sign changes of the plotted line. It holds the close and
		/// time where the leg began, its size in ticks to the close where it ended, the bar period
		/// value, the master instrument name and the name of the trend that ended.
		/// </summary>
		public class BaseLineInfo
		{
			public double BaseLinePrice;
			public DateTime Time;
			public int Ticks;
			public int ChartTimeFrame;
			public string InstrumentName;
			public string TrendName;


			/// <summary>
			/// Copies each argument into the matching field. OnBarUpdate passes the leg's start
			/// price and time, the tick count, tChartTimeFrameInMinutes and the label "Up Trend" or
			/// "Down Trend".
			/// </summary>
			public BaseLineInfo(double dBaseLinePrice, DateTime tPivotTime, int nTicks, int nChartTimeFrame, string sInstrumentName, string sTrend)
			{
				BaseLinePrice = dBaseLinePrice;
				Time = tPivotTime;
				Ticks = nTicks;
				ChartTimeFrame = nChartTimeFrame;
				InstrumentName = sInstrumentName;
				TrendName = sTrend;
			}

		}

		/// <summary>
		/// Legs gathered by OnBarUpdate in the order they close. writeReportCSV reads it and names
		/// the report file after its first entry.
		/// </summary>
		private List<BaseLineInfo> TradeList = new List<BaseLineInfo>();

		/// <summary>
		/// Per-bar spread of the two added series' closes, created in DataLoaded and fed to both
		/// EMA calls.
		/// </summary>
		private Series<double> subtractADVDECL;
		/// <summary>
		/// Set in Configure from BarsPeriod.Value, so it is in the units of the chart's bar type,
		/// not always minutes.
		/// </summary>
		private int tChartTimeFrameInMinutes = 1;
		/// <summary>
		/// True while the line is on the negative side as seen by the alert logic. It makes the
		/// sell and buy alerts fire only on the first bar of each side.
		/// </summary>
		private bool bSoundTriggered;
		/// <summary>
		/// False for a chart whose FullName starts with "CL", where the plotted difference is
		/// negated; true for every other chart.
		/// </summary>
		private bool bUseOilChart;
		/// <summary>
		/// Guards the one-time choice of the starting trend direction in OnBarUpdate.
		/// </summary>
		private bool bInitialized;
		private bool bUpTrend, bDownTrend;
		/// <summary>
		/// Close at the last sign change, from which each leg's tick size is measured. It stays 0
		/// until the first sign change sets it.
		/// </summary>
		private double dBaseLinePrice;
		private DateTime tTimeCrossed;
		/// <summary>
		/// Count of sign changes seen so far. A leg is stored only when this is above zero, since
		/// the first change has no earlier start price.
		/// </summary>
		private int nRecords;
		/// <summary>
		/// Makes the report step in OnBarUpdate run at most once per instance.
		/// </summary>
		private bool bReportWritten = false;

		private bool bDisplayRetraceColor = true;

		private NinjaTrader.Gui.DashStyleHelper eBuyLineStyle = DashStyleHelper.Solid;
		private System.Windows.Media.Brush pBuyColor = System.Windows.Media.Brushes.Green;
		private System.Windows.Media.Brush pSellColor = System.Windows.Media.Brushes.Red;
		private int nBuyLineWidth = 2;
		private System.Windows.Media.Brush pVerticalLineColor = System.Windows.Media.Brushes.Wheat;
		private int nLineWidth = 1;
		private DashStyleHelper eLineStyle = DashStyleHelper.Dash;
		private bool bDisplayVerticalLine = true;
		private bool bPlaySound = true;
		/// <summary>
		/// Name of the second series added in Configure unless InstrumentInput is set. It is also
		/// one of the factory's cache keys and is saved in templates.
		/// </summary>
		private string sInstrumentName = "CL 11-18";
		private bool bShowTrendBackground = false;
		private int nBackGroundOpacity = 10;
		private System.Windows.Media.Brush pUptrendBackgroundColor = System.Windows.Media.Brushes.Green;
		private System.Windows.Media.Brush pDowntrendBackgroundColor = System.Windows.Media.Brushes.Red;

		
		private bool bUseSelectedTime = false;
		/// <summary>
		/// When the selected-time filter is on, only legs with fewer ticks than this are written.
		/// The default lets nearly all of them through.
		/// </summary>
		private int nTickFilterLow = 100000;

		private bool bWriteReport = false;
		private string sReportName = "BuySellActivator Report";

		private bool bSaveTemplate = false;
		private bool bLoadTemplate = false;


		/// <summary>
		/// Routes platform state changes. SetDefaults fills defaults and registers the plot and
		/// zero line. Configure applies templates and adds the two extra series. DataLoaded creates
		/// the spread series that OnBarUpdate writes.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_BuySellActivator";
				// OnBarClose means OnBarUpdate runs once per closed bar, so the sign tests and
				// alerts see only final values.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DrawOnPricePanel							= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				
				FastPeriod									= 19;
				SlowPeriod									= 39;

				IsAutoScale									= false;
				ArePlotsConfigurable 						= false;			
							
				// The single plot, exposed as BuySellLine through Values[0]. Its width and dash
				// style are overwritten in Configure from the line properties.
				AddPlot(new Stroke(System.Windows.Media.Brushes.LimeGreen, DashStyleHelper.Solid, 1), PlotStyle.Line, "BuySellLine");

				// Zero reference line. The plot's sign relative to it drives colors, alerts and
				// leg records.
				AddLine(Brushes.DarkGray, 0, Resource.NinjaScriptIndicatorZeroLine);

				string product_name = @"GarsaLio";
				string company_name = @"LanteNia"; 
				string email_address = @"register@vendor.example";
				string website = @"https://vendor.example";
				
				// Registers the platform's vendor license check for this indicator during
				// SetDefaults.
				VendorLicense(company_name, product_name, website,  email_address);	

			}

			else if (State == State.Configure)
			{
				// Clears the display name once configuration starts.
				Name="";

				// Saving runs before loading, so with both boxes ticked the current values are
				// written first and then read straight back.
				if (bSaveTemplate)
					SaveTemplateParameters();

				if (bLoadTemplate)
					readParameters();


				// Stored in each leg record and used in the report file name.
				tChartTimeFrameInMinutes = BarsPeriod.Value;

				// An instrument chosen in InstrumentInput overwrites InstrumentName (the name the
				// factory is given) and any name loaded from a template a few lines above; with
				// none chosen, that name is the one added.
				if (InstrumentInput != null) sInstrumentName = InstrumentInput.FullName.ToString();


				// Series index 1 is the chart's own instrument again and index 2 is the chosen
				// one; OnBarUpdate subtracts index 2's close from index 1's. Series must be added
				// here in Configure for the platform to load them.
				AddDataSeries(Instrument.FullName);
				AddDataSeries(sInstrumentName);

				// Property values reach the plot here, so changes to BuyLineWidth or BuyLineStyle
				// apply on the next Configure.
				Plots[0].Width = nBuyLineWidth;
				Plots[0].DashStyleHelper = eBuyLineStyle; 

				// Needs a FullName of at least two characters. When it starts with "CL",
				// bUseOilChart becomes false and OnBarUpdate flips the line's sign.
				string sFront2Letters = Instrument.FullName.Substring(0,2);
				if(sFront2Letters=="CL")
				{
					bUseOilChart = false;
				}
				else
				{
					bUseOilChart = true;
				}


				// This second pass runs after the series and plot settings above. Anything it
				// reads only reaches code that reads the fields later, such as OnBarUpdate.
				if (bSaveTemplate)
					SaveTemplateParameters();

				if (bLoadTemplate)
					readParameters();
			}
			else if (State == State.DataLoaded)
			{
				// Series<double>(this) is synced to the primary bars, so its [0] slot lines up
				// with the primary bar being processed.
				subtractADVDECL	= new Series<double>(this);
			}
		}

		/// <summary>
		/// On each primary bar, writes the spread and computes the line. It then colors the plot
		/// and fires alerts on sign changes, and tracks trend legs into TradeList.
		/// </summary>
		protected override void OnBarUpdate()
		{

			// Runs before the BarsInProgress filter, so CurrentBar and Bars belong to whichever
			// series is updating. The first update that reaches index Count - 2 of its own series
			// triggers the report. bReportWritten blocks any repeat, even when WriteReport is off.
			if (CurrentBar == Bars.Count - 2 && !bReportWritten)
			{
				if (bWriteReport)
					writeReportCSV();

				bReportWritten = true;
			}

			// Only primary bars go on, and only once all three series have at least one bar;
			// otherwise Closes[1][0] and Closes[2][0] would have nothing to read.
			if(BarsInProgress != 0 || CurrentBars[0] < 0 || CurrentBars[1] < 0 || CurrentBars[2] < 0)
				return;




			// For example, closes of 70.50 on series 1 and 68.20 on series 2 store 2.30.
			subtractADVDECL[0] = Closes[1][0] - Closes[2][0];



			if (bUseOilChart)
			{
				// Fast EMA minus slow EMA of the spread. With the default periods 19 and 39, a
				// fast value of 2.40 and a slow value of 2.25 plot 0.15.
				BuySellLine[0] = EMA(subtractADVDECL, FastPeriod)[0] - EMA(subtractADVDECL, SlowPeriod)[0];
				
			}
			else
			{
				// The same difference negated for "CL" charts, so the 2.40 and 2.25 case plots
				// -0.15.
				BuySellLine[0] = -1 * (EMA(subtractADVDECL, FastPeriod)[0] - EMA(subtractADVDECL, SlowPeriod)[0]);
				
			}

			if (bShowTrendBackground)
			{
				// Values strictly between -0.001 and 0.001 set no tint for that bar.
				if (BuySellLine[0] >= 0.001)
				{
					// The chosen brush may be a shared frozen one, so it is cloned before the
					// opacity change. The clone is frozen again so it can be used off the thread
					// that made it. An opacity setting of 10 gives 0.1.
					BackBrushAll = pUptrendBackgroundColor;
					Brush fillBrush = BackBrushAll.Clone();
					fillBrush.Opacity = nBackGroundOpacity / 100.0;
					fillBrush.Freeze();
					BackBrushAll = fillBrush;
				}
				else if (BuySellLine[0] <= -0.001)
				{
					BackBrushAll = pDowntrendBackgroundColor;
					Brush fillBrush = BackBrushAll.Clone();
					fillBrush.Opacity = nBackGroundOpacity / 100.0;
					fillBrush.Freeze();
					BackBrushAll = fillBrush;
				}
			}


			// A sign change is read from bSoundTriggered: the first negative bar after a
			// non-negative one fires the sell alert and sets the flag. Since the flag starts
			// false, a negative first bar counts as a change but a non-negative one does not.
			if (BuySellLine[0] < 0)
			{
				PlotBrushes[0][0] = pSellColor;
				if (!bSoundTriggered)
				{
					if (bPlaySound)
						base.PlaySound(SellSoundFile);


					bSoundTriggered = true;

					if (bDisplayVerticalLine)
					{
						// The tag includes the bar index, so each crossing keeps its own line
						// instead of moving one shared object.
						Draw.VerticalLine(this, "cross" + CurrentBar, Time[0], pVerticalLineColor, eLineStyle, nLineWidth);
					}

				}
			}
			else 
			{
				// Zero counts as the buy side here, while the trend tracking below treats zero as
				// a turn down.
				PlotBrushes[0][0] = pBuyColor;
				if (bSoundTriggered)
				{
					if (bPlaySound)
						base.PlaySound(BuySoundFile);


					bSoundTriggered = false;


					if (bDisplayVerticalLine)
					{
						Draw.VerticalLine(this, "cross" + CurrentBar, Time[0], pVerticalLineColor, eLineStyle, nLineWidth);
					}





				}
			}

			// Trend legs start after the first two bars. The up and down tests run one after the
			// other, so a value of exactly zero while up turns the trend down and then straight
			// back up on the same bar, storing two legs.
			if(CurrentBar > 1)
			{
				if(!bInitialized)
				{
					// Zero at the start counts as a down trend, which the second test below then
					// turns up at once.
					if(BuySellLine[0] > 0)
					{
						bUpTrend = true;
						bDownTrend = false;
					}
					else
					{
						bUpTrend = false;
						bDownTrend = true;
					}
					
					bInitialized = true;
				}
				
				if(bUpTrend && BuySellLine[0] <= 0)
				{
					bUpTrend = false;
					bDownTrend = true;
					
					// Tick distance of the leg that just ended, truncated. A start of 70.00, a
					// close of 70.37 and a TickSize of 0.01 give 37.
					int tTicks = (int) Math.Abs((dBaseLinePrice - Close[0]) / TickSize);

					// The first sign change only sets the start point, because dBaseLinePrice is
					// still 0 and no leg has begun.
					if (nRecords > 0)
					{
						// The label names the trend that just ended; the price and time are those
						// of its start.
						TradeList.Add(new BaseLineInfo(dBaseLinePrice, tTimeCrossed, tTicks, tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Up Trend"));
					}
					nRecords++;
					
					// The current bar becomes the start of the new leg.
					dBaseLinePrice = Close[0];
					tTimeCrossed = Time[0];
				}
				if(bDownTrend && BuySellLine[0] >= 0)
				{
					bUpTrend = true;
					bDownTrend = false;



					int tTicks = (int) Math.Abs((dBaseLinePrice - Close[0]) / TickSize);

					if (nRecords > 0)
					{
						TradeList.Add(new BaseLineInfo(dBaseLinePrice, tTimeCrossed, tTicks, tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Down Trend"));
					}
					nRecords++;
					
					dBaseLinePrice = Close[0];
					tTimeCrossed = Time[0];
				}
			}



		}
		
		/// <summary>
		/// Writes the TradeList legs as CSV rows under the user profile's Documents folder,
		/// creating the folder if needed; with no legs it writes nothing. The file is named from
		/// sReportName plus the first leg's instrument and period, and it is replaced on each run.
		/// </summary>
		public void writeReportCSV()
		{
			string userFiles = Environment.ExpandEnvironmentVariables("%userprofile%");

			string sTempFolder = System.IO.Path.Combine(userFiles, @"Documents\ABC123STATISTICS");

			if (!Directory.Exists(sTempFolder))
			{
				Directory.CreateDirectory(sTempFolder);
			}

			string sInfo = "";

			if (TradeList.Count > 0)
			{
				// StreamWriter given only a path overwrites an existing file of that name.
				StreamWriter writer3 = new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123STATISTICS\" + sReportName + " " + TradeList[0].InstrumentName + " " + TradeList[0].ChartTimeFrame + ".csv"));
				
				string tDate = "";

				for (int i = 0; i < TradeList.Count; i++)
				{
					// Only the hour parts are compared, both strictly. With an open hour of 9 and
					// a close hour of 16, legs starting at hours 10 through 15 pass, and their
					// tick count must also be below nTickFilterLow.
					if (bUseSelectedTime)
					{
						if (TradeList[i].Time.Hour > dMarketOpen.Hour)
						{
							if (TradeList[i].Time.Hour < dMarketClose.Hour)
							{
								

								// Date parts are not zero-padded, so the month and day may be one
								// or two digits.
								tDate = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day;

								if (nTickFilterLow > TradeList[i].Ticks)
								{

									// Row order is start price, date, hour:minute, ticks, bar
									// period, instrument, trend. The minute is unpadded too, so
									// hour 9 and minute 5 print as 9:5.
									sInfo = TradeList[i].BaseLinePrice.ToString() + "," + tDate + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].Ticks + "," + TradeList[i].ChartTimeFrame + "," + TradeList[i].InstrumentName + "," + TradeList[i].TrendName;

									writer3.WriteLine(sInfo);
								}
							}

						}

					}
					else
					{
						tDate = TradeList[i].Time.Year + "-" + TradeList[i].Time.Month + "-" + TradeList[i].Time.Day;


						sInfo = TradeList[i].BaseLinePrice.ToString() + "," + tDate + "," + TradeList[i].Time.Hour + ":" + TradeList[i].Time.Minute + "," + TradeList[i].Ticks + "," + TradeList[i].ChartTimeFrame + "," + TradeList[i].InstrumentName + "," + TradeList[i].TrendName;


						writer3.WriteLine(sInfo);

					}
				}


				writer3.Close();

			}

		}


		#region Properties		



		/// <summary>
		/// Hidden from the grid and not read by the drawing code in OnBarUpdate.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Retrace", GroupName = "Color Parameters", Order = 1)]
		[Browsable(false)]
		public bool DisplayRetraceColor
		{
			get { return bDisplayRetraceColor; }
			set { bDisplayRetraceColor = value; }
		}


		/// <summary>
		/// Brushes are XmlIgnore'd and saved through the string companion below, which round-trips
		/// via the platform's Serialize helpers.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Buy Color", GroupName = "Color Parameters", Order = 2)]
		[XmlIgnore()]
		public System.Windows.Media.Brush BuyColor
		{
			get { return pBuyColor; }
			set { pBuyColor = value; }
		}

		/// <summary>
		/// Hidden from the grid; this string form is what workspaces store for BuyColor.
		/// </summary>
		[Browsable(false)]
		public string pBuyColorSerialize
		{
			get { return Serialize.BrushToString(pBuyColor); }
			set { pBuyColor = Serialize.StringToBrush(value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Sell Color", GroupName = "Color Parameters", Order = 3)]
		[XmlIgnore()]
		public System.Windows.Media.Brush SellColor
		{
			get { return pSellColor; }
			set { pSellColor = value; }
		}

		[Browsable(false)]
		public string pSellColorSerialize
		{
			get { return Serialize.BrushToString(pSellColor); }
			set { pSellColor = Serialize.StringToBrush(value); }
		}



		/// <summary>
		/// A factory parameter and cache key, also applied to the plot in Configure.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Color Parameters", Order = 4)]
		[NinjaScriptProperty]
		public NinjaTrader.Gui.DashStyleHelper BuyLineStyle
		{
			get { return eBuyLineStyle; }
			set { eBuyLineStyle = value; }
		}

		
		[Display(Name="Line Width", Order = 5, GroupName = "Color Parameters")]
		public int BuyLineWidth
		{
			get { return nBuyLineWidth; }
			// Values below 1 are raised to 1. readParameters sets the field directly and skips
			// this.
			set { nBuyLineWidth = Math.Max(1, value); }
		}

		


		[XmlIgnore()]
		[Display(Name="Line Color", GroupName = "Vertical Line", Order=2, Description="")]
		public System.Windows.Media.Brush VerticalLineColor
		{
			get { return pVerticalLineColor; }
			set { pVerticalLineColor = value; }
		}

		[Browsable(false)]
		public string pVerticalLineColorSerialize
		{
			get { return Serialize.BrushToString(pVerticalLineColor); }
			set { pVerticalLineColor = Serialize.StringToBrush(value); }
		}

		[Display(Name="Line Width", GroupName = "Vertical Line", Order=4)]
		public int LineWidth
		{
			get { return nLineWidth; }
			set { nLineWidth = Math.Max(1, value); }
		}


		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Vertical Line", Order = 3)]
		public NinjaTrader.Gui.DashStyleHelper LineStyle
		{
			get { return eLineStyle; }
			set { eLineStyle = value; }
		}


		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Vertical Line", GroupName = "Vertical Line", Order = 0)]
		public bool DisplayVerticalLine
		{
			get { return bDisplayVerticalLine; }
			set { bDisplayVerticalLine = value; }
		}




		/// <summary>
		/// Range keeps the value at 1 or above in the grid. This and SlowPeriod are factory
		/// parameters and cache keys.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "FastPeriod", GroupName = "NinjaScriptParameters", Order = 0)]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int FastPeriod
		{ get; set; }

		[Display(ResourceType = typeof(Custom.Resource), Name = "SlowPeriod", GroupName = "NinjaScriptParameters", Order = 1)]
		[Range(1, int.MaxValue)]
		[NinjaScriptProperty]
		public int SlowPeriod
		{ get; set; }

		



		/// <summary>
		/// A factory parameter and cache key. When false, sign changes still set bSoundTriggered
		/// and draw lines; only the sound is skipped.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Play Sound", GroupName = "Sounds", Order = 1)]
		public bool PlaySound
		{
			get { return bPlaySound; }
			set { bPlaySound = value; }
		}

		/// <summary>
		/// Passed to PlaySound on the first non-negative bar after a negative run.
		/// </summary>
		[Display(Name="Buy Alert sound", GroupName = "Sounds", Order=2)]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		public string BuySoundFile
		{ get; set; }

		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
		[Display(Name="Sell Alert sound", GroupName = "Sounds", Order=3)]
		public string SellSoundFile
		{ get; set; }



		



		/// <summary>
		/// When set, its FullName replaces InstrumentName in Configure as the second series.
		/// </summary>
		[Display(Name = "Select Instrument", GroupName = "Instrument", Order = 0)]
		[TypeConverter(typeof(NinjaTrader.Gui.Tools.InstrumentSelector))]
		public Instrument InstrumentInput
		{ get; set; }



		/// <summary>
		/// Hidden from the grid but kept as a NinjaScriptProperty so the factory and cache can key
		/// on it.
		/// </summary>
		[NinjaScriptProperty]
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Current Instrument", GroupName = "Instrument", Order = 5)]
		public string InstrumentName
		{
			get { return sInstrumentName; }
			set { sInstrumentName = value; }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 2)]
		public int BackGroundOpacity
		{
			get { return nBackGroundOpacity; }
			// Only negative values are clamped. The value is divided by 100 for the brush opacity.
			set { nBackGroundOpacity = Math.Max(0, value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Uptrend Background Color", GroupName = "Trend Background", Order = 3)]
		[XmlIgnore()]
		public System.Windows.Media.Brush UptrendBackgroundColor
		{
			get { return pUptrendBackgroundColor; }
			set { pUptrendBackgroundColor = value; }
		}

		[Browsable(false)]
		public string pUptrendBackgroundColorSerialize
		{
			get { return Serialize.BrushToString(pUptrendBackgroundColor); }
			set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Downtrend Background Color", GroupName = "Trend Background", Order = 4)]
		[XmlIgnore()]
		public System.Windows.Media.Brush DowntrendBackgroundColor
		{
			get { return pDowntrendBackgroundColor; }
			set { pDowntrendBackgroundColor = value; }
		}

		[Browsable(false)]
		public string pDowntrendBackgroundColorSerialize
		{
			get { return Serialize.BrushToString(pDowntrendBackgroundColor); }
			set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
		}


		#region Plots

		
		/// <summary>
		/// The plot values. OnBarUpdate writes [0] and reads it back for the sign tests.
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> BuySellLine
		{
			get { return Values[0]; }
		}




		

		/// <summary>
		/// With the Market Hours group hidden, these are set only by code or stored settings.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 1)]
		[Browsable(false)]
		public bool UseSelectedTime
		{
			get { return bUseSelectedTime; }
			set { bUseSelectedTime = value; }
		}


		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
		[Browsable(false)]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketOpen { get; set; }


		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
		[Browsable(false)]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketClose { get; set; }







		[Display(ResourceType = typeof(Custom.Resource), Name = "Tick Filter Low", GroupName = "Market Hours", Order = 4)]
		[Browsable(false)]
		public int TickFilterLow
		{
			get { return nTickFilterLow; }
			// Clamped at zero. A value of zero filters out every leg when the time filter is on,
			// since no tick count is below it.
			set { nTickFilterLow = Math.Max(0, value); }
		}


		[Display(ResourceType = typeof(Custom.Resource), Name = "Write Report", GroupName = "Report", Order = 1)]
		[Browsable(false)]
		public bool WriteReport
		{
			get { return bWriteReport; }
			set { bWriteReport = value; }
		}


		/// <summary>
		/// Also names the template file, so changing it switches which template is saved and
		/// loaded.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
		[Browsable(false)]
		public string ReportName
		{
			get { return sReportName; }
			set { sReportName = value; }
		}


		#endregion

		/// <summary>
		/// When true, Configure writes the current settings to the template file.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Save Template", GroupName="Template", Order = 1)]
		public bool SaveTemplate
		{
			get { return bSaveTemplate; }
			set { bSaveTemplate = value; }
		}


		/// <summary>
		/// When true, Configure reads the template file over the current settings.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
		public bool LoadTemplate
		{
			get { return bLoadTemplate; }
			set { bLoadTemplate = value; }
		}

		




		/// <summary>
		/// Writes one comma-separated line of 18 settings to the template file in Documents,
		/// creating the folder if needed and replacing any earlier file. Brushes go out through
		/// their ToString form and enums through their names, which FindColor and
		/// FindDashStyleValue turn back. readParameters expects this exact field order.
		/// </summary>
		public void SaveTemplateParameters()
		{

			string userFiles = Environment.ExpandEnvironmentVariables("%userprofile%");

			string sTempFolder = System.IO.Path.Combine(userFiles, @"Documents\ABC123IndicatorTemplates");

			if (!Directory.Exists(sTempFolder))
			{
				Directory.CreateDirectory(sTempFolder);
			}


			string rVal = "";

			StreamWriter writer = new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_BuySellActivator" +  ".csv"));



			// Null sound paths print as empty fields. A comma inside a path or instrument name
			// adds a field and shifts every later index on reading.
			rVal = pBuyColor + ","
				+ pSellColor + ","+ eBuyLineStyle+ "," + nBuyLineWidth + "," + pVerticalLineColor + "," + nLineWidth + ","+eLineStyle+ "," + bDisplayVerticalLine + ","
				+ FastPeriod + "," + SlowPeriod + "," + bPlaySound + "," + BuySoundFile + "," + SellSoundFile + "," + sInstrumentName + "," + bShowTrendBackground + "," + nBackGroundOpacity + "," + pUptrendBackgroundColor + "," + pDowntrendBackgroundColor
				;

			writer.WriteLine(rVal);


			writer.Close();


		}



		/// <summary>
		/// Reads the first line of the template file back into the fields by position. It returns
		/// false when the file is missing and true after a full read. Values go into fields
		/// directly, so the property clamps do not apply, and a line with fewer than 18 fields
		/// throws.
		/// </summary>
		public bool readParameters()
		{

			string[] parts;

			char[] delimiterChars = { ',' };

			string sFileName = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), @"Documents\ABC123IndicatorTemplates\" + sReportName + " " + "OBVIVAN_BuySellActivator" +  ".csv");

			if (!System.IO.File.Exists(sFileName))
				return false;

			StreamReader reader = new StreamReader(sFileName);

			String text = reader.ReadLine();

			// Blank fields are kept, so an empty sound file path reads back empty and every later
			// index stays in place. An empty file makes text null, and Split then throws.
			parts = text.Split(delimiterChars, System.StringSplitOptions.None);



			// Colors not in FindColor's table come back as Green.
			pBuyColor = FindColor(parts[0]);
			pSellColor = FindColor(parts[1]);

			eBuyLineStyle = FindDashStyleValue(parts[2]);
			nBuyLineWidth = int.Parse(parts[3]);

			pVerticalLineColor = FindColor(parts[4]);
			nLineWidth = int.Parse(parts[5]);
			eLineStyle = FindDashStyleValue(parts[6]);
			bDisplayVerticalLine = bool.Parse(parts[7]);

			// These two go through the properties, but the Range attribute does not check values
			// set from code.
			FastPeriod = int.Parse(parts[8]);

			SlowPeriod = int.Parse(parts[9]);

			bPlaySound = bool.Parse(parts[10]);

			BuySoundFile = parts[11];
			SellSoundFile = parts[12];

			sInstrumentName = parts[13];

			bShowTrendBackground = bool.Parse(parts[14]);
			nBackGroundOpacity = int.Parse(parts[15]);
			pUptrendBackgroundColor = FindColor(parts[16]);
			pDowntrendBackgroundColor = FindColor(parts[17]);

			reader.Close();
			return true;
		}

		/// <summary>
		/// Maps an enum name back to its DashStyleHelper value. The checks are independent ifs on
		/// exact, case-sensitive matches, and any other text, including empty, gives Solid.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper rval = DashStyleHelper.Solid;

			if(sEnumType=="Solid")
			{
				rval = DashStyleHelper.Solid;
			}
			if(sEnumType=="Dash")
			{
				rval = DashStyleHelper.Dash;
			}
			if(sEnumType=="DashDotDot")
			{
				rval = DashStyleHelper.DashDotDot;
			}
			if(sEnumType=="Dot")
			{
				rval = DashStyleHelper.Dot;
			}
			if(sEnumType=="DashDot")
			{
				rval = DashStyleHelper.DashDot;
			}
			
			return rval;
		}

		
		
		/// <summary>
		/// Same pattern for PlotStyle names, defaulting to Line for anything unmatched.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle rval = PlotStyle.Line;

			if(sEnumType=="Line")
			{
				rval = PlotStyle.Line;
			}
			if(sEnumType=="Bar")
			{
				rval = PlotStyle.Bar;
			}
			if(sEnumType=="Block")
			{
				rval = PlotStyle.Block;
			}
			if(sEnumType=="Cross")
			{
				rval = PlotStyle.Cross;
			}
			if(sEnumType=="Dot")
			{
				rval = PlotStyle.Dot;
			}
			
			
			
			if(sEnumType=="Hash")
			{
				rval = PlotStyle.Hash;
			}
			if(sEnumType=="HLine")
			{
				rval = PlotStyle.HLine;
			}
			if(sEnumType=="Square")
			{
				rval = PlotStyle.Square;
			}
			if(sEnumType=="TriangleDown")
			{
				rval = PlotStyle.TriangleDown;
			}
			if(sEnumType=="TriangleLeft")
			{
				rval = PlotStyle.TriangleLeft;
			}
			if(sEnumType=="TriangleRight")
			{
				rval = PlotStyle.TriangleRight;
			}
			if(sEnumType=="TriangleUp")
			{
				rval = PlotStyle.TriangleUp;
			}
			
			
			
			
			
			return rval;
		}

		/// <summary>
		/// Maps the ARGB hex text that a named WPF brush prints back to that shared brush, by
		/// exact, case-sensitive string match. Every if runs, so where two names share one string
		/// the later one wins: Cyan over Aqua, Magenta over Fuchsia. Any other text, such as a
		/// custom or non-solid brush, returns Green.
		/// </summary>
		public System.Windows.Media.Brush FindColor(string sColor)
		{
			System.Windows.Media.Brush rVal = System.Windows.Media.Brushes.Green;

			if (sColor == "#FFF0F8FF")
			{
				rVal = System.Windows.Media.Brushes.AliceBlue;
			}
			if (sColor == "#FFFAEBD7")
			{
				rVal = System.Windows.Media.Brushes.AntiqueWhite;
			}
			if (sColor == "#FF00FFFF")
			{
				rVal = System.Windows.Media.Brushes.Aqua;
			}
			if (sColor == "#FF7FFFD4")
			{
				rVal = System.Windows.Media.Brushes.Aquamarine;
			}
			if (sColor == "#FFF0FFFF")
			{
				rVal = System.Windows.Media.Brushes.Azure;
			}
			if (sColor == "#FFF5F5DC")
			{
				rVal = System.Windows.Media.Brushes.Beige;
			}
			if (sColor == "#FFFFE4C4")
			{
				rVal = System.Windows.Media.Brushes.Bisque;
			}
			if (sColor == "#FF000000")
			{
				rVal = System.Windows.Media.Brushes.Black;
			}
			if (sColor == "#FFFFEBCD")
			{
				rVal = System.Windows.Media.Brushes.BlanchedAlmond;
			}
			if (sColor == "#FF0000FF")
			{
				rVal = System.Windows.Media.Brushes.Blue;
			}
			if (sColor == "#FF8A2BE2")
			{
				rVal = System.Windows.Media.Brushes.BlueViolet;
			}
			if (sColor == "#FFA52A2A")
			{
				rVal = System.Windows.Media.Brushes.Brown;
			}
			if (sColor == "#FFDEB887")
			{
				rVal = System.Windows.Media.Brushes.BurlyWood;
			}
			if (sColor == "#FF5F9EA0")
			{
				rVal = System.Windows.Media.Brushes.CadetBlue;
			}
			if (sColor == "#FF7FFF00")
			{
				rVal = System.Windows.Media.Brushes.Chartreuse;
			}
			if (sColor == "#FFD2691E")
			{
				rVal = System.Windows.Media.Brushes.Chocolate;
			}
			if (sColor == "#FFFF7F50")
			{
				rVal = System.Windows.Media.Brushes.Coral;
			}
			if (sColor == "#FF6495ED")
			{
				rVal = System.Windows.Media.Brushes.CornflowerBlue;
			}
			if (sColor == "#FFFFF8DC")
			{
				rVal = System.Windows.Media.Brushes.Cornsilk;
			}
			if (sColor == "#FFDC143C")
			{
				rVal = System.Windows.Media.Brushes.Crimson;
			}
			if (sColor == "#FF00FFFF")
			{
				rVal = System.Windows.Media.Brushes.Cyan;
			}
			if (sColor == "#FF00008B")
			{
				rVal = System.Windows.Media.Brushes.DarkBlue;
			}
			if (sColor == "#FF008B8B")
			{
				rVal = System.Windows.Media.Brushes.DarkCyan;
			}
			if (sColor == "#FFB8860B")
			{
				rVal = System.Windows.Media.Brushes.DarkGoldenrod;
			}
			if (sColor == "#FFA9A9A9")
			{
				rVal = System.Windows.Media.Brushes.DarkGray;
			}
			if (sColor == "#FF006400")
			{
				rVal = System.Windows.Media.Brushes.DarkGreen;
			}
			if (sColor == "#FFBDB76B")
			{
				rVal = System.Windows.Media.Brushes.DarkKhaki;
			}
			if (sColor == "#FF8B008B")
			{
				rVal = System.Windows.Media.Brushes.DarkMagenta;
			}
			if (sColor == "#FF556B2F")
			{
				rVal = System.Windows.Media.Brushes.DarkOliveGreen;
			}
			if (sColor == "#FFFF8C00")
			{
				rVal = System.Windows.Media.Brushes.DarkOrange;
			}
			if (sColor == "#FF9932CC")
			{
				rVal = System.Windows.Media.Brushes.DarkOrchid;
			}
			if (sColor == "#FF8B0000")
			{
				rVal = System.Windows.Media.Brushes.DarkRed;
			}
			if (sColor == "#FFE9967A")
			{
				rVal = System.Windows.Media.Brushes.DarkSalmon;
			}
			if (sColor == "#FF8FBC8F")
			{
				rVal = System.Windows.Media.Brushes.DarkSeaGreen;
			}
			if (sColor == "#FF483D8B")
			{
				rVal = System.Windows.Media.Brushes.DarkSlateBlue;
			}
			if (sColor == "#FF2F4F4F")
			{
				rVal = System.Windows.Media.Brushes.DarkSlateGray;
			}
			if (sColor == "#FF00CED1")
			{
				rVal = System.Windows.Media.Brushes.DarkTurquoise;
			}
			if (sColor == "#FF9400D3")
			{
				rVal = System.Windows.Media.Brushes.DarkViolet;
			}
			if (sColor == "#FFFF1493")
			{
				rVal = System.Windows.Media.Brushes.DeepPink;
			}
			if (sColor == "#FF00BFFF")
			{
				rVal = System.Windows.Media.Brushes.DeepSkyBlue;
			}
			if (sColor == "#FF696969")
			{
				rVal = System.Windows.Media.Brushes.DimGray;
			}
			if (sColor == "#FF1E90FF")
			{
				rVal = System.Windows.Media.Brushes.DodgerBlue;
			}
			if (sColor == "#FFB22222")
			{
				rVal = System.Windows.Media.Brushes.Firebrick;
			}
			if (sColor == "#FFFFFAF0")
			{
				rVal = System.Windows.Media.Brushes.FloralWhite;
			}
			if (sColor == "#FF228B22")
			{
				rVal = System.Windows.Media.Brushes.ForestGreen;
			}
			if (sColor == "#FFFF00FF")
			{
				rVal = System.Windows.Media.Brushes.Fuchsia;
			}
			if (sColor == "#FFDCDCDC")
			{
				rVal = System.Windows.Media.Brushes.Gainsboro;
			}
			if (sColor == "#FFF8F8FF")
			{
				rVal = System.Windows.Media.Brushes.GhostWhite;
			}
			if (sColor == "#FFFFD700")
			{
				rVal = System.Windows.Media.Brushes.Gold;
			}
			if (sColor == "#FFDAA520")
			{
				rVal = System.Windows.Media.Brushes.Goldenrod;
			}
			if (sColor == "#FF808080")
			{
				rVal = System.Windows.Media.Brushes.Gray;
			}
			if (sColor == "#FF008000")
			{
				rVal = System.Windows.Media.Brushes.Green;
			}
			if (sColor == "#FFADFF2F")
			{
				rVal = System.Windows.Media.Brushes.GreenYellow;
			}
			if (sColor == "#FFF0FFF0")
			{
				rVal = System.Windows.Media.Brushes.Honeydew;
			}
			if (sColor == "#FFFF69B4")
			{
				rVal = System.Windows.Media.Brushes.HotPink;
			}
			if (sColor == "#FFCD5C5C")
			{
				rVal = System.Windows.Media.Brushes.IndianRed;
			}
			if (sColor == "#FF4B0082")
			{
				rVal = System.Windows.Media.Brushes.Indigo;
			}
			if (sColor == "#FFFFFFF0")
			{
				rVal = System.Windows.Media.Brushes.Ivory;
			}
			if (sColor == "#FFF0E68C")
			{
				rVal = System.Windows.Media.Brushes.Khaki;
			}
			if (sColor == "#FFE6E6FA")
			{
				rVal = System.Windows.Media.Brushes.Lavender;
			}
			if (sColor == "#FFFFF0F5")
			{
				rVal = System.Windows.Media.Brushes.LavenderBlush;
			}
			if (sColor == "#FF7CFC00")
			{
				rVal = System.Windows.Media.Brushes.LawnGreen;
			}
			if (sColor == "#FFFFFACD")
			{
				rVal = System.Windows.Media.Brushes.LemonChiffon;
			}
			if (sColor == "#FFADD8E6")
			{
				rVal = System.Windows.Media.Brushes.LightBlue;
			}
			if (sColor == "#FFF08080")
			{
				rVal = System.Windows.Media.Brushes.LightCoral;
			}
			if (sColor == "#FFE0FFFF")
			{
				rVal = System.Windows.Media.Brushes.LightCyan;
			}
			if (sColor == "#FFFAFAD2")
			{
				rVal = System.Windows.Media.Brushes.LightGoldenrodYellow;
			}
			if (sColor == "#FFD3D3D3")
			{
				rVal = System.Windows.Media.Brushes.LightGray;
			}
			if (sColor == "#FF90EE90")
			{
				rVal = System.Windows.Media.Brushes.LightGreen;
			}
			if (sColor == "#FFFFB6C1")
			{
				rVal = System.Windows.Media.Brushes.LightPink;
			}
			if (sColor == "#FFFFA07A")
			{
				rVal = System.Windows.Media.Brushes.LightSalmon;
			}
			if (sColor == "#FF20B2AA")
			{
				rVal = System.Windows.Media.Brushes.LightSeaGreen;
			}
			if (sColor == "#FF87CEFA")
			{
				rVal = System.Windows.Media.Brushes.LightSkyBlue;
			}
			if (sColor == "#FF778899")
			{
				rVal = System.Windows.Media.Brushes.LightSlateGray;
			}
			if (sColor == "#FFB0C4DE")
			{
				rVal = System.Windows.Media.Brushes.LightSteelBlue;
			}
			if (sColor == "#FFFFFFE0")
			{
				rVal = System.Windows.Media.Brushes.LightYellow;
			}
			if (sColor == "#FF00FF00")
			{
				rVal = System.Windows.Media.Brushes.Lime;
			}
			if (sColor == "#FF32CD32")
			{
				rVal = System.Windows.Media.Brushes.LimeGreen;
			}
			if (sColor == "#FFFAF0E6")
			{
				rVal = System.Windows.Media.Brushes.Linen;
			}
			if (sColor == "#FFFF00FF")
			{
				rVal = System.Windows.Media.Brushes.Magenta;
			}
			if (sColor == "#FF800000")
			{
				rVal = System.Windows.Media.Brushes.Maroon;
			}
			if (sColor == "#FF66CDAA")
			{
				rVal = System.Windows.Media.Brushes.MediumAquamarine;
			}
			if (sColor == "#FF0000CD")
			{
				rVal = System.Windows.Media.Brushes.MediumBlue;
			}
			if (sColor == "#FFBA55D3")
			{
				rVal = System.Windows.Media.Brushes.MediumOrchid;
			}
			if (sColor == "#FF9370DB")
			{
				rVal = System.Windows.Media.Brushes.MediumPurple;
			}
			if (sColor == "#FF3CB371")
			{
				rVal = System.Windows.Media.Brushes.MediumSeaGreen;
			}
			if (sColor == "#FF7B68EE")
			{
				rVal = System.Windows.Media.Brushes.MediumSlateBlue;
			}
			if (sColor == "#FF00FA9A")
			{
				rVal = System.Windows.Media.Brushes.MediumSpringGreen;
			}
			if (sColor == "#FF48D1CC")
			{
				rVal = System.Windows.Media.Brushes.MediumTurquoise;
			}
			if (sColor == "#FFC71585")
			{
				rVal = System.Windows.Media.Brushes.MediumVioletRed;
			}
			if (sColor == "#FF191970")
			{
				rVal = System.Windows.Media.Brushes.MidnightBlue;
			}
			if (sColor == "#FFF5FFFA")
			{
				rVal = System.Windows.Media.Brushes.MintCream;
			}
			if (sColor == "#FFFFE4E1")
			{
				rVal = System.Windows.Media.Brushes.MistyRose;
			}
			if (sColor == "#FFFFE4B5")
			{
				rVal = System.Windows.Media.Brushes.Moccasin;
			}
			if (sColor == "#FFFFDEAD")
			{
				rVal = System.Windows.Media.Brushes.NavajoWhite;
			}
			if (sColor == "#FF000080")
			{
				rVal = System.Windows.Media.Brushes.Navy;
			}
			if (sColor == "#FFFDF5E6")
			{
				rVal = System.Windows.Media.Brushes.OldLace;
			}
			if (sColor == "#FF808000")
			{
				rVal = System.Windows.Media.Brushes.Olive;
			}
			if (sColor == "#FF6B8E23")
			{
				rVal = System.Windows.Media.Brushes.OliveDrab;
			}
			if (sColor == "#FFFFA500")
			{
				rVal = System.Windows.Media.Brushes.Orange;
			}
			if (sColor == "#FFFF4500")
			{
				rVal = System.Windows.Media.Brushes.OrangeRed;
			}
			if (sColor == "#FFDA70D6")
			{
				rVal = System.Windows.Media.Brushes.Orchid;
			}
			if (sColor == "#FFEEE8AA")
			{
				rVal = System.Windows.Media.Brushes.PaleGoldenrod;
			}
			if (sColor == "#FF98FB98")
			{
				rVal = System.Windows.Media.Brushes.PaleGreen;
			}
			if (sColor == "#FFAFEEEE")
			{
				rVal = System.Windows.Media.Brushes.PaleTurquoise;
			}
			if (sColor == "#FFDB7093")
			{
				rVal = System.Windows.Media.Brushes.PaleVioletRed;
			}
			if (sColor == "#FFFFEFD5")
			{
				rVal = System.Windows.Media.Brushes.PapayaWhip;
			}
			if (sColor == "#FFFFDAB9")
			{
				rVal = System.Windows.Media.Brushes.PeachPuff;
			}
			if (sColor == "#FFCD853F")
			{
				rVal = System.Windows.Media.Brushes.Peru;
			}
			if (sColor == "#FFFFC0CB")
			{
				rVal = System.Windows.Media.Brushes.Pink;
			}
			if (sColor == "#FFDDA0DD")
			{
				rVal = System.Windows.Media.Brushes.Plum;
			}
			if (sColor == "#FFB0E0E6")
			{
				rVal = System.Windows.Media.Brushes.PowderBlue;
			}
			if (sColor == "#FF800080")
			{
				rVal = System.Windows.Media.Brushes.Purple;
			}
			if (sColor == "#FFFF0000")
			{
				rVal = System.Windows.Media.Brushes.Red;
			}
			if (sColor == "#FFBC8F8F")
			{
				rVal = System.Windows.Media.Brushes.RosyBrown;
			}
			if (sColor == "#FF4169E1")
			{
				rVal = System.Windows.Media.Brushes.RoyalBlue;
			}
			if (sColor == "#FF8B4513")
			{
				rVal = System.Windows.Media.Brushes.SaddleBrown;
			}
			if (sColor == "#FFFA8072")
			{
				rVal = System.Windows.Media.Brushes.Salmon;
			}
			if (sColor == "#FFF4A460")
			{
				rVal = System.Windows.Media.Brushes.SandyBrown;
			}
			if (sColor == "#FF2E8B57")
			{
				rVal = System.Windows.Media.Brushes.SeaGreen;
			}
			if (sColor == "#FFFFF5EE")
			{
				rVal = System.Windows.Media.Brushes.SeaShell;
			}
			if (sColor == "#FFA0522D")
			{
				rVal = System.Windows.Media.Brushes.Sienna;
			}
			if (sColor == "#FFC0C0C0")
			{
				rVal = System.Windows.Media.Brushes.Silver;
			}
			if (sColor == "#FF87CEEB")
			{
				rVal = System.Windows.Media.Brushes.SkyBlue;
			}
			if (sColor == "#FF6A5ACD")
			{
				rVal = System.Windows.Media.Brushes.SlateBlue;
			}
			if (sColor == "#FF708090")
			{
				rVal = System.Windows.Media.Brushes.SlateGray;
			}
			if (sColor == "#FFFFFAFA")
			{
				rVal = System.Windows.Media.Brushes.Snow;
			}
			if (sColor == "#FF00FF7F")
			{
				rVal = System.Windows.Media.Brushes.SpringGreen;
			}
			if (sColor == "#FF4682B4")
			{
				rVal = System.Windows.Media.Brushes.SteelBlue;
			}
			if (sColor == "#FFD2B48C")
			{
				rVal = System.Windows.Media.Brushes.Tan;
			}
			if (sColor == "#FF008080")
			{
				rVal = System.Windows.Media.Brushes.Teal;
			}
			if (sColor == "#FFD8BFD8")
			{
				rVal = System.Windows.Media.Brushes.Thistle;
			}
			if (sColor == "#FFFF6347")
			{
				rVal = System.Windows.Media.Brushes.Tomato;
			}
			if (sColor == "#00FFFFFF")
			{
				rVal = System.Windows.Media.Brushes.Transparent;
			}
			if (sColor == "#FF40E0D0")
			{
				rVal = System.Windows.Media.Brushes.Turquoise;
			}
			if (sColor == "#FFEE82EE")
			{
				rVal = System.Windows.Media.Brushes.Violet;
			}
			if (sColor == "#FFF5DEB3")
			{
				rVal = System.Windows.Media.Brushes.Wheat;
			}
			if (sColor == "#FFFFFFFF")
			{
				rVal = System.Windows.Media.Brushes.White;
			}
			if (sColor == "#FFF5F5F5")
			{
				rVal = System.Windows.Media.Brushes.WhiteSmoke;
			}
			if (sColor == "#FFFFFF00")
			{
				rVal = System.Windows.Media.Brushes.Yellow;
			}
			if (sColor == "#FF9ACD32")
			{
				rVal = System.Windows.Media.Brushes.YellowGreen;
			}
			
			return rVal;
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
		/// Instances created by the factory below, searched on each call.
		/// </summary>
		private OBVIVAN_BuySellActivator[] cacheOBVIVAN_BuySellActivator;
		/// <summary>
		/// Shorthand that uses the calling script's Input as the data source.
		/// </summary>
		public OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(NinjaTrader.Gui.DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			return OBVIVAN_BuySellActivator(Input, buyLineStyle, fastPeriod, slowPeriod, playSound, instrumentName);
		}

		public OBVIVAN_BuySellActivator OBVIVAN_BuySellActivator(ISeries<double> input, NinjaTrader.Gui.DashStyleHelper buyLineStyle, int fastPeriod, int slowPeriod, bool playSound, string instrumentName)
		{
			// Reuses a cached instance only when all five key parameters and the input match.
			// Other settings, such as colors, are not part of the key.
			if (cacheOBVIVAN_BuySellActivator != null)
				for (int idx = 0; idx < cacheOBVIVAN_BuySellActivator.Length; idx++)
					if (cacheOBVIVAN_BuySellActivator[idx] != null && cacheOBVIVAN_BuySellActivator[idx].BuyLineStyle == buyLineStyle && cacheOBVIVAN_BuySellActivator[idx].FastPeriod == fastPeriod && cacheOBVIVAN_BuySellActivator[idx].SlowPeriod == slowPeriod && cacheOBVIVAN_BuySellActivator[idx].PlaySound == playSound && cacheOBVIVAN_BuySellActivator[idx].InstrumentName == instrumentName && cacheOBVIVAN_BuySellActivator[idx].EqualsInput(input))
						return cacheOBVIVAN_BuySellActivator[idx];
			// Otherwise builds a new instance with the five key values set and lets CacheIndicator
			// register it in the array.
			return CacheIndicator<OBVIVAN_BuySellActivator>(new OBVIVAN_BuySellActivator(){ BuyLineStyle = buyLineStyle, FastPeriod = fastPeriod, SlowPeriod = slowPeriod, PlaySound = playSound, InstrumentName = instrumentName }, input, ref cacheOBVIVAN_BuySellActivator);
		}
	}
}

#endregion
