/*
 * Computes a volume-weighted average price line that restarts either at each trading session or at
 * a user-chosen clock time. It can add bands one 14-bar standard deviation above and below the
 * line, a shaded region between them, vertical session-start lines, and a repeated sound alert
 * while price trades within a set number of ticks of the line. OnStateChange adds the three plots,
 * and in Configure it can save or load the style settings as a one-line CSV template before
 * applying those settings to the plots. OnBarUpdate keeps running sums of volume and of volume
 * times typical price in fields shared across calls. It resets them at a session or manual-open
 * bar and, on later ticks of the same bar, swaps out that bar's earlier contribution.
 * readParameters uses FindDashStyleValue, FindPlotStyleValue and FindColor to turn the text
 * written by SaveTemplateParameters back into values, so both methods must keep the same field
 * order.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Core;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows.Media;
using System.Media;
using Serialize = NinjaTrader.Gui.Serialize;
using System.IO;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    // OBVIVAN VWAP
    /// </summary>
    [Gui.CategoryOrder("Template", 1)]
    public class OBVIVAN_VWAP_TEST : Indicator
    {
		#region Variables
        /// <summary>
        /// Style of plot 0, the VWAP line, despite the field names. These four values are also the
        /// first four fields of the template line, indexes 0 to 3.
        /// </summary>
        private Brush				pPreviousDayCloseColor	    = Brushes.Gold;
        private int					nPreviousDayCloseLineWidth	= 4;
		private DashStyleHelper		ePreviousDayCloseLineStyle	= DashStyleHelper.DashDotDot;
        private PlotStyle		    ePreviousDayClosePlotStyle	= PlotStyle.Line;

        /// <summary>
        /// One set of settings drives both band plots, DEVUP and DEVDOWN, so the two bands always
        /// share brush, dash, width and plot style.
        /// </summary>
        private Brush               pStandardDevColor           = Brushes.Ivory;
        private int					nStandardDevLineWidth	    = 1;
		private DashStyleHelper		eStandardDevLineStyle	    = DashStyleHelper.DashDotDot;
        private PlotStyle		    eStandardDevPlotStyle	    = PlotStyle.Line;

        /// <summary>
        /// Fill brush of the shaded region between the bands. The width value below is passed to
        /// Draw.Region in its area-opacity position, not used as a line width.
        /// </summary>
        private Brush               pStandardDevRegionColor     = Brushes.Ivory;
        private int					nStandardDevRegionLineWidth	= 10;


        /// <summary>
        /// Used only when bUseSessionLine is set, to draw a vertical line at each restart of the
        /// sums.
        /// </summary>
        private Brush pSessionLineColor = Brushes.Gray;
        private int nSessionLineWidth = 1;

        /// <summary>
        /// nNumberOfRings caps how many sounds play in one stretch of price near VWAP. nTicksAway
        /// is the distance, in ticks, that counts as near. sReportName becomes part of the template
        /// file name.
        /// </summary>
        private int nNumberOfRings = 5;
        private int nTicksAway = 12;
        private string sReportName = "VWAP Report";

        /// <summary>
        /// Switches set through the properties below. bSaveTemplate and bLoadTemplate are read only
        /// once, in State.Configure.
        /// </summary>
        private bool bDisplayStandardDeviation;
        private bool bUseManualVWAP;
        private bool bUseSessionLine;
        /// <summary>
        /// Has no initializer, so the session line uses the enum's zero value until the property is
        /// set.
        /// </summary>
        private DashStyleHelper eSessionineStyle;
        private bool bPlayAlert;
        private bool bSaveTemplate;
        private bool bLoadTemplate;

        #endregion

        /// <summary>
        /// Running sums for the current VWAP window. VWAP is their ratio, iCumTypicalVolume /
        /// iCumVolume. Both are doubles despite the prefix.
        /// </summary>
        double iCumVolume;
        double iCumTypicalVolume;
        /// <summary>
        /// Last value read from StdDev(14), added to and subtracted from VWAP for the bands.
        /// </summary>
        double dStdDev;
        /// <summary>
        /// The current bar's contribution already in the sums. Later ticks subtract it before
        /// adding the bar's newer values, so a bar is never counted twice.
        /// </summary>
        double dBarVolume;
        double dBarTypicalVolume;

        //do the new day calc
        DateTime tManualMarketOpenTime;
        /// <summary>
        /// The manual open time at which the sums next restart. OnBarUpdate compares it with
        /// tManualMarketOpenTime, which is rebuilt from each bar's date.
        /// </summary>
        DateTime tMarketOpenTommorowTime;



        /// <summary>
        /// Sounds played since price last came within nTicksAway ticks of VWAP. Reset to zero when
        /// price leaves that range or the alert is off.
        /// </summary>
        int nRingCount;
        #region OnStateChange()
        /// <summary>
        /// SetDefaults adds the plots and default values. Configure runs after the user's property
        /// values are set, so it handles the template file and copies the chosen styles onto the
        /// plots.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "OBVIVAN_VWAP_TEST";
				// With OnPriceChange, OnBarUpdate runs again on later price changes in real time.
				// That is what lets the final else branch of OnBarUpdate refresh the current bar's
				// sums.
				Calculate									= Calculate.OnPriceChange;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				//See Help Guide for additional information.
				IsSuspendedWhileInactive					= true;
                // Plots are not edited through the standard plot settings, so their look comes
                // only from the custom properties applied in Configure.
                ArePlotsConfigurable = false;
                IsAutoScale = false;


                string sThisAssembly                        = "GarsaLio";
                string sVendarName                          = "ABC123Trader";
                string sACC123FoundersEmail                 = "register@vendor.example";
                string sABC123WebSite                       = "https://www.vendor.example";
                // Calls the platform's vendor license check with the four values above before any
                // plot is added.
                VendorLicense(sVendarName, sThisAssembly, sABC123WebSite, sACC123FoundersEmail);

				// The AddPlot order fixes the Values indexes: 0 is VWAP, 1 is DEVUP, 2 is DEVDOWN.
				// The series properties and the Plots[0..2] styling in Configure rely on this
				// order.
				AddPlot(new Stroke(pPreviousDayCloseColor, ePreviousDayCloseLineStyle, nPreviousDayCloseLineWidth), ePreviousDayClosePlotStyle, "VWAP");
                AddPlot(new Stroke(pStandardDevColor, eStandardDevLineStyle, nStandardDevLineWidth), eStandardDevPlotStyle,"DEVUP");
                AddPlot(new Stroke(pStandardDevColor, eStandardDevLineStyle, nStandardDevLineWidth), eStandardDevPlotStyle, "DEVDOWN");

                // Default alert sound, a file under the platform install directory's sounds
                // folder. The user can replace it through the file picker property.
                sBuyReEntrySoundFile                        = string.Format("{0}\\sounds\\ABC123Tradersounds\\{1}", NinjaTrader.Core.Globals.InstallDir, "sms-alert-1.wav");
                // Only the hour and minute of this value are read later, so the date part has no
                // effect.
                dMarketOpen = new DateTime(2017, 1, 1, 12, 0, 0);
            }
			else if (State == State.Configure)
			{
                Name = "";
                // Save runs before load. With both flags set, the current settings are written and
                // then read straight back. Load must come before the plot styling below, so that
                // loaded values reach the plots.
                if (bSaveTemplate == true)
                {
                    SaveTemplateParameters();
                }
                if (bLoadTemplate == true)
                {
                    readParameters();
                }

                // AddPlot in SetDefaults captured only the defaults. These assignments push the
                // user's or the template's choices onto the three plots.
                Plots[0].Brush = pPreviousDayCloseColor;
                ((Stroke)Plots[0]).DashStyleHelper = ePreviousDayCloseLineStyle;
                Plots[0].PlotStyle = ePreviousDayClosePlotStyle;
                ((Stroke)Plots[0]).Width = nPreviousDayCloseLineWidth;

                Plots[1].Brush = pStandardDevColor;
                ((Stroke)Plots[1]).DashStyleHelper = eStandardDevLineStyle;
                Plots[1].PlotStyle = eStandardDevPlotStyle;
                ((Stroke)Plots[1]).Width = nStandardDevLineWidth;

                Plots[2].Brush = pStandardDevColor;
                ((Stroke)Plots[2]).DashStyleHelper = eStandardDevLineStyle;
                Plots[2].PlotStyle = eStandardDevPlotStyle;
                ((Stroke)Plots[2]).Width = nStandardDevLineWidth;


                // Provisional open time built from today's date. The CurrentBar == 0 branch of
                // OnBarUpdate replaces it with the first bar's date.
                tManualMarketOpenTime           = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
                tMarketOpenTommorowTime         = tManualMarketOpenTime;

            }
		}
        #endregion

        #region OnBarUpdate()
        /// <summary>
        /// Resets, session lines and the region drawing happen once per bar, on its first tick.
        /// Later ticks of the same bar update the sums, plots and alert check in the final else branch.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // On historical bars, processed once per bar, only this branch runs. The near-VWAP
            // alert in the else branch can therefore only sound on later real-time ticks.
            if (IsFirstTickOfBar)
            {
                if (CurrentBar == 0)
                {
                    // Anchors both times to the first bar's date, so the first manual restart
                    // happens at the open time on that date.
                    tManualMarketOpenTime = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
                    tMarketOpenTommorowTime = tManualMarketOpenTime;
                }
                // Manual mode restarts the sums at dMarketOpen's hour and minute on each bar's
                // date, instead of at the platform's session start.
                if (bUseManualVWAP == true)
                {
                    DateTime logt = Time[0];
                    tManualMarketOpenTime = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
                    
                    // Restart when the bar is at or after today's open and today's open is still
                    // the pending one. With a 12:00 open: a 10:00 bar fails the time test, the
                    // 12:00 bar restarts and moves the pending open to the next day, and a 12:05
                    // bar fails because today's open no longer equals the pending one.
                    if (logt.ToOADate() >= tManualMarketOpenTime.ToOADate() && tManualMarketOpenTime.ToOADate() == tMarketOpenTommorowTime.ToOADate())
                    {
                        // Restarting means the sums hold only this bar's first-tick volume and
                        // volume times typical price, where typical price is (High + Low + Close)
                        // / 3.
                        iCumVolume = VOL()[0];
                        iCumTypicalVolume = VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));

                        // Advancing the pending open one day allows only one restart per calendar
                        // day.
                        tMarketOpenTommorowTime = tMarketOpenTommorowTime.AddDays(1);
                        if (bUseSessionLine == true)
                        {
                            // The tag includes CurrentBar, so each session line is a separate
                            // drawing and earlier lines stay on the chart.
                            Draw.VerticalLine(this, CurrentBar.ToString() + "SessionStart", 0, pSessionLineColor, eSessionineStyle, nSessionLineWidth);
                        }
                    }
                    else
                    {
                        // Accumulates this bar into the running window before the catch-up check
                        // below.
                        iCumVolume += VOL()[0];
                        iCumTypicalVolume += VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                        
                        tManualMarketOpenTime = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
                        // Catch-up case. If a day passes with no bar at or after the open, the
                        // pending open falls behind. The first bar of a later day then finds
                        // today's open later than the pending one, restarts the sums at that bar,
                        // and sets the pending open to today's open. That day's open bar then
                        // restarts them again.
                        if (tManualMarketOpenTime.ToOADate() > tMarketOpenTommorowTime.ToOADate())
                        {
                            iCumVolume = VOL()[0];
                            iCumTypicalVolume = VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                            tMarketOpenTommorowTime = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, 0);
                        }
                    }
                }
                else
                {
                    // Session mode restarts the sums at the platform's first bar of each session.
                    if (Bars.IsFirstBarOfSession && bUseManualVWAP == false)
                    {
                        iCumVolume = VOL()[0];
                        iCumTypicalVolume = VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                        if (bUseSessionLine == true)
                        {
                            Draw.VerticalLine(this, CurrentBar.ToString() + "SessionStart", 0, pSessionLineColor, eSessionineStyle, nSessionLineWidth);
                        }
                    }
                    else
                    {
                        if (bUseManualVWAP == false)
                        {
                            // Any bar that does not start a session adds its first-tick volume and
                            // volume times typical price to the sums.
                            iCumVolume += VOL()[0];
                            iCumTypicalVolume += VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                        }
                    }

                }
                // Records what this first tick put into the sums, so later ticks of the same bar
                // can replace it.
                dBarVolume = VOL()[0];
                dBarTypicalVolume = VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                // StdDev(14) measures the spread of the indicator's input over the last 14 bars,
                // not the spread of price around VWAP.
                dStdDev = StdDev(14)[0];

                // A plain double division. With zero cumulative volume it yields NaN or infinity
                // instead of throwing.
                VWAP[0] = iCumTypicalVolume / iCumVolume;
                // From the third bar on, the VWAP bar is LimeGreen when it is above the previous
                // bar's VWAP and OrangeRed otherwise. An unchanged value counts as OrangeRed.
                if (CurrentBar > 1)
                {
                    if (VWAP[0] > VWAP[1])
                    {
                        PlotBrushes[0][0] = Brushes.LimeGreen;
                    }

                    else
                    {
                        PlotBrushes[0][0] = Brushes.OrangeRed;
                    }
                }
                // The bands are written only while the option is on. Otherwise DEVUP and DEVDOWN
                // hold no values for that bar.
                if (bDisplayStandardDeviation == true)
                {
                    DEVUP[0] = VWAP[0] + dStdDev;
                    DEVDOWN[0] = VWAP[0] - dStdDev;
                    // One fixed tag, with a span from CurrentBar bars ago to the current bar. Each
                    // call replaces the single region object, which covers the whole chart up to
                    // the current bar.
                    Draw.Region(this, "VWapRegion", 0, CurrentBar, DEVDOWN, DEVUP, Brushes.Transparent, pStandardDevRegionColor, nStandardDevRegionLineWidth);
                }

            }




            else
            {
                // Later ticks replace this bar's earlier contribution with its current volume and
                // prices, so the live VWAP and bands follow the whole bar.
                double dTypicalVolume = VOL()[0] * (((High[0] + Low[0] + Close[0]) / 3));
                // Example: the first tick recorded volume 10 with typical price 100, so the sums
                // got 10 and 1000. The next tick sees volume 25 at typical price 101, adding 15 to
                // volume and 2525 - 1000 = 1525 to the product sum. The bar now counts as 25 and
                // 2525 in total.
                iCumVolume += VOL()[0] - dBarVolume;
                iCumTypicalVolume += dTypicalVolume - dBarTypicalVolume;
                dBarVolume = VOL()[0];
                dBarTypicalVolume = dTypicalVolume;
                VWAP[0] = iCumTypicalVolume / iCumVolume;
                // Same color rule as on the first tick, rerun because VWAP[0] has just changed.
                if (CurrentBar > 1)
                    PlotBrushes[0][0] = VWAP[0] > VWAP[1] ? Brushes.LimeGreen : Brushes.OrangeRed;
                if (bDisplayStandardDeviation == true)
                {
                    // Read again on each tick because the current bar's input value, and so the
                    // 14-bar deviation, can change within the bar.
                    dStdDev = StdDev(14)[0];
                    DEVUP[0] = VWAP[0] + dStdDev;
                    DEVDOWN[0] = VWAP[0] - dStdDev;
                }
                // Distance in ticks is |Close - VWAP| / TickSize. Example: tick size 0.25, close
                // 4000.00 and VWAP 3998.00 give 8 ticks, which is below the default of 12, so the
                // alert applies.
                if (Math.Abs(Close[0] - VWAP[0]) / TickSize < nTicksAway && bPlayAlert == true)
                {
                    // One sound per qualifying tick, until nNumberOfRings sounds have played.
                    // After that it stays silent until the counter is reset.
                    if (nRingCount < nNumberOfRings)
                    {
                        PlaySound(sBuyReEntrySoundFile);
                        nRingCount++;
                    }
                }
                else
                {
                    // Runs when price moves away from VWAP or the alert is off. The next approach
                    // can then ring again from zero.
                    nRingCount = 0;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Exposes plot 0 for other scripts and the cache code. It is hidden from the grid and not
        /// serialized.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> VWAP
        {
            get { return Values[0]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> DEVUP
        {
            get { return Values[1]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> DEVDOWN
        {
            get { return Values[2]; }
        }



        /// <summary>
        /// Brush cannot be XML-serialized, so it is ignored here. The hidden string property below
        /// saves and restores it.
        /// </summary>
        [XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP Color", GroupName="VWAP Parameters", Order=16)]
		public Brush PreviousDayCloseColor
		{
			get { return pPreviousDayCloseColor; }
			set { pPreviousDayCloseColor = value; }
		}

		/// <summary>
		/// Converts the brush to and from text through the platform's Serialize helpers, so the
		/// color survives workspace and template saves.
		/// </summary>
		[Browsable(false)]
		public string pPreviousDayCloseColorSerialize
		{
			get { return Serialize.BrushToString(pPreviousDayCloseColor); }
			set { pPreviousDayCloseColor = Serialize.StringToBrush(value); }
		}

		[Display(Name="VWAP  Line Width",  Order=17, GroupName="VWAP Parameters")]
		public int PreviousDayCloseLineWidth
		{
			get { return nPreviousDayCloseLineWidth; }
			// Clamped to at least 1, so a zero or negative width cannot reach the plot stroke.
			set { nPreviousDayCloseLineWidth = Math.Max(1, value); }
		}	
		
		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP  Line Style", GroupName="VWAP Parameters", Order=18)]
		public DashStyleHelper PreviousDayCloseLineStyle
		{
			get { return ePreviousDayCloseLineStyle; }
			set { ePreviousDayCloseLineStyle = value; }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name="VWAP Plot Style", GroupName="VWAP Parameters", Order=19)]
		public PlotStyle PreviousDayClosePlotStyle
		{
			get { return ePreviousDayClosePlotStyle; }
			set { ePreviousDayClosePlotStyle = value; }
		}


        /// <summary>
        /// Order -1 lists this switch before the other standard-deviation settings in its group.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Standard Deviation", GroupName = "Standard Dev Parameters", Order = -1)]
        public bool DisplayStandardDeviation
        {
            get { return bDisplayStandardDeviation; }
            set { bDisplayStandardDeviation = value; }
        }

        [XmlIgnore()]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Color", GroupName = "Standard Dev Parameters", Order = 16)]
        public Brush StandardDevColor
        {
            get { return pStandardDevColor; }
            set { pStandardDevColor = value; }
        }

        [Browsable(false)]
        public string pStandardDevColorSerialize
        {
            get { return Serialize.BrushToString(pStandardDevColor); }
            set { pStandardDevColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Standard Dev Line Width", Order = 17, GroupName = "Standard Dev Parameters")]
        public int StandardDevLineWidth
        {
            get { return nStandardDevLineWidth; }
            set { nStandardDevLineWidth = Math.Max(1, value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Line Style", GroupName = "Standard Dev Parameters", Order = 18)]
        public DashStyleHelper StandardDevLineStyle
        {
            get { return eStandardDevLineStyle; }
            set { eStandardDevLineStyle = value; }
        }

        /// <summary>
        /// Sets the plot style of both band plots, DEVUP and DEVDOWN, despite the display label.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "VWAP  Plot Style", GroupName = "Standard Dev Parameters", Order = 19)]
        public PlotStyle StandardDevPlotStyle
        {
            get { return eStandardDevPlotStyle; }
            set { eStandardDevPlotStyle = value; }
        }

        [XmlIgnore()]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Standard Dev Region Color", GroupName = "Standard Dev Parameters", Order = 50)]
        public Brush StandardDevRegionColor
        {
            get { return pStandardDevRegionColor; }
            set { pStandardDevRegionColor = value; }
        }

        [Browsable(false)]
        public string pStandardDevRegionColorSerialize
        {
            get { return Serialize.BrushToString(pStandardDevRegionColor); }
            set { pStandardDevRegionColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Given to Draw.Region as the region's area opacity. Values below 1 are raised to 1.
        /// </summary>
        [Display(Name = "Standard Dev Opacity", Order = 51, GroupName = "Standard Dev Parameters")]
        public int StandardDevRegionLineWidth
        {
            get { return nStandardDevRegionLineWidth; }
            set { nStandardDevRegionLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// When true, OnBarUpdate restarts the sums at dMarketOpen's time each day instead of at
        /// session starts.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Manual VWAP", GroupName = "Market Hour", Order = 0)]
        public bool UseManualVWAP
        {
            get { return bUseManualVWAP; }
            set { bUseManualVWAP = value; }
        }

        /// <summary>
        /// Edited with a time picker. Only Hour and Minute are used when the daily open times are
        /// built.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Manual VWAP Time", GroupName = "Market Hour", Order = 1)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketOpen { get; set; }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Use Session Line", GroupName = "Session Line", Order = 0)]
        public bool UseSessionLine
        {
            get { return bUseSessionLine; }
            set { bUseSessionLine = value; }
        }


        [XmlIgnore()]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Session Line Color", GroupName = "Session Line", Order = 2)]
        public Brush SessionLineColor
        {
            get { return pSessionLineColor; }
            set { pSessionLineColor = value; }
        }

        [Browsable(false)]
        public string pSessionLineColorSerialize
        {
            get { return Serialize.BrushToString(pSessionLineColor); }
            set { pSessionLineColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Session Line Width", Order = 4, GroupName = "Session Line")]
        public int SessionLineWidth
        {
            get { return nSessionLineWidth; }
            set { nSessionLineWidth = Math.Max(1, value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Session Line Style", GroupName = "Session Line", Order = 3)]
        public DashStyleHelper SessionineStyle
        {
            get { return eSessionineStyle; }
            set { eSessionineStyle = value; }
        }


        [Display(ResourceType = typeof(Custom.Resource), Name = "Play Alert Sound", GroupName = "Alert", Order = 0)]
        public bool PlayAlert
        {
            get { return bPlayAlert; }
            set { bPlayAlert = value; }
        }

        /// <summary>
        /// At least 1, so each approach to VWAP plays at least one sound when alerts are on.
        /// </summary>
        [Display(Name = "Repeat Number of Times", Order = 1, GroupName = "Alert")]
        public int NumberOfRings
        {
            get { return nNumberOfRings; }
            set { nNumberOfRings = Math.Max(1, value); }
        }


        /// <summary>
        /// At least 1. The alert compares the tick distance as strictly less than this value.
        /// </summary>
        [Display(Name = "Ticks Away", Order = 2, GroupName = "Alert")]
        public int TicksAway
        {
            get { return nTicksAway; }
            set { nTicksAway = Math.Max(1, value); }
        }

        /// <summary>
        /// The picker accepts .wav files. The path is passed unchanged to PlaySound in OnBarUpdate.
        /// </summary>
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]

        [Display(Name = "Buy Re entry Alert sound", Order = 4, GroupName = "Alert")]
        public string sBuyReEntrySoundFile { get; set; }





        /// <summary>
        /// Both template switches are acted on only in State.Configure, so a change applies the
        /// next time the indicator is configured.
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
        /// Hidden from the grid but still holds the value used in the template file name for both
        /// saving and loading.
        /// </summary>
        [Browsable(false)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Report Name", GroupName = "Report", Order = 1)]
        public string ReportName
        {
            get { return sReportName; }
            set { sReportName = value; }
        }


        #endregion


        /// <summary>
        /// Creates the template folder under the user's Documents directory if it is missing. It
        /// then writes one comma-separated line to "&lt;ReportName&gt; OBVIVAN_VWAP.csv" there,
        /// replacing any earlier content of that file.
        /// </summary>
        public void SaveTemplateParameters()
        {
            string sStringToPrintToFile = "";

            string sDestinationDir = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
            if (Directory.Exists(sDestinationDir) == false)
            {
                Directory.CreateDirectory(sDestinationDir);
            }


            StreamWriter sw = new StreamWriter(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_VWAP.csv"));
            // Values are joined by string concatenation. A solid color brush gives its #AARRGGBB
            // hex text, which is what FindColor matches. Enums give their names and bools give
            // True or False. The 17 values take indexes 0 to 16, which readParameters expects in
            // exactly this order.
            sStringToPrintToFile =
                pPreviousDayCloseColor + "," + //0
                nPreviousDayCloseLineWidth + "," +//1
                ePreviousDayCloseLineStyle + "," +//2
                ePreviousDayClosePlotStyle + "," +//3

                bDisplayStandardDeviation + "," +
                pStandardDevColor + "," +
                nStandardDevLineWidth + "," +
                eStandardDevLineStyle + "," +
                eStandardDevPlotStyle + "," +
                pStandardDevRegionColor + "," +
                nStandardDevRegionLineWidth + "," +

                bUseManualVWAP + "," +
                dMarketOpen + "," +
                bUseSessionLine + "," +
                pSessionLineColor + "," +
                nSessionLineWidth + "," +
                eSessionineStyle ;
            // The whole template is this single line. readParameters reads only the first line of
            // the file.
            sw.WriteLine(sStringToPrintToFile);

            sw.Close();



         
        }

        /// <summary>
        /// Returns false and changes nothing when the template file is absent. Otherwise it reads
        /// the first line, splits it on commas and assigns each field by position. A value that
        /// int.Parse, bool.Parse or DateTime.Parse cannot read throws and leaves the earlier fields
        /// already assigned.
        /// </summary>
        public bool readParameters()
        {
            string[] sValues;
            char[] delimiters = new char[] { ',' };

            string sfilename = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_VWAP.csv");

            if (File.Exists(sfilename) == false)
            {
                return false;
            }



            StreamReader sr = new StreamReader(System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_VWAP.csv"));
            string sRow = sr.ReadLine();              
              
            // RemoveEmptyEntries drops empty fields, so an empty value would shift every later
            // index by one.
            sValues = sRow.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

     
            
            // Colors go back through FindColor, so a color without a matching entry there loads as
            // Green.
            pPreviousDayCloseColor = FindColor(sValues[0]);
            nPreviousDayCloseLineWidth = int.Parse(sValues[1]);
            ePreviousDayCloseLineStyle = FindDashStyleValue(sValues[2]);
            ePreviousDayClosePlotStyle = FindPlotStyleValue(sValues[3]);

            bDisplayStandardDeviation = bool.Parse(sValues[4]);


            pStandardDevColor = FindColor(sValues[5]);
            nStandardDevLineWidth = int.Parse(sValues[6]);
            eStandardDevLineStyle = FindDashStyleValue(sValues[7]);
            eStandardDevPlotStyle = FindPlotStyleValue(sValues[8]);

            pStandardDevRegionColor = FindColor(sValues[9]);
            nStandardDevRegionLineWidth = int.Parse(sValues[10]);

            bUseManualVWAP = bool.Parse(sValues[11]);
            // Parsed with the current culture, matching the culture-dependent text written by
            // SaveTemplateParameters on the same machine.
            dMarketOpen = DateTime.Parse(sValues[12]);

            bUseSessionLine = bool.Parse(sValues[13]);

            pSessionLineColor = FindColor(sValues[14]);
            nSessionLineWidth = int.Parse(sValues[15]);
            eSessionineStyle = FindDashStyleValue(sValues[16]);

            sr.Close();
            return true;
        }

        /// <summary>
        /// Turns an enum name saved in the template back into a DashStyleHelper. Matching is exact
        /// and case-sensitive against five names. Any other text returns Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(string sEnumType)
        {



            DashStyleHelper eExpectedResult = DashStyleHelper.Solid;
            if (sEnumType == "Solid")
            {
                eExpectedResult = DashStyleHelper.Solid;
            }
            if (sEnumType == "Dash")
            {
                eExpectedResult = DashStyleHelper.Dash;
            }
            if (sEnumType == "DashDotDot")
            {
                eExpectedResult = DashStyleHelper.DashDotDot;
            }
            if (sEnumType == "Dot")
            {
                eExpectedResult = DashStyleHelper.Dot;
            }
            if (sEnumType == "DashDot")
            {
                eExpectedResult = DashStyleHelper.DashDot;
            }



            return eExpectedResult;
        }
        /// <summary>
        /// Same approach for PlotStyle. The independent if tests each compare against one name, and
        /// text that matches none of them returns Line.
        /// </summary>
        public PlotStyle FindPlotStyleValue(string sEnumType)
        {
            PlotStyle eExpectedResult = PlotStyle.Line;
            if (sEnumType == "Line")
            {
                eExpectedResult = PlotStyle.Line;
            }

            if (sEnumType == "Bar")
            {
                eExpectedResult = PlotStyle.Bar;
            }

            if (sEnumType == "Block")
            {
                eExpectedResult = PlotStyle.Block;
            }


            if (sEnumType == "Cross")
            {
                eExpectedResult = PlotStyle.Cross;
            }

            if (sEnumType == "Dot")
            {
                eExpectedResult = PlotStyle.Dot;
            }

            if (sEnumType == "Hash")
            {
                eExpectedResult = PlotStyle.Hash;
            }

            if (sEnumType == "HLine")
            {
                eExpectedResult = PlotStyle.HLine;
            }



            if (sEnumType == "Square")
            {
                eExpectedResult = PlotStyle.Square;
            }

            if (sEnumType == "TriangleDown")
            {
                eExpectedResult = PlotStyle.TriangleDown;
            }

            if (sEnumType == "TriangleLeft")
            {
                eExpectedResult = PlotStyle.TriangleLeft;
            }

            if (sEnumType == "TriangleRight")
            {
                eExpectedResult = PlotStyle.TriangleRight;
            }

            if (sEnumType == "TriangleUp")
            {
                eExpectedResult = PlotStyle.TriangleUp;
            }


            return eExpectedResult;
        }
        /// <summary>
        /// Maps the hex text that a solid brush produced when saved back to a predefined brush. No
        /// match, including any color that is not one of these named brushes, returns Green. The
        /// tests are independent ifs, so a later match overrides an earlier one. Two hex texts each
        /// appear twice, so they return Cyan and Magenta rather than Aqua and Fuchsia.
        /// </summary>
        public Brush FindColor(string sColor)
        {
            Brush brResult = Brushes.Green;



            if (sColor == "#FFF0F8FF")
            {
                brResult = Brushes.AliceBlue;
            }
            if (sColor == "#FFFAEBD7")
            {
                brResult = Brushes.AntiqueWhite;
            }
            if (sColor == "#FF00FFFF")
            {
                brResult = Brushes.Aqua;
            }
            if (sColor == "#FF7FFFD4")
            {
                brResult = Brushes.Aquamarine;
            }
            if (sColor == "#FFF0FFFF")
            {
                brResult = Brushes.Azure;
            }
            if (sColor == "#FFF5F5DC")
            {
                brResult = Brushes.Beige;
            }
            if (sColor == "#FFFFE4C4")
            {
                brResult = Brushes.Bisque;
            }
            if (sColor == "#FF000000")
            {
                brResult = Brushes.Black;
            }
            if (sColor == "#FFFFEBCD")
            {
                brResult = Brushes.BlanchedAlmond;
            }
            if (sColor == "#FF0000FF")
            {
                brResult = Brushes.Blue;
            }
            if (sColor == "#FF8A2BE2")
            {
                brResult = Brushes.BlueViolet;
            }
            if (sColor == "#FFA52A2A")
            {
                brResult = Brushes.Brown;
            }
            if (sColor == "#FFDEB887")
            {
                brResult = Brushes.BurlyWood;
            }
            if (sColor == "#FF5F9EA0")
            {
                brResult = Brushes.CadetBlue;
            }
            if (sColor == "#FF7FFF00")
            {
                brResult = Brushes.Chartreuse;
            }
            if (sColor == "#FFD2691E")
            {
                brResult = Brushes.Chocolate;
            }
            if (sColor == "#FFFF7F50")
            {
                brResult = Brushes.Coral;
            }
            if (sColor == "#FF6495ED")
            {
                brResult = Brushes.CornflowerBlue;
            }
            if (sColor == "#FFFFF8DC")
            {
                brResult = Brushes.Cornsilk;
            }
            if (sColor == "#FFDC143C")
            {
                brResult = Brushes.Crimson;
            }
            if (sColor == "#FF00FFFF")
            {
                brResult = Brushes.Cyan;
            }
            if (sColor == "#FF00008B")
            {
                brResult = Brushes.DarkBlue;
            }
            if (sColor == "#FF008B8B")
            {
                brResult = Brushes.DarkCyan;
            }
            if (sColor == "#FFB8860B")
            {
                brResult = Brushes.DarkGoldenrod;
            }
            if (sColor == "#FFA9A9A9")
            {
                brResult = Brushes.DarkGray;
            }
            if (sColor == "#FF006400")
            {
                brResult = Brushes.DarkGreen;
            }
            if (sColor == "#FFBDB76B")
            {
                brResult = Brushes.DarkKhaki;
            }
            if (sColor == "#FF8B008B")
            {
                brResult = Brushes.DarkMagenta;
            }
            if (sColor == "#FF556B2F")
            {
                brResult = Brushes.DarkOliveGreen;
            }
            if (sColor == "#FFFF8C00")
            {
                brResult = Brushes.DarkOrange;
            }
            if (sColor == "#FF9932CC")
            {
                brResult = Brushes.DarkOrchid;
            }
            if (sColor == "#FF8B0000")
            {
                brResult = Brushes.DarkRed;
            }
            if (sColor == "#FFE9967A")
            {
                brResult = Brushes.DarkSalmon;
            }
            if (sColor == "#FF8FBC8F")
            {
                brResult = Brushes.DarkSeaGreen;
            }
            if (sColor == "#FF483D8B")
            {
                brResult = Brushes.DarkSlateBlue;
            }
            if (sColor == "#FF2F4F4F")
            {
                brResult = Brushes.DarkSlateGray;
            }
            if (sColor == "#FF00CED1")
            {
                brResult = Brushes.DarkTurquoise;
            }
            if (sColor == "#FF9400D3")
            {
                brResult = Brushes.DarkViolet;
            }
            if (sColor == "#FFFF1493")
            {
                brResult = Brushes.DeepPink;
            }
            if (sColor == "#FF00BFFF")
            {
                brResult = Brushes.DeepSkyBlue;
            }
            if (sColor == "#FF696969")
            {
                brResult = Brushes.DimGray;
            }
            if (sColor == "#FF1E90FF")
            {
                brResult = Brushes.DodgerBlue;
            }
            if (sColor == "#FFB22222")
            {
                brResult = Brushes.Firebrick;
            }
            if (sColor == "#FFFFFAF0")
            {
                brResult = Brushes.FloralWhite;
            }
            if (sColor == "#FF228B22")
            {
                brResult = Brushes.ForestGreen;
            }
            if (sColor == "#FFFF00FF")
            {
                brResult = Brushes.Fuchsia;
            }
            if (sColor == "#FFDCDCDC")
            {
                brResult = Brushes.Gainsboro;
            }
            if (sColor == "#FFF8F8FF")
            {
                brResult = Brushes.GhostWhite;
            }
            if (sColor == "#FFFFD700")
            {
                brResult = Brushes.Gold;
            }
            if (sColor == "#FFDAA520")
            {
                brResult = Brushes.Goldenrod;
            }
            if (sColor == "#FF808080")
            {
                brResult = Brushes.Gray;
            }
            if (sColor == "#FF008000")
            {
                brResult = Brushes.Green;
            }
            if (sColor == "#FFADFF2F")
            {
                brResult = Brushes.GreenYellow;
            }
            if (sColor == "#FFF0FFF0")
            {
                brResult = Brushes.Honeydew;
            }
            if (sColor == "#FFFF69B4")
            {
                brResult = Brushes.HotPink;
            }
            if (sColor == "#FFCD5C5C")
            {
                brResult = Brushes.IndianRed;
            }
            if (sColor == "#FF4B0082")
            {
                brResult = Brushes.Indigo;
            }
            if (sColor == "#FFFFFFF0")
            {
                brResult = Brushes.Ivory;
            }
            if (sColor == "#FFF0E68C")
            {
                brResult = Brushes.Khaki;
            }
            if (sColor == "#FFE6E6FA")
            {
                brResult = Brushes.Lavender;
            }
            if (sColor == "#FFFFF0F5")
            {
                brResult = Brushes.LavenderBlush;
            }
            if (sColor == "#FF7CFC00")
            {
                brResult = Brushes.LawnGreen;
            }
            if (sColor == "#FFFFFACD")
            {
                brResult = Brushes.LemonChiffon;
            }
            if (sColor == "#FFADD8E6")
            {
                brResult = Brushes.LightBlue;
            }
            if (sColor == "#FFF08080")
            {
                brResult = Brushes.LightCoral;
            }
            if (sColor == "#FFE0FFFF")
            {
                brResult = Brushes.LightCyan;
            }
            if (sColor == "#FFFAFAD2")
            {
                brResult = Brushes.LightGoldenrodYellow;
            }
            if (sColor == "#FFD3D3D3")
            {
                brResult = Brushes.LightGray;
            }
            if (sColor == "#FF90EE90")
            {
                brResult = Brushes.LightGreen;
            }
            if (sColor == "#FFFFB6C1")
            {
                brResult = Brushes.LightPink;
            }
            if (sColor == "#FFFFA07A")
            {
                brResult = Brushes.LightSalmon;
            }
            if (sColor == "#FF20B2AA")
            {
                brResult = Brushes.LightSeaGreen;
            }
            if (sColor == "#FF87CEFA")
            {
                brResult = Brushes.LightSkyBlue;
            }
            if (sColor == "#FF778899")
            {
                brResult = Brushes.LightSlateGray;
            }
            if (sColor == "#FFB0C4DE")
            {
                brResult = Brushes.LightSteelBlue;
            }
            if (sColor == "#FFFFFFE0")
            {
                brResult = Brushes.LightYellow;
            }
            if (sColor == "#FF00FF00")
            {
                brResult = Brushes.Lime;
            }
            if (sColor == "#FF32CD32")
            {
                brResult = Brushes.LimeGreen;
            }
            if (sColor == "#FFFAF0E6")
            {
                brResult = Brushes.Linen;
            }
            if (sColor == "#FFFF00FF")
            {
                brResult = Brushes.Magenta;
            }
            if (sColor == "#FF800000")
            {
                brResult = Brushes.Maroon;
            }
            if (sColor == "#FF66CDAA")
            {
                brResult = Brushes.MediumAquamarine;
            }
            if (sColor == "#FF0000CD")
            {
                brResult = Brushes.MediumBlue;
            }
            if (sColor == "#FFBA55D3")
            {
                brResult = Brushes.MediumOrchid;
            }
            if (sColor == "#FF9370DB")
            {
                brResult = Brushes.MediumPurple;
            }
            if (sColor == "#FF3CB371")
            {
                brResult = Brushes.MediumSeaGreen;
            }
            if (sColor == "#FF7B68EE")
            {
                brResult = Brushes.MediumSlateBlue;
            }
            if (sColor == "#FF00FA9A")
            {
                brResult = Brushes.MediumSpringGreen;
            }
            if (sColor == "#FF48D1CC")
            {
                brResult = Brushes.MediumTurquoise;
            }
            if (sColor == "#FFC71585")
            {
                brResult = Brushes.MediumVioletRed;
            }
            if (sColor == "#FF191970")
            {
                brResult = Brushes.MidnightBlue;
            }
            if (sColor == "#FFF5FFFA")
            {
                brResult = Brushes.MintCream;
            }
            if (sColor == "#FFFFE4E1")
            {
                brResult = Brushes.MistyRose;
            }
            if (sColor == "#FFFFE4B5")
            {
                brResult = Brushes.Moccasin;
            }
            if (sColor == "#FFFFDEAD")
            {
                brResult = Brushes.NavajoWhite;
            }
            if (sColor == "#FF000080")
            {
                brResult = Brushes.Navy;
            }
            if (sColor == "#FFFDF5E6")
            {
                brResult = Brushes.OldLace;
            }
            if (sColor == "#FF808000")
            {
                brResult = Brushes.Olive;
            }
            if (sColor == "#FF6B8E23")
            {
                brResult = Brushes.OliveDrab;
            }
            if (sColor == "#FFFFA500")
            {
                brResult = Brushes.Orange;
            }
            if (sColor == "#FFFF4500")
            {
                brResult = Brushes.OrangeRed;
            }
            if (sColor == "#FFDA70D6")
            {
                brResult = Brushes.Orchid;
            }
            if (sColor == "#FFEEE8AA")
            {
                brResult = Brushes.PaleGoldenrod;
            }
            if (sColor == "#FF98FB98")
            {
                brResult = Brushes.PaleGreen;
            }
            if (sColor == "#FFAFEEEE")
            {
                brResult = Brushes.PaleTurquoise;
            }
            if (sColor == "#FFDB7093")
            {
                brResult = Brushes.PaleVioletRed;
            }
            if (sColor == "#FFFFEFD5")
            {
                brResult = Brushes.PapayaWhip;
            }
            if (sColor == "#FFFFDAB9")
            {
                brResult = Brushes.PeachPuff;
            }
            if (sColor == "#FFCD853F")
            {
                brResult = Brushes.Peru;
            }
            if (sColor == "#FFFFC0CB")
            {
                brResult = Brushes.Pink;
            }
            if (sColor == "#FFDDA0DD")
            {
                brResult = Brushes.Plum;
            }
            if (sColor == "#FFB0E0E6")
            {
                brResult = Brushes.PowderBlue;
            }
            if (sColor == "#FF800080")
            {
                brResult = Brushes.Purple;
            }
            if (sColor == "#FFFF0000")
            {
                brResult = Brushes.Red;
            }
            if (sColor == "#FFBC8F8F")
            {
                brResult = Brushes.RosyBrown;
            }
            if (sColor == "#FF4169E1")
            {
                brResult = Brushes.RoyalBlue;
            }
            if (sColor == "#FF8B4513")
            {
                brResult = Brushes.SaddleBrown;
            }
            if (sColor == "#FFFA8072")
            {
                brResult = Brushes.Salmon;
            }
            if (sColor == "#FFF4A460")
            {
                brResult = Brushes.SandyBrown;
            }
            if (sColor == "#FF2E8B57")
            {
                brResult = Brushes.SeaGreen;
            }
            if (sColor == "#FFFFF5EE")
            {
                brResult = Brushes.SeaShell;
            }
            if (sColor == "#FFA0522D")
            {
                brResult = Brushes.Sienna;
            }
            if (sColor == "#FFC0C0C0")
            {
                brResult = Brushes.Silver;
            }
            if (sColor == "#FF87CEEB")
            {
                brResult = Brushes.SkyBlue;
            }
            if (sColor == "#FF6A5ACD")
            {
                brResult = Brushes.SlateBlue;
            }
            if (sColor == "#FF708090")
            {
                brResult = Brushes.SlateGray;
            }
            if (sColor == "#FFFFFAFA")
            {
                brResult = Brushes.Snow;
            }
            if (sColor == "#FF00FF7F")
            {
                brResult = Brushes.SpringGreen;
            }
            if (sColor == "#FF4682B4")
            {
                brResult = Brushes.SteelBlue;
            }
            if (sColor == "#FFD2B48C")
            {
                brResult = Brushes.Tan;
            }
            if (sColor == "#FF008080")
            {
                brResult = Brushes.Teal;
            }
            if (sColor == "#FFD8BFD8")
            {
                brResult = Brushes.Thistle;
            }
            if (sColor == "#FFFF6347")
            {
                brResult = Brushes.Tomato;
            }
            // Transparent is the only entry here whose text does not start with the opaque alpha
            // prefix used by the others.
            if (sColor == "#00FFFFFF")
            {
                brResult = Brushes.Transparent;
            }
            if (sColor == "#FF40E0D0")
            {
                brResult = Brushes.Turquoise;
            }
            if (sColor == "#FFEE82EE")
            {
                brResult = Brushes.Violet;
            }
            if (sColor == "#FFF5DEB3")
            {
                brResult = Brushes.Wheat;
            }
            if (sColor == "#FFFFFFFF")
            {
                brResult = Brushes.White;
            }
            if (sColor == "#FFF5F5F5")
            {
                brResult = Brushes.WhiteSmoke;
            }
            if (sColor == "#FFFFFF00")
            {
                brResult = Brushes.Yellow;
            }
            if (sColor == "#FF9ACD32")
            {
                brResult = Brushes.YellowGreen;
            }
            return brResult;

        }

    }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Instances created through the methods below, reused when a caller asks again with the
		/// same input series.
		/// </summary>
		private OBVIVAN_VWAP_TEST[] cacheOBVIVAN_VWAP_TEST;
		/// <summary>
		/// Convenience overload that uses the calling script's own Input series.
		/// </summary>
		public OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST()
		{
			return OBVIVAN_VWAP_TEST(Input);
		}

		public OBVIVAN_VWAP_TEST OBVIVAN_VWAP_TEST(ISeries<double> input)
		{
			// A linear search for a cached instance whose input equals the requested one. If none
			// is found, CacheIndicator creates a new instance, registers it and stores it in the
			// cache array.
			if (cacheOBVIVAN_VWAP_TEST != null)
				for (int idx = 0; idx < cacheOBVIVAN_VWAP_TEST.Length; idx++)
					if (cacheOBVIVAN_VWAP_TEST[idx] != null && cacheOBVIVAN_VWAP_TEST[idx].EqualsInput(input))
						return cacheOBVIVAN_VWAP_TEST[idx];
			return CacheIndicator<OBVIVAN_VWAP_TEST>(new OBVIVAN_VWAP_TEST(), input, ref cacheOBVIVAN_VWAP_TEST);
		}
	}
}

#endregion
