// Stands in for the host's RSI: Wilder's relative strength index of its input over Period bars.
// The changes start on the second bar. The average gain and loss are the plain means of the
// changes so far up to the Period-th change, then Wilder-smoothed: avg = (avg[1] * (Period - 1)
// + change) / Period. Default = 100 - 100 / (1 + avgGain / avgLoss): 100 when there is no loss
// and some gain, 50 on the first bar and whenever both are 0. Avg = the EMA of Default over
// Smooth bars (weight 2 / (Smooth + 1), starting from the first value).
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class RSI : Indicator
	{
		private Series<double> avgGain, avgLoss;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "RSI";
				Period = 14;
				Smooth = 3;
				AddPlot(Brushes.DodgerBlue, "RSI");
				AddPlot(Brushes.Goldenrod, "Avg");
			}
			else if (State == State.DataLoaded)
			{
				avgGain = new Series<double>(this);
				avgLoss = new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
			double rsi = 50;
			if (CurrentBar == 0) { avgGain[0] = 0; avgLoss[0] = 0; }
			else
			{
				int n = Math.Min(CurrentBar, Period);
				double change = Input[0] - Input[1];
				avgGain[0] = (avgGain[1] * (n - 1) + Math.Max(change, 0)) / n;
				avgLoss[0] = (avgLoss[1] * (n - 1) + Math.Max(-change, 0)) / n;
				if (avgLoss[0] > 0) rsi = 100 - 100 / (1 + avgGain[0] / avgLoss[0]);
				else if (avgGain[0] > 0) rsi = 100;
			}
			double k = 2.0 / (Smooth + 1);
			Default[0] = rsi;
			Avg[0] = CurrentBar == 0 ? rsi : k * rsi + (1 - k) * Avg[1];
		}

		[Browsable(false), XmlIgnore] public Series<double> Default { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> Avg { get { return Values[1]; } }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Smooth { get; set; }
	}

	public partial class Indicator
	{
		private RSI[] cacheRSI;
		public RSI RSI(int period, int smooth) { return RSI(Input, period, smooth); }

		public RSI RSI(ISeries<double> input, int period, int smooth)
		{
			if (cacheRSI != null)
				for (int idx = 0; idx < cacheRSI.Length; idx++)
					if (cacheRSI[idx] != null && cacheRSI[idx].Period == period && cacheRSI[idx].Smooth == smooth && cacheRSI[idx].EqualsInput(input))
						return cacheRSI[idx];
			return CacheIndicator<RSI>(new RSI() { Period = period, Smooth = smooth }, input, ref cacheRSI);
		}
	}
}
