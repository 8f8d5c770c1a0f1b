#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.DrawingTools;
using SharpDX;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Drawing.Color;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it.
#region NinjaTrader.NinjaScript.Indicators
namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// Where the phase text stands on its bar: above the bar's high or below its low.
    /// </summary>
    public enum eSwingScannerTextPosition
    {
        Above,
        Below
    }

    /// <summary>
    /// Marks each bar on whose date a moon phase of the table (CreateList) falls with a text naming
    /// the phase. The table's phases 1, 2, 3 and 4 are the new, first-quarter, full and
    /// last-quarter moons; their times are Unix seconds in UTC, and a bar matches a phase when the
    /// bar's date equals the phase's UTC date.
    /// </summary>
    public partial class OBVIVAN_SwingScanner : Indicator
    {
        private List<MoonPhaseRawInformation> lMoonPhaseInfoRaw = new List<MoonPhaseRawInformation>();
        private List<MoonPhaseInformation> lMoonPhaseInfo = new List<MoonPhaseInformation>();

        protected override void OnStateChange()
        {
            if (State == NinjaTrader.NinjaScript.State.SetDefaults)
            {
                Description = @"Marks the bars on whose date a new, first-quarter, full or last-quarter moon falls.";
                Name = "OBVIVAN_SwingScanner";
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                IsSuspendedWhileInactive = true;
                eTextPostion = eSwingScannerTextPosition.Above;
            }
            else if (State == NinjaTrader.NinjaScript.State.DataLoaded)
            {
                CreateList();
                foreach (MoonPhaseRawInformation raw in lMoonPhaseInfoRaw)
                    lMoonPhaseInfo.Add(new MoonPhaseInformation(raw.MoonPhase1, raw.UTCTime1, DateTimeOffset.FromUnixTimeSeconds(raw.UTCTime1).UtcDateTime));
            }
        }

        protected override void OnBarUpdate()
        {
            // At most one phase falls on a date: the phases are about a week apart.
            MoonPhaseInformation info = lMoonPhaseInfo.Find(p => p.TimeStamp.Date == Time[0].Date);
            if (info == null)
                return;
            double y = eTextPostion == eSwingScannerTextPosition.Above ? High[0] : Low[0];
            Draw.Text(this, "MoonPhase" + CurrentBar, PhaseName(info.MoonPhase), 0, y);
        }

        private static string PhaseName(int nMoonPhase)
        {
            switch (nMoonPhase)
            {
                case 1: return "New Moon";
                case 2: return "First Quarter";
                case 3: return "Full Moon";
                default: return "Last Quarter";
            }
        }

        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Text Position", GroupName = "Parameters", Order = 1)]
        public eSwingScannerTextPosition eTextPostion { get; set; }

        public partial class MoonPhaseRawInformation
        {
            /// <summary>
            /// Stores the phase and time exactly as passed in; no range or sign check is made, so
            /// zero or negative values are kept unchanged.
            /// </summary>
            public MoonPhaseRawInformation(int nMoonPhase1, int nUTCTime1)
            {
                MoonPhase1 = nMoonPhase1;
                UTCTime1 = nUTCTime1;

            }
            public int MoonPhase1;
            public int UTCTime1;
        }
        /// <summary>
        /// Holds a phase value, its UTC time and a DateTime stamp together, so one record can be
        /// matched to a chart bar by date while the raw UTC number is kept.
        /// </summary>
        public class MoonPhaseInformation
        {
            /// <summary>
            /// The stamp is taken as given and is not derived from nUTCTime here, so the caller
            /// must keep the two consistent.
            /// </summary>
            public MoonPhaseInformation(int nMoonPhase, int nUTCTime, DateTime tTimeStamp)
            {
                MoonPhase = nMoonPhase;
                UTCTime = nUTCTime;
                TimeStamp = tTimeStamp;

            }
            public int MoonPhase;
            public int UTCTime;
            public DateTime TimeStamp;
        }
    }
}
#endregion

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		private OBVIVAN_SwingScanner[] cacheOBVIVAN_SwingScanner;
		public OBVIVAN_SwingScanner OBVIVAN_SwingScanner(NinjaTrader.NinjaScript.Indicators.eSwingScannerTextPosition eTextPostion)
		{
			return OBVIVAN_SwingScanner(Input, eTextPostion);
		}

		public OBVIVAN_SwingScanner OBVIVAN_SwingScanner(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.eSwingScannerTextPosition eTextPostion)
		{
			if (cacheOBVIVAN_SwingScanner != null)
				for (int idx = 0; idx < cacheOBVIVAN_SwingScanner.Length; idx++)
					if (cacheOBVIVAN_SwingScanner[idx] != null && cacheOBVIVAN_SwingScanner[idx].eTextPostion == eTextPostion && cacheOBVIVAN_SwingScanner[idx].EqualsInput(input))
						return cacheOBVIVAN_SwingScanner[idx];
			return CacheIndicator<OBVIVAN_SwingScanner>(new OBVIVAN_SwingScanner(){ eTextPostion = eTextPostion }, input, ref cacheOBVIVAN_SwingScanner);
		}
	}
}

#endregion
