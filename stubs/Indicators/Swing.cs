// Stands in for the host's Swing. A bar is a swing high when its High is above the High of each
// of the Strength bars on either side, a swing low when its Low is below each of theirs; it is
// confirmed on the Strength-th bar after it. SwingHigh and SwingLow hold the price of the most
// recent confirmed swing, carried forward bar to bar; when a swing is confirmed, the plot is also
// rewritten back to the swing's own bar, so that it steps at the swing (a caller reading
// SwingHigh[Strength] against SwingHigh[Strength + 1] sees the new swing on the bar it is
// confirmed). Before the first swing the plot is not set. SwingHighBar(barsAgo, instance,
// lookBackPeriod) gives how many bars ago the instance-th most recent swing high (1 = the
// newest) confirmed so far lies, among those from barsAgo back to barsAgo + lookBackPeriod - 1
// bars ago; -1 if there is none. SwingLowBar likewise.
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Swing : Indicator
	{
		private readonly List<int> highBars = new List<int>(), lowBars = new List<int>();

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "Swing";
				IsOverlay = true;
				Strength = 5;
				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Dot, "SwingHigh");
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Dot, "SwingLow");
			}
		}

		protected override void OnBarUpdate()
		{
			Confirm(SwingHigh, High, 1, highBars);
			Confirm(SwingLow, Low, -1, lowBars);
		}

		// Carries the plot forward, then checks the bar Strength bars ago: sign 1 for highs, -1 for lows.
		private void Confirm(Series<double> plot, ISeries<double> price, int sign, List<int> bars)
		{
			if (CurrentBar > 0 && plot.IsValidDataPoint(1)) plot[0] = plot[1];
			int s = Strength;
			if (CurrentBar < 2 * s) return;
			for (int i = 1; i <= s; i++)
				if (sign * price[s] <= sign * price[s - i] || sign * price[s] <= sign * price[s + i]) return;
			for (int i = 0; i <= s; i++) plot[i] = price[s];
			if (bars.Count == 0 || bars[bars.Count - 1] != CurrentBar - s) bars.Add(CurrentBar - s);
		}

		public int SwingHighBar(int barsAgo, int instance, int lookBackPeriod) { return SwingBar(highBars, barsAgo, instance, lookBackPeriod); }
		public int SwingLowBar(int barsAgo, int instance, int lookBackPeriod) { return SwingBar(lowBars, barsAgo, instance, lookBackPeriod); }

		private int SwingBar(List<int> bars, int barsAgo, int instance, int lookBackPeriod)
		{
			Update();
			int found = 0;
			for (int j = bars.Count - 1; j >= 0; j--)
			{
				int ago = CurrentBar - bars[j];
				if (ago < barsAgo) continue;
				if (ago >= barsAgo + lookBackPeriod) break;
				if (++found == instance) return ago;
			}
			return -1;
		}

		[Browsable(false), XmlIgnore] public Series<double> SwingHigh { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> SwingLow { get { return Values[1]; } }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Strength { get; set; }
	}

	public partial class Indicator
	{
		private Swing[] cacheSwing;
		public Swing Swing(int strength) { return Swing(Input, strength); }

		public Swing Swing(ISeries<double> input, int strength)
		{
			if (cacheSwing != null)
				for (int idx = 0; idx < cacheSwing.Length; idx++)
					if (cacheSwing[idx] != null && cacheSwing[idx].Strength == strength && cacheSwing[idx].EqualsInput(input))
						return cacheSwing[idx];
			return CacheIndicator<Swing>(new Swing() { Strength = strength }, input, ref cacheSwing);
		}
	}
}
