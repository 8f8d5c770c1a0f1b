// Stands in for the host's DoubleStochastics, defined here plainly as a stochastic of a
// stochastic, each step smoothed by an EMA of 3 bars (weight 2 / 4, starting from the first
// value): p1 = 100 * (Close - lowest Low) / (highest High - lowest Low) over the last Period bars;
// e1 = EMA(p1, 3); p2 = 100 * (e1 - MIN(e1, Period)) / (MAX(e1, Period) - MIN(e1, Period));
// K = EMA(p2, 3). Windows hold fewer bars at the start of the data; a step whose highest and
// lowest are equal gives 50.
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class DoubleStochastics : Indicator
	{
		private Series<double> p1, p2;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "DoubleStochastics";
				Period = 10;
				AddPlot(Brushes.DodgerBlue, "K");
			}
			else if (State == State.DataLoaded)
			{
				p1 = new Series<double>(this);
				p2 = new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
			double low = MIN(Low, Period)[0], high = MAX(High, Period)[0];
			p1[0] = high == low ? 50 : 100 * (Close[0] - low) / (high - low);
			EMA e1 = EMA(p1, 3);
			low = MIN(e1, Period)[0];
			high = MAX(e1, Period)[0];
			p2[0] = high == low ? 50 : 100 * (e1[0] - low) / (high - low);
			K[0] = EMA(p2, 3)[0];
		}

		[Browsable(false), XmlIgnore] public Series<double> K { get { return Values[0]; } }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private DoubleStochastics[] cacheDoubleStochastics;
		public DoubleStochastics DoubleStochastics(int period) { return DoubleStochastics(Input, period); }

		public DoubleStochastics DoubleStochastics(ISeries<double> input, int period)
		{
			if (cacheDoubleStochastics != null)
				for (int idx = 0; idx < cacheDoubleStochastics.Length; idx++)
					if (cacheDoubleStochastics[idx] != null && cacheDoubleStochastics[idx].Period == period && cacheDoubleStochastics[idx].EqualsInput(input))
						return cacheDoubleStochastics[idx];
			return CacheIndicator<DoubleStochastics>(new DoubleStochastics() { Period = period }, input, ref cacheDoubleStochastics);
		}
	}
}
