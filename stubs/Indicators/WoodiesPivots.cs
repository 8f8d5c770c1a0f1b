// Stands in for the host's WoodiesPivots (Woodie's pivot levels): a plain stand-in that computes
// nothing. Only the wrapper files name it; it holds the parameters, plots and the factory they
// call, and the enums of its parameters.
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NinjaTrader.NinjaScript.Indicators
{
	public enum HLCCalculationModeWoodie { CalculateFromIntradayData, DailyBars, UserDefinedValues }

	/// <summary>
	/// With no OnBarUpdate here, PP, R1, R2, S1 and S2 are never set, whatever PriorDayHlc and
	/// Width hold. The host's WoodiesPivots fills them with pivot levels worked out from the prior
	/// day's high, low and close.
	/// </summary>
	public class WoodiesPivots : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WoodiesPivots";
				AddPlot(Brushes.Goldenrod, "PP");
				AddPlot(Brushes.Goldenrod, "R1");
				AddPlot(Brushes.Goldenrod, "R2");
				AddPlot(Brushes.Goldenrod, "S1");
				AddPlot(Brushes.Goldenrod, "S2");
			}
		}

		[Browsable(false), XmlIgnore] public Series<double> PP { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> R1 { get { return Values[1]; } }
		[Browsable(false), XmlIgnore] public Series<double> R2 { get { return Values[2]; } }
		[Browsable(false), XmlIgnore] public Series<double> S1 { get { return Values[3]; } }
		[Browsable(false), XmlIgnore] public Series<double> S2 { get { return Values[4]; } }

		[NinjaScriptProperty]
		public HLCCalculationModeWoodie PriorDayHlc { get; set; }

		[NinjaScriptProperty]
		public int Width { get; set; }
	}

	public partial class Indicator
	{
		private WoodiesPivots[] cacheWoodiesPivots;
		public WoodiesPivots WoodiesPivots(HLCCalculationModeWoodie priorDayHlc, int width) { return WoodiesPivots(Input, priorDayHlc, width); }

		public WoodiesPivots WoodiesPivots(ISeries<double> input, HLCCalculationModeWoodie priorDayHlc, int width)
		{
			if (cacheWoodiesPivots != null)
				for (int idx = 0; idx < cacheWoodiesPivots.Length; idx++)
					if (cacheWoodiesPivots[idx] != null && cacheWoodiesPivots[idx].PriorDayHlc == priorDayHlc && cacheWoodiesPivots[idx].Width == width && cacheWoodiesPivots[idx].EqualsInput(input))
						return cacheWoodiesPivots[idx];
			return CacheIndicator<WoodiesPivots>(new WoodiesPivots() { PriorDayHlc = priorDayHlc, Width = width }, input, ref cacheWoodiesPivots);
		}
	}
}
