/*
 * Draws horizontal support and resistance lines on a NinjaTrader chart by counting how often the
 * same swing price recurs across eighteen added daily bar series. OnStateChange creates one pivot
 * list per added series, and OnBarUpdate passes each series update to LoadFullList, which appends
 * newly confirmed swing highs and lows to that series' list. When the primary series reaches its
 * second-to-last bar, loadSupportResistanceDayTradeList runs once. It tallies identical prices,
 * draws day-trade lines coloured by strength tier and swing lines from the three longest series,
 * and shows the maximum counts as text. Settings can be saved to and reloaded from a one-line CSV
 * in the user's Documents folder, and the generated partial class caches instances by parameter
 * values.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The CategoryOrder attributes set the order of the property-grid groups used by the Display
	/// attributes below. The indicator is an overlay that is calculated on bar close. It keeps all
	/// of its pivot state in the lists that follow and draws only through Draw.HorizontalLine and
	/// Draw.TextFixed.
	/// </summary>
	[CategoryOrder("Template", 1)]
	[CategoryOrder("Hit Search", 2)]
	[CategoryOrder("Line Strength", 3)]
	[CategoryOrder("Swing Strength", 4)]
	[CategoryOrder("Swing Parameters", 5)]
	[CategoryOrder("Trend Strength 1", 6)]
	[CategoryOrder("Trend Strength 2", 7)]
	[CategoryOrder("Trend Strength 3", 8)]
	[CategoryOrder("Trend Strength 4", 9)]
	[CategoryOrder("Trend Strength 5", 10)]
	[CategoryOrder("Trend Strength 6", 11)]
	[CategoryOrder("Trend Strength 7", 12)]
	[CategoryOrder("Trend Strength 8", 13)]
	[CategoryOrder("Trend Strength 9", 14)]
	[CategoryOrder("Trend Strength 10", 15)]
	[CategoryOrder("Text", 16)]

	public class OBVIVAN_SupportResistance : Indicator
	{
		/// <summary>
		/// Distinct prices with their occurrence counts, built from the three longest daily series
		/// (MASTERLIST slots 15 to 17). It is filled and drawn once, in the swing pass of
		/// loadSupportResistanceDayTradeList.
		/// </summary>
		private List<ABC123SRPivotPoint> pivotSupportResistanceSwingTradeList = new List<ABC123SRPivotPoint>();
		/// <summary>
		/// Distinct prices with their occurrence counts, built from MASTERLIST slots 0 to 14. A
		/// price is matched by exact double equality, so two levels that differ only by rounding
		/// are counted separately.
		/// </summary>
		private List<ABC123SRPivotPoint> pivotSupportResistanceList = new List<ABC123SRPivotPoint>();
		/// <summary>
		/// One list of recorded swing pivots per added daily series. Slot k-1 holds the pivots of
		/// BarsInProgress k, so the eighteen lists created in SetDefaults must stay in step with
		/// the eighteen AddDataSeries calls in Configure.
		/// </summary>
		private List<List<SwingPivotPoint>> MASTERLIST = new List<List<SwingPivotPoint>>();
        private NinjaTrader.Gui.Tools.SimpleFont fPatternFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
        private NinjaTrader.Gui.Tools.SimpleFont myFont = new NinjaTrader.Gui.Tools.SimpleFont("WingDings", 10) { Size = 10, Bold = true };

        private int nDataSeriesIndex;
        private bool bInitialized;
        private bool bDataLoaded;

        private int tChartTimeFrameInMinutes = 1;
        private int nChartSearchTime = 5;
        private int nBarsInProgress = 1;
        /// <summary>
        /// Scratch width that the fractional-part rule in loadSupportResistanceDayTradeList
        /// reassigns for every day-trade level before that level's lines are drawn.
        /// </summary>
        private int nLineWidth = 1;

        /// <summary>
        /// A day-trade price is drawn only when its count is strictly greater than this value. With
        /// the default of 20, a price needs at least 21 list entries.
        /// </summary>
        private int nNumberOfResistanceHits = 20;
		/// <summary>
		/// Strict lower bound on swing-list counts. The default of 0 lets every distinct swing
		/// price through, because each stored price has a count of at least 1.
		/// </summary>
		private int nNumberOfSwingTradeResistanceHits = 0;

        /// <summary>
        /// Each of the four search values that is non-zero makes LoadFullList add one more
        /// identical entry per detected swing. With the defaults 7, 14, 0 and 0, every swing is
        /// stored twice, which doubles every count compared with the hit thresholds.
        /// </summary>
        private int daysBackSearch1 = 7;
        private int daysBackSearch2 = 14;
        private int daysBackSearch3 = 0;
        private int daysBackSearch4 = 0;

		private string sInstrumentName = "";

		/// <summary>
		/// Swing strength passed to Swing(). It is also the bar offset at which LoadFullList reads
		/// the swing values and the pivot time, so a larger value confirms pivots later.
		/// </summary>
		private int nTrendStrength = 5;

		/// <summary>
		/// Ten strength tiers follow, each with an on/off flag, a count threshold, a brush and a
		/// dash style. Tier N draws a day-trade line when its flag is set and the price count
		/// exceeds its threshold. Because every tier reuses the same draw tag, the highest-numbered
		/// tier that qualifies sets the final appearance.
		/// </summary>
		private bool bTradeStrength10 = true;
		private int nSwingHit100 = 100;
		private Brush eDayTradeColor100 = Brushes.Red;
		private DashStyleHelper eTradeStrengthStyle10 = DashStyleHelper.Solid;

		private bool bTradeStrength9 = true;
		private int nSwingHit90 = 90;
		private Brush eDayTradeColor90 = Brushes.Pink;
		private DashStyleHelper eTradeStrengthStyle9 = DashStyleHelper.Solid;


		private bool bTradeStrength8 = true;
		private int nSwingHit80 = 80;
		private Brush eDayTradeColor80 = Brushes.Purple;
		private DashStyleHelper eTradeStrengthStyle8 = DashStyleHelper.Solid;

		private bool bTradeStrength7 = true;
		private int nSwingHit70 = 70;
		private Brush eDayTradeColor70 = Brushes.Orange;
		private DashStyleHelper eTradeStrengthStyle7 = DashStyleHelper.Solid;

		private bool bTradeStrength6 = true;
		private int nSwingHit60 = 60;
		private Brush eDayTradeColor60 = Brushes.Blue;
		private DashStyleHelper eTradeStrengthStyle6 = DashStyleHelper.Solid;

		private bool bTradeStrength5 = true;
		private int nSwingHit50 = 50;
		private Brush eDayTradeColor50 = Brushes.Gray;
		private DashStyleHelper eTradeStrengthStyle5 = DashStyleHelper.Solid;

		private bool bTradeStrength4 = true;
		private int nSwingHit40 = 40;
		private Brush eDayTradeColor40 = Brushes.LemonChiffon;
		private DashStyleHelper eTradeStrengthStyle4 = DashStyleHelper.Solid;


		private bool bTradeStrength3 = true;
		private int nSwingHit30 = 30;
		private Brush eDayTradeColor30 = Brushes.Indigo;
		private DashStyleHelper eTradeStrengthStyle3 = DashStyleHelper.Solid;

		private bool bTradeStrength2 = true;
		private int nSwingHit20 = 20;
		private Brush eDayTradeColor20 = Brushes.Honeydew;
		private DashStyleHelper eTradeStrengthStyle2 = DashStyleHelper.Solid;

		private bool bTradeStrength1 = true;
		private int nSwingHit10 = 10;
		private Brush eDayTradeColor10 = Brushes.MintCream;
		private DashStyleHelper eTradeStrengthStyle1 = DashStyleHelper.Solid;

		/// <summary>
		/// Settings for the swing lines built from the 60-, 120- and 240-day series. They have one
		/// colour, width and style, and no tiers.
		/// </summary>
		private bool bDisplaySwing = true;
		private Brush eSwingTradeColor = Brushes.Yellow;
        private int nSwingLineWidth = 1;
        private DashStyleHelper eLevel2LineStyle = DashStyleHelper.Solid;

        /// <summary>
        /// Widths chosen by the fractional part of count / 10: low, medium and high. See the worked
        /// cases in loadSupportResistanceDayTradeList.
        /// </summary>
        private int nLineWidth1 = 1;
        private int nLineWidth2 = 2;
        private int nLineWidth3 = 3;

        /// <summary>
        /// When set, the bottom-right text shows the largest day-trade and swing counts among the
        /// levels that passed their hit thresholds.
        /// </summary>
        private bool bDisplayText = true;

        /// <summary>
        /// Template flags read in State.Configure. Saving runs before loading, so when both are set
        /// the file just written is read straight back.
        /// </summary>
        private bool bSaveTemplate;
        private bool bLoadTemplate;
        /// <summary>
        /// Used as the file-name prefix for the template CSV, so each report name keeps its own
        /// saved settings.
        /// </summary>
        private string sReportName = "OBVIVAN_GannFann Report";

		/// <summary>
		/// Sets up in two phases. SetDefaults sets the chart behaviour and creates the per-series
		/// pivot lists, and Configure applies templates, empties the lists and adds the daily
		/// series. The order of the AddDataSeries calls fixes the BarsInProgress numbers that
		/// LoadFullList maps onto list slots.
		/// </summary>
		protected override void OnStateChange()
		{
				if (State == State.SetDefaults)
				{
					Description									= @"";
					Name										= "OBVIVAN_SupportResistance";
					Calculate									= Calculate.OnBarClose;
					IsOverlay									= true;
					
					PaintPriceMarkers							= true;						
					ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Left;
					IsSuspendedWhileInactive					= true;
			        IsAutoScale                                 = false;

					// Eighteen empty lists, one for each daily series added in Configure.
					// LoadFullList writes to slot BarsInProgress - 1, so a missing list would
					// throw when that series updates.
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());
					MASTERLIST.Add(new List<SwingPivotPoint>());

					string sTitle = "GarsaLio";

					string sStudyName = "ABC123Trader";

					string sVendorEmail = "register@vendor.example";
					
					string sVendorWebsite = "https://vendor.example";

					// Calls the platform's vendor licensing hook with the study and vendor
					// identifiers declared just above.
					VendorLicense(sStudyName, sTitle, sVendorWebsite, sVendorEmail, null);

				}
				else if (State == State.Configure)
				{
					// Writes the current field values to the template CSV before any load, so a
					// save-and-load pass leaves the settings unchanged.
					if (bSaveTemplate)
					{
						SaveTemplateParameters();
					}

					// Replaces the fields with the values in the saved CSV, if that file exists.
					// This happens after the property setters have run, so any value from the file
					// goes in without the setters' lower bounds.
					if (bLoadTemplate)
					{
						this.readParameters();
					}


					Name										= "";
					// Empties every pivot list when the indicator is configured, so pivots from an
					// earlier configuration are not counted again when the series reload.
					MASTERLIST[0].Clear();
					MASTERLIST[1].Clear();
					MASTERLIST[2].Clear();
					MASTERLIST[3].Clear();
					MASTERLIST[4].Clear();
					MASTERLIST[5].Clear();
					MASTERLIST[6].Clear();
					MASTERLIST[7].Clear();
					MASTERLIST[8].Clear();
					MASTERLIST[9].Clear();
					MASTERLIST[10].Clear();
					MASTERLIST[11].Clear();
					MASTERLIST[12].Clear();
					MASTERLIST[13].Clear();
					MASTERLIST[14].Clear();
					MASTERLIST[15].Clear();
					MASTERLIST[16].Clear();
					MASTERLIST[17].Clear();
					// Adds the daily series in this order: 1 to 10 days become BarsInProgress 1 to
					// 10; 12, 15, 18, 30 and 50 days become 11 to 15; and 60, 120 and 240 days
					// become 16 to 18. The first fifteen feed the day-trade count and the last
					// three feed the swing count.
					AddDataSeries(BarsPeriodType.Day, 1);
					AddDataSeries(BarsPeriodType.Day, 2);
					AddDataSeries(BarsPeriodType.Day, 3);
					AddDataSeries(BarsPeriodType.Day, 4);
					AddDataSeries(BarsPeriodType.Day, 5);
					AddDataSeries(BarsPeriodType.Day, 6);
					AddDataSeries(BarsPeriodType.Day, 7);
					AddDataSeries(BarsPeriodType.Day, 8);
					AddDataSeries(BarsPeriodType.Day, 9);
					AddDataSeries(BarsPeriodType.Day, 10);
					AddDataSeries(BarsPeriodType.Day, 12);
					AddDataSeries(BarsPeriodType.Day, 15);
					AddDataSeries(BarsPeriodType.Day, 18);
					AddDataSeries(BarsPeriodType.Day, 30);
					AddDataSeries(BarsPeriodType.Day, 50);
					AddDataSeries(BarsPeriodType.Day, 60);
					AddDataSeries(BarsPeriodType.Day, 120);
					AddDataSeries(BarsPeriodType.Day, 240);

				}
		}

		/// <summary>
		/// Runs for every series. It first waits until each added series has some history, then
		/// lets LoadFullList record pivots for the series that just updated. Once the primary
		/// series reaches its second-to-last bar, it runs the count-and-draw pass exactly once.
		/// Pivots recorded after that pass are stored but never drawn.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// Skips all work until each of the eighteen daily series has at least five bars, so
			// the Swing lookbacks and list mapping start from the same point for every series. The
			// primary series is not part of this check.
			if (CurrentBars[1] < 5 || CurrentBars[2] < 5 || CurrentBars[3] < 5 || CurrentBars[4] < 5 ||
				CurrentBars[5] < 5 || CurrentBars[6] < 5 || CurrentBars[7] < 5 || CurrentBars[8] < 5 ||
				CurrentBars[9] < 5 || CurrentBars[10] < 5 || CurrentBars[11] < 5 || CurrentBars[12] < 5 ||
				CurrentBars[13] < 5 || CurrentBars[14] < 5 || CurrentBars[15] < 5 || CurrentBars[16] < 5 ||
				CurrentBars[17] < 5 || CurrentBars[18] < 5)
				return;

			//High Low Swing
			LoadFullList();

			// Marks the primary series' second-to-last bar. By then most of the historical daily
			// pivots have been collected, so drawing can begin.
			if (CurrentBar == Bars.Count - 2 && BarsInProgress == 0)
			{
				bInitialized = true;
			}

			// bDataLoaded makes the count-and-draw pass run only once. Without it, every later
			// primary bar would add the same pivots to the tallies again and redraw the lines.
			if (bInitialized &&	BarsInProgress == 0 && !bDataLoaded)
			{
				loadSupportResistanceDayTradeList();
				bDataLoaded = true;
			}


		}


		/// <summary>
		/// Records swing highs and lows for the daily series that is updating. A new pivot is
		/// detected when the Swing value nTrendStrength bars back differs from the value one bar
		/// further back. The entry is stored with a type (-1 for a high, 1 for a low), the time
		/// nTrendStrength bars back and the price. One copy is added for each non-zero search
		/// value.
		/// </summary>
		public void LoadFullList()
		{

			double swingLow = 0;
			double swingHigh = 0;
			double swingLowp = 0;
			double swingHighp = 0;
            // Local copy of the strength. The Swing indicator is created with this value, and it
            // is also the lookback offset used below.
            int nTrendStrength1 = nTrendStrength;
            int index = 0;

            // Maps the updating series to its list slot. BarsInProgress 1 (the 1-day series) goes
            // to slot 0, and BarsInProgress 18 (the 240-day series) goes to slot 17. The mapping
            // applies once that series is past bar nTrendStrength + 2.
            if (BarsInProgress == 1 && CurrentBar > nTrendStrength1 + 2)
				index = 0; 

			if (BarsInProgress == 2 && CurrentBar > nTrendStrength1 + 2)
				index = 1; 

			if (BarsInProgress == 3 && CurrentBar > nTrendStrength1 + 2)
				index = 2; 

			if (BarsInProgress == 4 && CurrentBar > nTrendStrength1 + 2)
				index = 3; 

			if (BarsInProgress == 5 && CurrentBar > nTrendStrength1 + 2)
				index = 4; 

			if (BarsInProgress == 6 && CurrentBar > nTrendStrength1 + 2)
				index = 5; 

			if (BarsInProgress == 7 && CurrentBar > nTrendStrength1 + 2)
				index = 6; 

			if (BarsInProgress == 8 && CurrentBar > nTrendStrength1 + 2)
				index = 7; 

			if (BarsInProgress == 9 && CurrentBar > nTrendStrength1 + 2)
				index = 8; 

			if (BarsInProgress == 10 && CurrentBar > nTrendStrength1 + 2)
				index = 9; 

			if (BarsInProgress == 11 && CurrentBar > nTrendStrength1 + 2)
				index = 10; 

			if (BarsInProgress == 12 && CurrentBar > nTrendStrength1 + 2)
				index = 11; 

			if (BarsInProgress == 13 && CurrentBar > nTrendStrength1 + 2)
				index = 12; 

			if (BarsInProgress == 14 && CurrentBar > nTrendStrength1 + 2)
				index = 13; 

			if (BarsInProgress == 15 && CurrentBar > nTrendStrength1 + 2)
				index = 14; 

			if (BarsInProgress == 16 && CurrentBar > nTrendStrength1 + 2)
				index = 15; 

			if (BarsInProgress == 17 && CurrentBar > nTrendStrength1 + 2)
				index = 16; 

			if (BarsInProgress == 18 && CurrentBar > nTrendStrength1 + 2)
				index = 17; 


            // Only the added daily series feed the lists. The primary chart timeframe never
            // contributes swings. The Swing lookups below read nTrendStrength + 1 bars back, so a
            // series is read from its bar nTrendStrength + 1 on.
            if (BarsInProgress != 0 && CurrentBar > nTrendStrength1)
			{
				// Reads the swing values at offsets n and n + 1 back. For example, with n = 5, a
				// SwingHigh of 105.25 at five bars back and 103.50 at six bars back means a new
				// high took effect, so 105.25 is recorded with Time[5].
				swingLow = Swing(nTrendStrength1).SwingLow[nTrendStrength1];
				swingHigh = Swing(nTrendStrength1).SwingHigh[nTrendStrength1];
				swingLowp = Swing(nTrendStrength1).SwingLow[nTrendStrength1+1];
				swingHighp = Swing(nTrendStrength1).SwingHigh[nTrendStrength1+1];
				if (CurrentBar > nTrendStrength1)
				{
					// A change in the swing-high value marks a new pivot high. An unchanged value
					// means the same level is still in force and is not counted again.
					if (swingHigh != swingHighp)
					{
						// Each non-zero search setting adds an identical entry. With the defaults,
						// two entries are added, so a single swing high adds 2 to that price's
						// count in the later tally.
						if (daysBackSearch1 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(-1,Time[nTrendStrength1],swingHigh));
						if (daysBackSearch2 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(-1,Time[nTrendStrength1],swingHigh));
						if (daysBackSearch3 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(-1,Time[nTrendStrength1],swingHigh));
						if (daysBackSearch4 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(-1,Time[nTrendStrength1],swingHigh));
					}
					// Swing lows use the same change test and duplication rule as highs, stored
					// with type 1. A price that is both a high and a low adds to one shared count,
					// because the tally ignores the type.
					if (swingLow != swingLowp)
					{
						if (daysBackSearch1 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(1,Time[nTrendStrength1],swingLow));
						if (daysBackSearch2 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(1,Time[nTrendStrength1],swingLow));
						if (daysBackSearch3 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(1,Time[nTrendStrength1],swingLow));
						if (daysBackSearch4 != 0)
							MASTERLIST[index].Add(new SwingPivotPoint(1,Time[nTrendStrength1],swingLow));
					}

				}
			}

		}

		/// <summary>
		/// Builds the two price tallies from MASTERLIST and draws them. Slots 0 to 14 become
		/// day-trade levels, drawn in tiers with widths set by count, and slots 15 to 17 become
		/// swing levels drawn in one colour. Each drawn line gets the tag "Resistance" plus a
		/// running number that continues from the day pass into the swing pass, so the two sets
		/// never share a tag.
		/// </summary>
		public void loadSupportResistanceDayTradeList()
		{
			int total = MASTERLIST[0].Count;
			int length = MASTERLIST.Count;
			double pivotPrice = 0;
			bool found = false;
			int hitsp = 0;
			int hitsmax = 0;
			int hitsmaxswing = 0;

			// length - 3 is 15 with eighteen lists, so this pass covers the 1- to 50-day series.
			// The 60-, 120- and 240-day lists are left for the swing pass.
			for (int index = 0; index < length - 3; index++)  //-3 excludes swing search 
			{
				total = MASTERLIST[index].Count;
				for (int i = 0; i < total; i++)
				{
					// Each stored entry either increments the count of an existing equal price or
					// starts a new one at 1. The search is linear, so the work grows with entries
					// times distinct prices.
					pivotPrice = MASTERLIST[index][i].PivotPrice;

					found = false;
					for (int j = 0; j < pivotSupportResistanceList.Count; j++)
					{
						if (pivotPrice == pivotSupportResistanceList[j].PivotPrice)
						{
							pivotSupportResistanceList[j].PivotCount++;
							// Setting j to the list size ends the search after the first match.
							// Distinct prices are unique in the list, so there is only ever one
							// match to update.
							j = pivotSupportResistanceList.Count;
							found = true;
						}
					}

					if (found == false)
						pivotSupportResistanceList.Add(new ABC123SRPivotPoint(pivotPrice, 1));
				}
			}		

            // Only prices whose count is above the day-trade hit threshold get a line, a tag
            // number and a place in the maximum count.
            for (int i = 0; i < pivotSupportResistanceList.Count; i++)
            {
          				
				if (pivotSupportResistanceList[i].PivotCount > nNumberOfResistanceHits)
				{
					// The fractional part of count / 10 selects the width. A count of 21 gives
					// 0.1, which selects width 1. A count of 35 gives 0.5, which selects width 2.
					// A count of 28 gives about 0.8, which selects width 3. Width depends only on
					// this fraction, not on the size of the count.
					double x = ((pivotSupportResistanceList[i].PivotCount/10.0) % 1.0);
					if (x <= 0.3)
						nLineWidth = nLineWidth1;
					else if (x <= 0.6)
						nLineWidth = nLineWidth2;
					else
						nLineWidth = nLineWidth3;

					// Every tier uses the same tag, so each qualifying tier replaces the line
					// drawn by the one before. With the default thresholds, a count of 35 passes
					// tiers 1 to 3, and the final line is tier 3's Indigo Solid line. A price that
					// passes no enabled tier gets no line but still uses a tag number.
					if (bTradeStrength1 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit10)
       					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor10, eTradeStrengthStyle1, nLineWidth,true);
   					if (bTradeStrength2 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit20)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor20, eTradeStrengthStyle2, nLineWidth,true);
   					if (bTradeStrength3 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit30)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor30, eTradeStrengthStyle3, nLineWidth,true);
   					if (bTradeStrength4 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit40)
     					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor40, eTradeStrengthStyle4, nLineWidth,true);
   					if (bTradeStrength5 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit50)
     					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor50, eTradeStrengthStyle5, nLineWidth,true);
   					if (bTradeStrength6 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit60)
     					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor60, eTradeStrengthStyle6, nLineWidth,true);
   					if (bTradeStrength7 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit70)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor70, eTradeStrengthStyle7, nLineWidth,true);
   					if (bTradeStrength8 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit80)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor80, eTradeStrengthStyle8, nLineWidth,true);
   					if (bTradeStrength9 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit90)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor90, eTradeStrengthStyle9, nLineWidth,true);
   					if (bTradeStrength10 == true && pivotSupportResistanceList[i].PivotCount > nSwingHit100)
      					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceList[i].PivotPrice, eDayTradeColor100, eTradeStrengthStyle10, nLineWidth,true);

               		// Tracks the largest count among the levels that passed the threshold, for the
               		// bottom-right text. It stays 0 when no price passes.
               		if (hitsmax < pivotSupportResistanceList[i].PivotCount)
               			hitsmax = pivotSupportResistanceList[i].PivotCount;
					// Advances the tag even when no tier drew, so every qualifying price has its
					// own tag number.
					hitsp++;
				}
            }   

			// Both this text and the combined text below use the tag "hit". When bDisplayText is
			// set, the later draw replaces this one, so the chart shows the combined day and swing
			// text.
			if (bDisplayText)
				Draw.TextFixed(this,"hit","" + hitsmax.ToString(),TextPosition.BottomRight);   

			//Swing List
			for (int index = length - 3; index < length; index++)  
			{
				total = MASTERLIST[index].Count;
				for (int i = 0; i < total; i++)
				{
					pivotPrice = MASTERLIST[index][i].PivotPrice;

					found = false;
					for (int j = 0; j < pivotSupportResistanceSwingTradeList.Count; j++)
					{
						if (pivotPrice == pivotSupportResistanceSwingTradeList[j].PivotPrice)
						{
							pivotSupportResistanceSwingTradeList[j].PivotCount++;
							j = pivotSupportResistanceSwingTradeList.Count;
							found = true;
						}
					}

					if (found == false)
						pivotSupportResistanceSwingTradeList.Add(new ABC123SRPivotPoint(pivotPrice, 1));
				}
			}		

            for (int i = 0; i < pivotSupportResistanceSwingTradeList.Count; i++)
            {
				// Compared with the swing threshold only. There are no tiers here, so colour,
				// style and width are the same for every swing line.
				if (pivotSupportResistanceSwingTradeList[i].PivotCount > nNumberOfSwingTradeResistanceHits)
				{
       				// Continues the tag numbering from the day pass, so swing tags follow the day
       				// tags rather than replacing them. The width is the fixed swing width, not the
       				// fraction rule above.
       				if (bDisplaySwing)
       					Draw.HorizontalLine(this,"Resistance" + hitsp.ToString(),pivotSupportResistanceSwingTradeList[i].PivotPrice, eSwingTradeColor, eLevel2LineStyle, nSwingLineWidth,true);
               		if (hitsmaxswing < pivotSupportResistanceSwingTradeList[i].PivotCount)
               			hitsmaxswing = pivotSupportResistanceSwingTradeList[i].PivotCount;
					// Advances the tag after each qualifying swing price, whether or not swing
					// lines are shown, so the numbering matches the day pass.
					hitsp++;
				}
            }   

			// Shows both maxima on two lines, for example "Day: 35" above "Swing: 4". Because it
			// reuses the "hit" tag, it replaces the day-only text drawn above.
			if (bDisplayText)
				Draw.TextFixed(this,"hit","Day: " + hitsmax.ToString() + "\nSwing: " + hitsmaxswing.ToString(),TextPosition.BottomRight);   
		}

		#region Properties
			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Number of  Day Trader Hits", GroupName = "Hit Search", Order=1)]
			public int NumberOfResistanceHits
			{
				get {return nNumberOfResistanceHits;}
				// Negative input is clamped to 0. With 0, any price stored at least once passes
				// the day-trade threshold.
				set {nNumberOfResistanceHits = Math.Max(0, value);}
			}

			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Number of Swing Hits", GroupName = "Hit Search", Order=2)]
			public int NumberOfSwingTradeResistanceHits
			{
				get {return nNumberOfSwingTradeResistanceHits;}
				// Clamped to 0 or more. Since every tallied price has a count of at least 1, 0
				// lets every swing price through.
				set {nNumberOfSwingTradeResistanceHits = Math.Max(0, value);}
			}

			/// <summary>
			/// Hidden from the property grid but still a NinjaScript parameter, so it appears in
			/// the generated factory method and the cache comparison. Only whether it is zero
			/// matters, because it decides whether LoadFullList adds a copy of each pivot.
			/// </summary>
			[Browsable(false)]
			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Data mine Search 1", GroupName = "Data mine Search", Order=1)]
			public int DaysBackSearch1
			{
				get {return daysBackSearch1;}
				set {daysBackSearch1 = Math.Max(0, value);}
			}

			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Data mine Search 2", GroupName = "Data mine Search", Order=2)]
			[Browsable(false)]
			public int DaysBackSearch2
			{
				get {return daysBackSearch2;}
				set {daysBackSearch2 = Math.Max(0, value);}
			}

			[Browsable(false)]
			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Data mine Search 3", GroupName = "Data mine Search", Order=3)]
			public int DaysBackSearch3
			{
				get {return daysBackSearch3;}
				set {daysBackSearch3 = Math.Max(0, value);}
			}

			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Data mine Search 4", GroupName = "Data mine Search", Order=4)]
			[Browsable(false)]
			public int DaysBackSearch4
			{
				get {return daysBackSearch4;}
				set {daysBackSearch4 = Math.Max(0, value);}
			}

			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Instrument", GroupName = "Indicator Version", Order = 5)]
            [Browsable(false)]
			public string InstrumentName
			{
				get {return sInstrumentName;}
				set {sInstrumentName = value;}
			}

			[NinjaScriptPropertyAttribute]
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Swing Strength", GroupName = "Swing Strength")]
			public int Strength
			{
				get {return nTrendStrength;}
				// Clamped to at least 1, because the value is both the Swing strength and a bar
				// offset into the series.
				set {nTrendStrength = Math.Max(1, value);}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 10", GroupName = "Trend Strength 10", Order=1)]
			public bool TradeStrength10
			{
				get {return bTradeStrength10;}
				set {bTradeStrength10 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 10", GroupName = "Trend Strength 10", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit100
			{
				get {return nSwingHit100;}
				// Clamped to -4 or more. A threshold below 1 lets this tier draw for every price
				// that already passed the hit threshold, since those counts are positive.
				set {nSwingHit100 = Math.Max(-4, value);}
			}

			/// <summary>
			/// The Brush itself is excluded from XML. The hidden string property below carries it
			/// through serialization using the platform's brush-to-text helpers.
			/// </summary>
			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 10", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor100
			{
			    	get {return eDayTradeColor100;}
			        set { eDayTradeColor100 = value; }
			}
	
			/// <summary>
			/// Round-trips the tier-10 brush through its string form, so saved workspaces and
			/// templates keep the colour.
			/// </summary>
			[Browsable(false)]
			public string eeDayTradeColorSerialize100
			{
				get { return Serialize.BrushToString(eDayTradeColor100); }
				set { eDayTradeColor100= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 10", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle10
			{
				get {return eTradeStrengthStyle10;}
				set {eTradeStrengthStyle10 = value;}
			}

					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 9", GroupName = "Trend Strength 9", Order=1)]
			public bool TradeStrength9
			{
				get {return bTradeStrength9;}
				set {bTradeStrength9 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 9", GroupName = "Trend Strength 9", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit90
			{
				get {return nSwingHit90;}
				set {nSwingHit90 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 9", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor90
			{
			    	get {return eDayTradeColor90;}
			        set { eDayTradeColor90 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor90Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor90); }
				set { eDayTradeColor90= Serialize.StringToBrush(value); }
			}


			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 9", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle9
			{
				get {return eTradeStrengthStyle9;}
				set {eTradeStrengthStyle9 = value;}
			}
				
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 8", GroupName = "Trend Strength 8", Order=1)]
			public bool TradeStrength8
			{
				get {return bTradeStrength8;}
				set {bTradeStrength8 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 8", GroupName = "Trend Strength 8", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit80
			{
				get {return nSwingHit80;}
				set {nSwingHit80 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 8", Order=8), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor80
			{
			    	get {return eDayTradeColor80;}
			        set { eDayTradeColor80 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor80Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor80); }
				set { eDayTradeColor80= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 8", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle8
			{
				get {return eTradeStrengthStyle8;}
				set {eTradeStrengthStyle8 = value;}
			}

				
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 7", GroupName = "Trend Strength 7", Order=1)]
			public bool TradeStrength7
			{
				get {return bTradeStrength7;}
				set {bTradeStrength7 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 7", GroupName = "Trend Strength 7", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit70
			{
				get {return nSwingHit70;}
				set {nSwingHit70 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 7", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor70
			{
			    	get {return eDayTradeColor70;}
			        set { eDayTradeColor70 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor70Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor70); }
				set { eDayTradeColor70= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 7", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle7
			{
				get {return eTradeStrengthStyle7;}
				set {eTradeStrengthStyle7 = value;}
			}

				
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 6", GroupName = "Trend Strength 6", Order=1)]
			public bool TradeStrength6
			{
				get {return bTradeStrength6;}
				set {bTradeStrength6 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 6", GroupName = "Trend Strength 6", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit60
			{
				get {return nSwingHit60;}
				set {nSwingHit60 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 6", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor60
			{
			    	get {return eDayTradeColor60;}
			        set { eDayTradeColor60 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor60Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor60); }
				set { eDayTradeColor60= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 6", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle6
			{
				get {return eTradeStrengthStyle6;}
				set {eTradeStrengthStyle6 = value;}
			}

					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 5", GroupName = "Trend Strength 5", Order=1)]
			public bool TradeStrength5
			{
				get {return bTradeStrength5;}
				set {bTradeStrength5 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 5", GroupName = "Trend Strength 5", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit50
			{
				get {return nSwingHit50;}
				set {nSwingHit50 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 5", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor50
			{
			    	get {return eDayTradeColor50;}
			        set { eDayTradeColor50 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor50Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor50); }
				set { eDayTradeColor50= Serialize.StringToBrush(value); }
			}


			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 5", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle5
			{
				get {return eTradeStrengthStyle5;}
				set {eTradeStrengthStyle5 = value;}
			}

					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 4", GroupName = "Trend Strength 4", Order=1)]
			public bool TradeStrength4
			{
				get {return bTradeStrength4;}
				set {bTradeStrength4 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 4", GroupName = "Trend Strength 4", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit40
			{
				get {return nSwingHit40;}
				set {nSwingHit40 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color ", Description="", GroupName="Trend Strength 4", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor40
			{
			    	get {return eDayTradeColor40;}
			        set { eDayTradeColor40 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor40Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor40); }
				set { eDayTradeColor40= Serialize.StringToBrush(value); }
			}


			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 4", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle4
			{
				get {return eTradeStrengthStyle4;}
				set {eTradeStrengthStyle4 = value;}
			}
	
					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 3", GroupName = "Trend Strength 3", Order=1)]
			public bool TradeStrength3
			{
				get {return bTradeStrength3;}
				set {bTradeStrength3 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 3", GroupName = "Trend Strength 3", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit30
			{
				get {return nSwingHit30;}
				set {nSwingHit30 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 3", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor30
			{
			    	get {return eDayTradeColor30;}
			        set { eDayTradeColor30 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor30Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor30); }
				set { eDayTradeColor30= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 3", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle3
			{
				get {return eTradeStrengthStyle3;}
				set {eTradeStrengthStyle3 = value;}
			}

					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 2", GroupName = "Trend Strength 2", Order=1)]
			public bool TradeStrength2
			{
				get {return bTradeStrength2;}
				set {bTradeStrength2 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 2", GroupName = "Trend Strength 2", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit20
			{
				get {return nSwingHit20;}
				set {nSwingHit20 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 2", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor20
			{
			    	get {return eDayTradeColor20;}
			        set { eDayTradeColor20 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor20Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor20); }
				set { eDayTradeColor20= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 2", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle2
			{
				get {return eTradeStrengthStyle2;}
				set {eTradeStrengthStyle2 = value;}
			}


					
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Trend Strength 1", GroupName = "Trend Strength 1", Order=1)]
			public bool TradeStrength1
			{
				get {return bTradeStrength1;}
				set {bTradeStrength1 = value;}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Trend Strength 1", GroupName = "Trend Strength 1", Order=2)]
			[NinjaScriptPropertyAttribute]
			public int SwingHit10
			{
				get {return nSwingHit10;}
				set {nSwingHit10 = Math.Max(-4, value);}
			}

			[Display(Name="Day Trade Color", Description="", GroupName="Trend Strength 1", Order=3), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush DayTradeColor10
			{
			    	get {return eDayTradeColor10;}
			        set { eDayTradeColor10 = value; }
			}
	
			[Browsable(false)]
			public string eeDayTradeColor10Serialize
			{
				get { return Serialize.BrushToString(eDayTradeColor10); }
				set { eDayTradeColor10= Serialize.StringToBrush(value); }
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Trend Strength 1", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper TradeStrengthStyle1
			{
				get {return eTradeStrengthStyle1;}
				set {eTradeStrengthStyle1 = value;}
			}


			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Swing", GroupName = "Swing Parameters", Order=1)]
			public bool DisplaySwing
			{
				get {return bDisplaySwing;}
				set {bDisplaySwing = value;}
			}

			[Display(Name="Swing Trade Color", Description="", GroupName="Swing Parameters", Order=2), XmlIgnore()]
			[NinjaScriptPropertyAttribute]	
			public Brush SwingTradeColor
			{
			    	get {return eSwingTradeColor;}
			        set { eSwingTradeColor = value; }
			}
	
			[Browsable(false)]
			public string eSwingTradeColorSerialize
			{
				get { return Serialize.BrushToString(eSwingTradeColor); }
				set { eSwingTradeColor = Serialize.StringToBrush(value); }
			}

			/// <summary>
			/// Minimum of 1. Every swing line uses this fixed width, unlike the day-trade lines,
			/// whose width comes from their count.
			/// </summary>
			[Display(Name="Swing Line Width",Order=3, GroupName = "Swing Parameters")]
			[NinjaScriptPropertyAttribute]
			public int SwingLineWidth
			{
				get {return nSwingLineWidth;}
				set {nSwingLineWidth = Math.Max(1, value);}
			}

			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Swing Parameters", Order=4)]
			[NinjaScriptPropertyAttribute]
			public DashStyleHelper Level2LineStyle
			{
				get {return eLevel2LineStyle;}
				set {eLevel2LineStyle = value;}
			}

			[Display(Name="Low",Order=1, GroupName = "Line Strength")]
			[NinjaScriptPropertyAttribute]
			public int LineWidth1
			{
				get {return nLineWidth1;}
				// The three width properties are each clamped to 1 or more. They are selected by
				// the fraction of count / 10: up to 0.3, up to 0.6, and above.
				set {nLineWidth1 = Math.Max(1, value);}
			}

			[Display(Name="Mediuem",Order=2, GroupName = "Line Strength")]
			[NinjaScriptPropertyAttribute]
			public int LineWidth2
			{
				get {return nLineWidth2;}
				set {nLineWidth2 = Math.Max(1, value);}
			}

			[Display(Name="High",Order=3, GroupName = "Line Strength")]
			[NinjaScriptPropertyAttribute]
			public int LineWidth3
			{
				get {return nLineWidth3;}
				set {nLineWidth3 = Math.Max(1, value);}
			}

			/// <summary>
			/// Not a NinjaScript parameter, so it is missing from the generated factory signature
			/// and is not part of the cache comparison.
			/// </summary>
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Text", GroupName = "Text", Order=1)]

			public bool DisplayText
			{
				get {return bDisplayText;}
				set {bDisplayText = value;}
			}

			/// <summary>
			/// Read only in State.Configure. When set, the next configuration pass overwrites the
			/// CSV for the current report name.
			/// </summary>
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Save Template", GroupName = "Template", Order=1)]
			public bool SaveTemplate
			{
				get {return bSaveTemplate;}
				set {bSaveTemplate = value;}
			}

			/// <summary>
			/// Read only in State.Configure. When set and the CSV exists, its values replace the
			/// current settings on the next configuration pass.
			/// </summary>
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Load Template", GroupName = "Template", Order=2)]
			public bool LoadTemplate
			{
				get {return bLoadTemplate;}
				set {bLoadTemplate = value;}
			}

			/// <summary>
			/// Hidden from the grid. It forms the template file name as "&lt;ReportName&gt;
			/// OBVIVAN_SupportResistance.csv".
			/// </summary>
			[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Report Name", GroupName = "Report", Order=1)]
			[Browsable(false)]
			public string ReportName
			{
				get {return sReportName;}
				set {sReportName = value;}
			}

		#endregion

		/// <summary>
		/// One recorded pivot from a daily series. Its type is -1 for a swing high and 1 for a
		/// swing low, and it holds the bar time the pivot was read at and the price. Only the price
		/// is used when counting.
		/// </summary>
		public class SwingPivotPoint
		{
			public int PivotType;
			public DateTime Time;
			public double PivotPrice;

			public SwingPivotPoint(int nPivotType, DateTime tPivotTime, double dPivotPrice)
			{
				PivotType	= nPivotType;
				Time		= tPivotTime;
				PivotPrice	= dPivotPrice;
			}
		}

		/// <summary>
		/// A distinct price and the number of stored pivot entries that matched it exactly. The
		/// number starts at 1 when the price is first seen.
		/// </summary>
		public class ABC123SRPivotPoint
		{
			public double PivotPrice;
			public int PivotCount;

			public ABC123SRPivotPoint(double dPivotPrice, int nPivotCount)
			{
				PivotPrice	= dPivotPrice;
				PivotCount	= nPivotCount;
			}
		}
		#region 
		/// <summary>
		/// Writes all visible settings as one comma-separated line to the template file, creating
		/// the folder first if needed. The field order here must match the indices in
		/// readParameters, because the file has no header or field names.
		/// </summary>
		public void SaveTemplateParameters()
		{
			// The folder sits under the expanded user profile's Documents directory. Creating it
			// first keeps the StreamWriter below from failing on a missing directory.
			string sTemlateFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");

			// Create templates folder

			if (!Directory.Exists(sTemlateFolder))
			{
				Directory.CreateDirectory(sTemlateFolder);
			}


			string sData = "";
			// A StreamWriter opened with only a path overwrites any existing file. Each save
			// replaces the previous template for this report name.
			StreamWriter OutFile = new StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_SupportResistance.csv"));
			// Fifty-one values in a fixed order: the two hit thresholds and strength; then flag,
			// threshold, brush and style for tiers 10 down to 1; then the swing settings, the
			// three widths and the text flag. Brushes are written with Brush.ToString, which
			// FindColor later matches against its table.
			sData =nNumberOfResistanceHits.ToString() + "," +
			nNumberOfSwingTradeResistanceHits.ToString() + "," +
			nTrendStrength.ToString() + "," + 
			bTradeStrength10.ToString() + "," +
			nSwingHit100.ToString() + "," +
			eDayTradeColor100.ToString() + "," +
			eTradeStrengthStyle10.ToString() + "," +
			bTradeStrength9.ToString() + "," +
			nSwingHit90.ToString() + "," +
			eDayTradeColor90.ToString() + "," +
			eTradeStrengthStyle9.ToString() + "," +
			bTradeStrength8.ToString() + "," +
			nSwingHit80.ToString() + "," +
			eDayTradeColor80.ToString() + "," +
			eTradeStrengthStyle8.ToString() + "," +
			bTradeStrength7.ToString() + "," +
			nSwingHit70.ToString() + "," +
			eDayTradeColor70.ToString() + "," +
			eTradeStrengthStyle7.ToString() + "," +
			bTradeStrength6.ToString() + "," +
			nSwingHit60.ToString() + "," +
			eDayTradeColor60.ToString() + "," +
			eTradeStrengthStyle6.ToString() + "," +
			bTradeStrength5.ToString() + "," +
			nSwingHit50.ToString() + "," +
			eDayTradeColor50.ToString() + "," +
			eTradeStrengthStyle5.ToString() + "," +
			bTradeStrength4.ToString() + "," +
			nSwingHit40.ToString() + "," +
			eDayTradeColor40.ToString() + "," +
			eTradeStrengthStyle4.ToString() + "," +
			bTradeStrength3.ToString() + "," +
			nSwingHit30.ToString() + "," +
			eDayTradeColor30.ToString() + "," +
			eTradeStrengthStyle3.ToString() + "," +
			bTradeStrength2.ToString() + "," +
			nSwingHit20.ToString() + "," +
			eDayTradeColor20.ToString() + "," +
			eTradeStrengthStyle2.ToString() + "," +
			bTradeStrength1.ToString() + "," + 
			nSwingHit10.ToString() + "," +
			eDayTradeColor10.ToString() + "," +
			eTradeStrengthStyle1.ToString() + "," +
			bDisplaySwing.ToString() + "," + 
			eSwingTradeColor.ToString() + "," +
			nSwingLineWidth.ToString() + "," +
			eLevel2LineStyle.ToString() + "," +
			nLineWidth1.ToString() + "," +
			nLineWidth2.ToString() + "," +
			nLineWidth3.ToString() + "," +
			bDisplayText.ToString();
	

			// The whole template is this single line, and readParameters reads only the first line
			// back.
			OutFile.WriteLine(sData);
			OutFile.Close();             
	
		}


		/// <summary>
		/// Loads the template CSV for the current report name into the fields, returning false when
		/// the file does not exist. A value that cannot be parsed throws. Values go straight into
		/// fields, so the property setters' lower bounds (such as Strength of at least 1) are not
		/// applied.
		/// </summary>
		public bool readParameters()
		{
			char[] Delim1 = {','};
			string[] Row;

			string sPOIName = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_SupportResistance.csv");

			if (File.Exists(sPOIName))
			{
				StreamReader InFile = new StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " OBVIVAN_SupportResistance.csv"));

				string sInLine = InFile.ReadLine();
				// RemoveEmptyEntries drops empty fields, so an empty value would shift every later
				// index. The indices below assume all 51 values are present.
				Row = sInLine.Split(Delim1,System.StringSplitOptions.RemoveEmptyEntries);
				// Indices 0 to 2 are the two hit thresholds and the strength. Indices 3 to 42 come
				// in groups of four per tier, from tier 10 down to tier 1: flag, threshold, colour
				// and style.
				nNumberOfResistanceHits			= int.Parse(Row[0]);
				nNumberOfSwingTradeResistanceHits= int.Parse(Row[1]);
				nTrendStrength 					= int.Parse(Row[2]);
				bTradeStrength10 				= bool.Parse(Row[3]);
				nSwingHit100 					= int.Parse(Row[4]);
				// Brush text is mapped back through FindColor. Any text not in its table becomes
				// Green instead of throwing.
				eDayTradeColor100 				= FindColor(Row[5]);
				eTradeStrengthStyle10 			= FindDashStyleValue(Row[6]);
				bTradeStrength9 				= bool.Parse(Row[7]);
				nSwingHit90 					= int.Parse(Row[8]);
				eDayTradeColor90 				= FindColor(Row[9]);
				eTradeStrengthStyle9 			= FindDashStyleValue(Row[10]);
				bTradeStrength8 				= bool.Parse(Row[11]);
				nSwingHit80 					= int.Parse(Row[12]);
				eDayTradeColor80 				= FindColor(Row[13]);
				eTradeStrengthStyle8 			= FindDashStyleValue(Row[14]);
				bTradeStrength7 				= bool.Parse(Row[15]);
				nSwingHit70 					= int.Parse(Row[16]);
				eDayTradeColor70 				= FindColor(Row[17]);
				eTradeStrengthStyle7 			= FindDashStyleValue(Row[18]);
				bTradeStrength6 				= bool.Parse(Row[19]);
				nSwingHit60 					= int.Parse(Row[20]);
				eDayTradeColor60 				= FindColor(Row[21]);
				eTradeStrengthStyle6 			= FindDashStyleValue(Row[22]);
				bTradeStrength5 				= bool.Parse(Row[23]);
				nSwingHit50 					= int.Parse(Row[24]);
				eDayTradeColor50 				= FindColor(Row[25]);
				eTradeStrengthStyle5 			= FindDashStyleValue(Row[26]);
				bTradeStrength4 				= bool.Parse(Row[27]);
				nSwingHit40 					= int.Parse(Row[28]);
				eDayTradeColor40 				= FindColor(Row[29]);
				eTradeStrengthStyle4 			= FindDashStyleValue(Row[30]);
				bTradeStrength3 				= bool.Parse(Row[31]);
				nSwingHit30 					= int.Parse(Row[32]);
				eDayTradeColor30 				= FindColor(Row[33]);
				eTradeStrengthStyle3 			= FindDashStyleValue(Row[34]);
				bTradeStrength2 				= bool.Parse(Row[35]);
				nSwingHit20 					= int.Parse(Row[36]);
				eDayTradeColor20 				= FindColor(Row[37]);
				eTradeStrengthStyle2 			= FindDashStyleValue(Row[38]);
				bTradeStrength1 				= bool.Parse(Row[39]);
				nSwingHit10 					= int.Parse(Row[40]);
				eDayTradeColor10 				= FindColor(Row[41]);
				eTradeStrengthStyle1 			= FindDashStyleValue(Row[42]);
				// Indices 43 to 46 are the swing settings: display flag, colour, width and style.
				// Indices 47 to 50 are the three day-trade widths and the text flag.
				bDisplaySwing 					= bool.Parse(Row[43]);
				eSwingTradeColor		 		= FindColor(Row[44]);
				nSwingLineWidth 				= int.Parse(Row[45]);
				eLevel2LineStyle	 			= FindDashStyleValue(Row[46]);
				nLineWidth1 					= int.Parse(Row[47]);
				nLineWidth2 					= int.Parse(Row[48]);
				nLineWidth3 					= int.Parse(Row[49]);
				bDisplayText 					= bool.Parse(Row[50]);
				InFile.Close();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Turns saved dash-style text back into the enum. Solid is returned both for "Solid" and
		/// for any text not listed.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper value;
			value	= DashStyleHelper.Solid;
			if (sEnumType == "Solid")
				value	=DashStyleHelper.Solid;
			if (sEnumType == "Dash")
				value	=DashStyleHelper.Dash;
			if (sEnumType == "DashDotDot")
				value	=DashStyleHelper.DashDotDot;
			if (sEnumType == "Dot")
				value	=DashStyleHelper.Dot;
			if (sEnumType == "DashDot")
				value	=DashStyleHelper.DashDot;
			return value;
		}

		/// <summary>
		/// Turns plot-style text into a PlotStyle. Line is returned for "Line" and for any
		/// unmatched text.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle value;
			value	= PlotStyle.Line;
			if (sEnumType == "Line")
				value	=PlotStyle.Line;
			if (sEnumType == "Bar")
				value	=PlotStyle.Bar;
			if (sEnumType == "Block")
				value	=PlotStyle.Block;
			if (sEnumType == "Cross")
				value	=PlotStyle.Cross;
			if (sEnumType == "Dot")
				value	=PlotStyle.Dot;
			if (sEnumType == "Hash")
				value	=PlotStyle.Hash;
			if (sEnumType == "HLine")
				value	=PlotStyle.HLine;
			if (sEnumType == "Square")
				value	=PlotStyle.Square;
			if (sEnumType == "TriangleDown")
				value	=PlotStyle.TriangleDown;
			if (sEnumType == "TriangleLeft")
				value	=PlotStyle.TriangleLeft;
			if (sEnumType == "TriangleRight")
				value	=PlotStyle.TriangleRight;
			if (sEnumType == "TriangleUp")
				value	=PlotStyle.TriangleUp;
			return value;
		}

		/// <summary>
		/// Matches ARGB colour text, as produced by Brush.ToString when the template is saved,
		/// against a fixed table of predefined brushes. Green is returned when nothing matches.
		/// Every test runs, so when two entries share the same text, the later one decides the
		/// result.
		/// </summary>
		public Brush FindColor(string sColor)  
		{
			Brush value = Brushes.Green;
			if (sColor == "#FFF0F8FF")
				value = Brushes.AliceBlue;
			if (sColor == "#FFFAEBD7")
				value = Brushes.AntiqueWhite;
			if (sColor == "#FF00FFFF")
				value = Brushes.Aqua;
			if (sColor == "#FF7FFFD4")
				value = Brushes.Aquamarine;
			if (sColor == "#FFF0FFFF")
				value = Brushes.Azure;
			if (sColor == "#FFF5F5DC")
				value = Brushes.Beige;
			if (sColor == "#FFFFE4C4")
				value = Brushes.Bisque;
			if (sColor == "#FF000000")
				value = Brushes.Black;
			if (sColor == "#FFFFEBCD")
				value = Brushes.BlanchedAlmond;
			if (sColor == "#FF0000FF")
				value = Brushes.Blue;
			if (sColor == "#FF8A2BE2")
				value = Brushes.BlueViolet;
			if (sColor == "#FFA52A2A")
				value = Brushes.Brown;
			if (sColor == "#FFDEB887")
				value = Brushes.BurlyWood;
			if (sColor == "#FF5F9EA0")
				value = Brushes.CadetBlue;
			if (sColor == "#FF7FFF00")
				value = Brushes.Chartreuse;
			if (sColor == "#FFD2691E")
				value = Brushes.Chocolate;
			if (sColor == "#FFFF7F50")
				value = Brushes.Coral;
			if (sColor == "#FF6495ED")
				value = Brushes.CornflowerBlue;
			if (sColor == "#FFFFF8DC")
				value = Brushes.Cornsilk;
			if (sColor == "#FFDC143C")
				value = Brushes.Crimson;
			// This text is identical to the Aqua entry's. Because this test comes later, a match
			// returns Cyan.
			if (sColor == "#FF00FFFF")
				value = Brushes.Cyan;
			if (sColor == "#FF00008B")
				value = Brushes.DarkBlue;
			if (sColor == "#FF008B8B")
				value = Brushes.DarkCyan;
			if (sColor == "#FFB8860B")
				value = Brushes.DarkGoldenrod;
			if (sColor == "#FFA9A9A9")
				value = Brushes.DarkGray;
			if (sColor == "#FF006400")
				value = Brushes.DarkGreen;
			if (sColor == "#FFBDB76B")
				value = Brushes.DarkKhaki;
			if (sColor == "#FF8B008B")
				value = Brushes.DarkMagenta;
			if (sColor == "#FF556B2F")
				value = Brushes.DarkOliveGreen;
			if (sColor == "#FFFF8C00")
				value = Brushes.DarkOrange;
			if (sColor == "#FF9932CC")
				value = Brushes.DarkOrchid;
			if (sColor == "#FF8B0000")
				value = Brushes.DarkRed;
			if (sColor == "#FFE9967A")
				value = Brushes.DarkSalmon;
			if (sColor == "#FF8FBC8F")
				value = Brushes.DarkSeaGreen;
			if (sColor == "#FF483D8B")
				value = Brushes.DarkSlateBlue;
			if (sColor == "#FF2F4F4F")
				value = Brushes.DarkSlateGray;
			if (sColor == "#FF00CED1")
				value = Brushes.DarkTurquoise;
			if (sColor == "#FF9400D3")
				value = Brushes.DarkViolet;
			if (sColor == "#FFFF1493")
				value = Brushes.DeepPink;
			if (sColor == "#FF00BFFF")
				value = Brushes.DeepSkyBlue;
			if (sColor == "#FF696969")
				value = Brushes.DimGray;
			if (sColor == "#FF1E90FF")
				value = Brushes.DodgerBlue;
			if (sColor == "#FFB22222")
				value = Brushes.Firebrick;
			if (sColor == "#FFFFFAF0")
				value = Brushes.FloralWhite;
			if (sColor == "#FF228B22")
				value = Brushes.ForestGreen;
			if (sColor == "#FFFF00FF")
				value = Brushes.Fuchsia;
			if (sColor == "#FFDCDCDC")
				value = Brushes.Gainsboro;
			if (sColor == "#FFF8F8FF")
				value = Brushes.GhostWhite;
			if (sColor == "#FFFFD700")
				value = Brushes.Gold;
			if (sColor == "#FFDAA520")
				value = Brushes.Goldenrod;
			if (sColor == "#FF808080")
				value = Brushes.Gray;
			if (sColor == "#FF008000")
				value = Brushes.Green;
			if (sColor == "#FFADFF2F")
				value = Brushes.GreenYellow;
			if (sColor == "#FFF0FFF0")
				value = Brushes.Honeydew;
			if (sColor == "#FFFF69B4")
				value = Brushes.HotPink;
			if (sColor == "#FFCD5C5C")
				value = Brushes.IndianRed;
			if (sColor == "#FF4B0082")
				value = Brushes.Indigo;
			if (sColor == "#FFFFFFF0")
				value = Brushes.Ivory;
			if (sColor == "#FFF0E68C")
				value = Brushes.Khaki;
			if (sColor == "#FFE6E6FA")
				value = Brushes.Lavender;
			if (sColor == "#FFFFF0F5")
				value = Brushes.LavenderBlush;
			if (sColor == "#FF7CFC00")
				value = Brushes.LawnGreen;
			if (sColor == "#FFFFFACD")
				value = Brushes.LemonChiffon;
			if (sColor == "#FFADD8E6")
				value = Brushes.LightBlue;
			if (sColor == "#FFF08080")
				value = Brushes.LightCoral;
			if (sColor == "#FFE0FFFF")
				value = Brushes.LightCyan;
			if (sColor == "#FFFAFAD2")
				value = Brushes.LightGoldenrodYellow;
			if (sColor == "#FFD3D3D3")
				value = Brushes.LightGray;
			if (sColor == "#FF90EE90")
				value = Brushes.LightGreen;
			if (sColor == "#FFFFB6C1")
				value = Brushes.LightPink;
			if (sColor == "#FFFFA07A")
				value = Brushes.LightSalmon;
			if (sColor == "#FF20B2AA")
				value = Brushes.LightSeaGreen;
			if (sColor == "#FF87CEFA")
				value = Brushes.LightSkyBlue;
			if (sColor == "#FF778899")
				value = Brushes.LightSlateGray;
			if (sColor == "#FFB0C4DE")
				value = Brushes.LightSteelBlue;
			if (sColor == "#FFFFFFE0")
				value = Brushes.LightYellow;
			if (sColor == "#FF00FF00")
				value = Brushes.Lime;
			if (sColor == "#FF32CD32")
				value = Brushes.LimeGreen;
			if (sColor == "#FFFAF0E6")
				value = Brushes.Linen;
			// This text is identical to the Fuchsia entry's. Because this test comes later, a
			// match returns Magenta.
			if (sColor == "#FFFF00FF")
				value = Brushes.Magenta;
			if (sColor == "#FF800000")
				value = Brushes.Maroon;
			if (sColor == "#FF66CDAA")
				value = Brushes.MediumAquamarine;
			if (sColor == "#FF0000CD")
				value = Brushes.MediumBlue;
			if (sColor == "#FFBA55D3")
				value = Brushes.MediumOrchid;
			if (sColor == "#FF9370DB")
				value = Brushes.MediumPurple;
			if (sColor == "#FF3CB371")
				value = Brushes.MediumSeaGreen;
			if (sColor == "#FF7B68EE")
				value = Brushes.MediumSlateBlue;
			if (sColor == "#FF00FA9A")
				value = Brushes.MediumSpringGreen;
			if (sColor == "#FF48D1CC")
				value = Brushes.MediumTurquoise;
			if (sColor == "#FFC71585")
				value = Brushes.MediumVioletRed;
			if (sColor == "#FF191970")
				value = Brushes.MidnightBlue;
			if (sColor == "#FFF5FFFA")
				value = Brushes.MintCream;
			if (sColor == "#FFFFE4E1")
				value = Brushes.MistyRose;
			if (sColor == "#FFFFE4B5")
				value = Brushes.Moccasin;
			if (sColor == "#FFFFDEAD")
				value = Brushes.NavajoWhite;
			if (sColor == "#FF000080")
				value = Brushes.Navy;
			if (sColor == "#FFFDF5E6")
				value = Brushes.OldLace;
			if (sColor == "#FF808000")
				value = Brushes.Olive;
			if (sColor == "#FF6B8E23")
				value = Brushes.OliveDrab;
			if (sColor == "#FFFFA500")
				value = Brushes.Orange;
			if (sColor == "#FFFF4500")
				value = Brushes.OrangeRed;
			if (sColor == "#FFDA70D6")
				value = Brushes.Orchid;
			if (sColor == "#FFEEE8AA")
				value = Brushes.PaleGoldenrod;
			if (sColor == "#FF98FB98")
				value = Brushes.PaleGreen;
			if (sColor == "#FFAFEEEE")
				value = Brushes.PaleTurquoise;
			if (sColor == "#FFDB7093")
				value = Brushes.PaleVioletRed;
			if (sColor == "#FFFFEFD5")
				value = Brushes.PapayaWhip;
			if (sColor == "#FFFFDAB9")
				value = Brushes.PeachPuff;
			if (sColor == "#FFCD853F")
				value = Brushes.Peru;
			if (sColor == "#FFFFC0CB")
				value = Brushes.Pink;
			if (sColor == "#FFDDA0DD")
				value = Brushes.Plum;
			if (sColor == "#FFB0E0E6")
				value = Brushes.PowderBlue;
			if (sColor == "#FF800080")
				value = Brushes.Purple;
			if (sColor == "#FFFF0000")
				value = Brushes.Red;
			if (sColor == "#FFBC8F8F")
				value = Brushes.RosyBrown;
			if (sColor == "#FF4169E1")
				value = Brushes.RoyalBlue;
			if (sColor == "#FF8B4513")
				value = Brushes.SaddleBrown;
			if (sColor == "#FFFA8072")
				value = Brushes.Salmon;
			if (sColor == "#FFF4A460")
				value = Brushes.SandyBrown;
			if (sColor == "#FF2E8B57")
				value = Brushes.SeaGreen;
			if (sColor == "#FFFFF5EE")
				value = Brushes.SeaShell;
			if (sColor == "#FFA0522D")
				value = Brushes.Sienna;
			if (sColor == "#FFC0C0C0")
				value = Brushes.Silver;
			if (sColor == "#FF87CEEB")
				value = Brushes.SkyBlue;
			if (sColor == "#FF6A5ACD")
				value = Brushes.SlateBlue;
			if (sColor == "#FF708090")
				value = Brushes.SlateGray;
			if (sColor == "#FFFFFAFA")
				value = Brushes.Snow;
			if (sColor == "#FF00FF7F")
				value = Brushes.SpringGreen;
			if (sColor == "#FF4682B4")
				value = Brushes.SteelBlue;
			if (sColor == "#FFD2B48C")
				value = Brushes.Tan;
			if (sColor == "#FF008080")
				value = Brushes.Teal;
			if (sColor == "#FFD8BFD8")
				value = Brushes.Thistle;
			if (sColor == "#FFFF6347")
				value = Brushes.Tomato;
			if (sColor == "#00FFFFFF")
				value = Brushes.Transparent;
			if (sColor == "#FF40E0D0")
				value = Brushes.Turquoise;
			if (sColor == "#FFEE82EE")
				value = Brushes.Violet;
			if (sColor == "#FFF5DEB3")
				value = Brushes.Wheat;
			if (sColor == "#FFFFFFFF")
				value = Brushes.White;
			if (sColor == "#FFF5F5F5")
				value = Brushes.WhiteSmoke;
			if (sColor == "#FFFFFF00")
				value = Brushes.Yellow;
			if (sColor == "#FF9ACD32")
				value = Brushes.YellowGreen;

			return value;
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
		/// Instances created by the factory methods below. They are reused when a call repeats
		/// every parameter value and the same input.
		/// </summary>
		private OBVIVAN_SupportResistance[] cacheOBVIVAN_SupportResistance;
		/// <summary>
		/// Convenience overload that passes the host's current Input to the full overload. Only
		/// properties marked as NinjaScript parameters appear here, so settings such as the tier
		/// display flags are left out.
		/// </summary>
		public OBVIVAN_SupportResistance OBVIVAN_SupportResistance(int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, System.Windows.Media.Brush dayTradeColor100, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle10, int swingHit90, System.Windows.Media.Brush dayTradeColor90, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle9, int swingHit80, System.Windows.Media.Brush dayTradeColor80, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle8, int swingHit70, System.Windows.Media.Brush dayTradeColor70, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle7, int swingHit60, System.Windows.Media.Brush dayTradeColor60, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle6, int swingHit50, System.Windows.Media.Brush dayTradeColor50, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle5, int swingHit40, System.Windows.Media.Brush dayTradeColor40, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle4, int swingHit30, System.Windows.Media.Brush dayTradeColor30, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle3, int swingHit20, System.Windows.Media.Brush dayTradeColor20, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle2, int swingHit10, System.Windows.Media.Brush dayTradeColor10, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle1, System.Windows.Media.Brush swingTradeColor, int swingLineWidth, NinjaTrader.Gui.DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			return OBVIVAN_SupportResistance(Input, numberOfResistanceHits, numberOfSwingTradeResistanceHits, daysBackSearch1, daysBackSearch2, daysBackSearch3, daysBackSearch4, instrumentName, strength, swingHit100, dayTradeColor100, tradeStrengthStyle10, swingHit90, dayTradeColor90, tradeStrengthStyle9, swingHit80, dayTradeColor80, tradeStrengthStyle8, swingHit70, dayTradeColor70, tradeStrengthStyle7, swingHit60, dayTradeColor60, tradeStrengthStyle6, swingHit50, dayTradeColor50, tradeStrengthStyle5, swingHit40, dayTradeColor40, tradeStrengthStyle4, swingHit30, dayTradeColor30, tradeStrengthStyle3, swingHit20, dayTradeColor20, tradeStrengthStyle2, swingHit10, dayTradeColor10, tradeStrengthStyle1, swingTradeColor, swingLineWidth, level2LineStyle, lineWidth1, lineWidth2, lineWidth3);
		}

		/// <summary>
		/// Looks for a cached instance whose parameters and input all match, and otherwise creates
		/// and registers a new one. Brush parameters are compared with ==, which compares object
		/// identity, so an equal colour held in a different brush object does not match.
		/// </summary>
		public OBVIVAN_SupportResistance OBVIVAN_SupportResistance(ISeries<double> input, int numberOfResistanceHits, int numberOfSwingTradeResistanceHits, int daysBackSearch1, int daysBackSearch2, int daysBackSearch3, int daysBackSearch4, string instrumentName, int strength, int swingHit100, System.Windows.Media.Brush dayTradeColor100, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle10, int swingHit90, System.Windows.Media.Brush dayTradeColor90, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle9, int swingHit80, System.Windows.Media.Brush dayTradeColor80, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle8, int swingHit70, System.Windows.Media.Brush dayTradeColor70, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle7, int swingHit60, System.Windows.Media.Brush dayTradeColor60, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle6, int swingHit50, System.Windows.Media.Brush dayTradeColor50, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle5, int swingHit40, System.Windows.Media.Brush dayTradeColor40, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle4, int swingHit30, System.Windows.Media.Brush dayTradeColor30, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle3, int swingHit20, System.Windows.Media.Brush dayTradeColor20, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle2, int swingHit10, System.Windows.Media.Brush dayTradeColor10, NinjaTrader.Gui.DashStyleHelper tradeStrengthStyle1, System.Windows.Media.Brush swingTradeColor, int swingLineWidth, NinjaTrader.Gui.DashStyleHelper level2LineStyle, int lineWidth1, int lineWidth2, int lineWidth3)
		{
			// Linear scan of the cache. Every listed property must be equal and EqualsInput must
			// confirm the same input series before the existing instance is returned.
			if (cacheOBVIVAN_SupportResistance != null)
				for (int idx = 0; idx < cacheOBVIVAN_SupportResistance.Length; idx++)
					if (cacheOBVIVAN_SupportResistance[idx] != null && cacheOBVIVAN_SupportResistance[idx].NumberOfResistanceHits == numberOfResistanceHits && cacheOBVIVAN_SupportResistance[idx].NumberOfSwingTradeResistanceHits == numberOfSwingTradeResistanceHits && cacheOBVIVAN_SupportResistance[idx].DaysBackSearch1 == daysBackSearch1 && cacheOBVIVAN_SupportResistance[idx].DaysBackSearch2 == daysBackSearch2 && cacheOBVIVAN_SupportResistance[idx].DaysBackSearch3 == daysBackSearch3 && cacheOBVIVAN_SupportResistance[idx].DaysBackSearch4 == daysBackSearch4 && cacheOBVIVAN_SupportResistance[idx].InstrumentName == instrumentName && cacheOBVIVAN_SupportResistance[idx].Strength == strength && cacheOBVIVAN_SupportResistance[idx].SwingHit100 == swingHit100 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor100 == dayTradeColor100 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle10 == tradeStrengthStyle10 && cacheOBVIVAN_SupportResistance[idx].SwingHit90 == swingHit90 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor90 == dayTradeColor90 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle9 == tradeStrengthStyle9 && cacheOBVIVAN_SupportResistance[idx].SwingHit80 == swingHit80 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor80 == dayTradeColor80 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle8 == tradeStrengthStyle8 && cacheOBVIVAN_SupportResistance[idx].SwingHit70 == swingHit70 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor70 == dayTradeColor70 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle7 == tradeStrengthStyle7 && cacheOBVIVAN_SupportResistance[idx].SwingHit60 == swingHit60 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor60 == dayTradeColor60 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle6 == tradeStrengthStyle6 && cacheOBVIVAN_SupportResistance[idx].SwingHit50 == swingHit50 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor50 == dayTradeColor50 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle5 == tradeStrengthStyle5 && cacheOBVIVAN_SupportResistance[idx].SwingHit40 == swingHit40 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor40 == dayTradeColor40 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle4 == tradeStrengthStyle4 && cacheOBVIVAN_SupportResistance[idx].SwingHit30 == swingHit30 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor30 == dayTradeColor30 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle3 == tradeStrengthStyle3 && cacheOBVIVAN_SupportResistance[idx].SwingHit20 == swingHit20 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor20 == dayTradeColor20 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle2 == tradeStrengthStyle2 && cacheOBVIVAN_SupportResistance[idx].SwingHit10 == swingHit10 && cacheOBVIVAN_SupportResistance[idx].DayTradeColor10 == dayTradeColor10 && cacheOBVIVAN_SupportResistance[idx].TradeStrengthStyle1 == tradeStrengthStyle1 && cacheOBVIVAN_SupportResistance[idx].SwingTradeColor == swingTradeColor && cacheOBVIVAN_SupportResistance[idx].SwingLineWidth == swingLineWidth && cacheOBVIVAN_SupportResistance[idx].Level2LineStyle == level2LineStyle && cacheOBVIVAN_SupportResistance[idx].LineWidth1 == lineWidth1 && cacheOBVIVAN_SupportResistance[idx].LineWidth2 == lineWidth2 && cacheOBVIVAN_SupportResistance[idx].LineWidth3 == lineWidth3 && cacheOBVIVAN_SupportResistance[idx].EqualsInput(input))
						return cacheOBVIVAN_SupportResistance[idx];
			// Creates a new instance with the properties set through their setters, so clamps such
			// as Strength of at least 1 apply. CacheIndicator then adds the instance to the cache
			// array passed by reference.
			return CacheIndicator<OBVIVAN_SupportResistance>(new OBVIVAN_SupportResistance(){ NumberOfResistanceHits = numberOfResistanceHits, NumberOfSwingTradeResistanceHits = numberOfSwingTradeResistanceHits, DaysBackSearch1 = daysBackSearch1, DaysBackSearch2 = daysBackSearch2, DaysBackSearch3 = daysBackSearch3, DaysBackSearch4 = daysBackSearch4, InstrumentName = instrumentName, Strength = strength, SwingHit100 = swingHit100, DayTradeColor100 = dayTradeColor100, TradeStrengthStyle10 = tradeStrengthStyle10, SwingHit90 = swingHit90, DayTradeColor90 = dayTradeColor90, TradeStrengthStyle9 = tradeStrengthStyle9, SwingHit80 = swingHit80, DayTradeColor80 = dayTradeColor80, TradeStrengthStyle8 = tradeStrengthStyle8, SwingHit70 = swingHit70, DayTradeColor70 = dayTradeColor70, TradeStrengthStyle7 = tradeStrengthStyle7, SwingHit60 = swingHit60, DayTradeColor60 = dayTradeColor60, TradeStrengthStyle6 = tradeStrengthStyle6, SwingHit50 = swingHit50, DayTradeColor50 = dayTradeColor50, TradeStrengthStyle5 = tradeStrengthStyle5, SwingHit40 = swingHit40, DayTradeColor40 = dayTradeColor40, TradeStrengthStyle4 = tradeStrengthStyle4, SwingHit30 = swingHit30, DayTradeColor30 = dayTradeColor30, TradeStrengthStyle3 = tradeStrengthStyle3, SwingHit20 = swingHit20, DayTradeColor20 = dayTradeColor20, TradeStrengthStyle2 = tradeStrengthStyle2, SwingHit10 = swingHit10, DayTradeColor10 = dayTradeColor10, TradeStrengthStyle1 = tradeStrengthStyle1, SwingTradeColor = swingTradeColor, SwingLineWidth = swingLineWidth, Level2LineStyle = level2LineStyle, LineWidth1 = lineWidth1, LineWidth2 = lineWidth2, LineWidth3 = lineWidth3 }, input, ref cacheOBVIVAN_SupportResistance);
		}
	}
}

#endregion
