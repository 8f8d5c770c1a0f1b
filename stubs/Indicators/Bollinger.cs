// Stands in for the host's Bollinger bands: Middle = SMA(input, Period), Upper and Lower = Middle
// plus and minus NumStdDev times StdDev(input, Period), the population standard deviation.
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Bollinger : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "Bollinger";
				IsOverlay = true;
				NumStdDev = 2;
				Period = 14;
				AddPlot(Brushes.Goldenrod, "Upper");
				AddPlot(Brushes.Goldenrod, "Middle");
				AddPlot(Brushes.Goldenrod, "Lower");
			}
		}

		protected override void OnBarUpdate()
		{
			double middle = SMA(Input, Period)[0], width = NumStdDev * StdDev(Input, Period)[0];
			Upper[0] = middle + width;
			Middle[0] = middle;
			Lower[0] = middle - width;
		}

		[Browsable(false), XmlIgnore] public Series<double> Upper { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> Middle { get { return Values[1]; } }
		[Browsable(false), XmlIgnore] public Series<double> Lower { get { return Values[2]; } }

		[Range(0, double.MaxValue), NinjaScriptProperty]
		public double NumStdDev { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Period { get; set; }
	}

	public partial class Indicator
	{
		private Bollinger[] cacheBollinger;
		public Bollinger Bollinger(double numStdDev, int period) { return Bollinger(Input, numStdDev, period); }

		public Bollinger Bollinger(ISeries<double> input, double numStdDev, int period)
		{
			if (cacheBollinger != null)
				for (int idx = 0; idx < cacheBollinger.Length; idx++)
					if (cacheBollinger[idx] != null && cacheBollinger[idx].NumStdDev == numStdDev && cacheBollinger[idx].Period == period && cacheBollinger[idx].EqualsInput(input))
						return cacheBollinger[idx];
			return CacheIndicator<Bollinger>(new Bollinger() { NumStdDev = numStdDev, Period = period }, input, ref cacheBollinger);
		}
	}
}
