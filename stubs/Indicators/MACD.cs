// Stands in for the host's MACD: Default = EMA(input, Fast) - EMA(input, Slow); Avg = the EMA of
// Default over Smooth bars (weight 2 / (Smooth + 1), starting from the first value); Diff =
// Default - Avg.
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class MACD : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "MACD";
				Fast = 12;
				Slow = 26;
				Smooth = 9;
				AddPlot(Brushes.DarkCyan, "MACD");
				AddPlot(Brushes.Crimson, "Avg");
				AddPlot(new Stroke(Brushes.DodgerBlue, 2), PlotStyle.Bar, "Diff");
			}
		}

		protected override void OnBarUpdate()
		{
			double macd = EMA(Input, Fast)[0] - EMA(Input, Slow)[0];
			double k = 2.0 / (Smooth + 1);
			Default[0] = macd;
			Avg[0] = CurrentBar == 0 ? macd : k * macd + (1 - k) * Avg[1];
			Diff[0] = macd - Avg[0];
		}

		[Browsable(false), XmlIgnore] public Series<double> Default { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> Avg { get { return Values[1]; } }
		[Browsable(false), XmlIgnore] public Series<double> Diff { get { return Values[2]; } }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Fast { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Slow { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Smooth { get; set; }
	}

	public partial class Indicator
	{
		private MACD[] cacheMACD;
		public MACD MACD(int fast, int slow, int smooth) { return MACD(Input, fast, slow, smooth); }

		public MACD MACD(ISeries<double> input, int fast, int slow, int smooth)
		{
			if (cacheMACD != null)
				for (int idx = 0; idx < cacheMACD.Length; idx++)
					if (cacheMACD[idx] != null && cacheMACD[idx].Fast == fast && cacheMACD[idx].Slow == slow && cacheMACD[idx].Smooth == smooth && cacheMACD[idx].EqualsInput(input))
						return cacheMACD[idx];
			return CacheIndicator<MACD>(new MACD() { Fast = fast, Slow = slow, Smooth = smooth }, input, ref cacheMACD);
		}
	}
}
