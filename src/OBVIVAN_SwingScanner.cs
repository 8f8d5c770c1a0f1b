#region Using declarations
using System;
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
    public partial class OBVIVAN_SwingScanner : Indicator
    {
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
