// Stands in for the host's WisemanAwesomeOscillator (Bill Williams' Awesome Oscillator): a plain
// stand-in that computes nothing. Only the wrapper files name it; it holds the parameters, plots
// and the factory they call.
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class WisemanAwesomeOscillator : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WisemanAwesomeOscillator";
				AddPlot(Brushes.Goldenrod, "AO");
			}
		}

		[Browsable(false), XmlIgnore] public Series<double> AO { get { return Values[0]; } }
	}

	public partial class Indicator
	{
		private WisemanAwesomeOscillator[] cacheWisemanAwesomeOscillator;
		public WisemanAwesomeOscillator WisemanAwesomeOscillator() { return WisemanAwesomeOscillator(Input); }

		public WisemanAwesomeOscillator WisemanAwesomeOscillator(ISeries<double> input)
		{
			if (cacheWisemanAwesomeOscillator != null)
				for (int idx = 0; idx < cacheWisemanAwesomeOscillator.Length; idx++)
					if (cacheWisemanAwesomeOscillator[idx] != null && cacheWisemanAwesomeOscillator[idx].EqualsInput(input))
						return cacheWisemanAwesomeOscillator[idx];
			return CacheIndicator<WisemanAwesomeOscillator>(new WisemanAwesomeOscillator(), input, ref cacheWisemanAwesomeOscillator);
		}
	}
}
