// Stands in for the host's WoodiesCCI (Woodies CCI): a plain stand-in that computes nothing. Only
// the wrapper files name it; it holds the parameters, plots and the factory they call.
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// With no OnBarUpdate here, CCI and Turbo are never written, and no parameter has a default or
	/// a range check, so each starts at 0. The host's WoodiesCCI fills CCI with the CCI over Period
	/// and Turbo with the CCI over PeriodTurbo.
	/// </summary>
	public class WoodiesCCI : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WoodiesCCI";
				AddPlot(Brushes.Goldenrod, "CCI");
				AddPlot(Brushes.Goldenrod, "Turbo");
			}
		}

		[Browsable(false), XmlIgnore] public Series<double> CCI { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> Turbo { get { return Values[1]; } }

		[NinjaScriptProperty]
		public int ChopIndicatorWidth { get; set; }

		[NinjaScriptProperty]
		public int NeutralBars { get; set; }

		[NinjaScriptProperty]
		public int Period { get; set; }

		[NinjaScriptProperty]
		public int PeriodEma { get; set; }

		[NinjaScriptProperty]
		public int PeriodLinReg { get; set; }

		[NinjaScriptProperty]
		public int PeriodTurbo { get; set; }

		[NinjaScriptProperty]
		public int SideWinderLimit0 { get; set; }

		[NinjaScriptProperty]
		public int SideWinderLimit1 { get; set; }

		[NinjaScriptProperty]
		public int SideWinderWidth { get; set; }
	}

	public partial class Indicator
	{
		private WoodiesCCI[] cacheWoodiesCCI;
		public WoodiesCCI WoodiesCCI(int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth) { return WoodiesCCI(Input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth); }

		public WoodiesCCI WoodiesCCI(ISeries<double> input, int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			if (cacheWoodiesCCI != null)
				for (int idx = 0; idx < cacheWoodiesCCI.Length; idx++)
					if (cacheWoodiesCCI[idx] != null && cacheWoodiesCCI[idx].ChopIndicatorWidth == chopIndicatorWidth && cacheWoodiesCCI[idx].NeutralBars == neutralBars && cacheWoodiesCCI[idx].Period == period && cacheWoodiesCCI[idx].PeriodEma == periodEma && cacheWoodiesCCI[idx].PeriodLinReg == periodLinReg && cacheWoodiesCCI[idx].PeriodTurbo == periodTurbo && cacheWoodiesCCI[idx].SideWinderLimit0 == sideWinderLimit0 && cacheWoodiesCCI[idx].SideWinderLimit1 == sideWinderLimit1 && cacheWoodiesCCI[idx].SideWinderWidth == sideWinderWidth && cacheWoodiesCCI[idx].EqualsInput(input))
						return cacheWoodiesCCI[idx];
			return CacheIndicator<WoodiesCCI>(new WoodiesCCI() { ChopIndicatorWidth = chopIndicatorWidth, NeutralBars = neutralBars, Period = period, PeriodEma = periodEma, PeriodLinReg = periodLinReg, PeriodTurbo = periodTurbo, SideWinderLimit0 = sideWinderLimit0, SideWinderLimit1 = sideWinderLimit1, SideWinderWidth = sideWinderWidth }, input, ref cacheWoodiesCCI);
		}
	}
}
