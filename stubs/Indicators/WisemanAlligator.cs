// Stands in for the host's WisemanAlligator (Bill Williams' Alligator): a plain stand-in that
// computes nothing. Only the wrapper files name it; it holds the parameters, plots and the factory
// they call.
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// With no OnBarUpdate here, Jaw, Teeth and Lips are never written and the parameters change
	/// nothing. The host's Alligator fills them with smoothed averages of the median price, shifted
	/// forward by the offsets. The periods and offsets also default to 0 here.
	/// </summary>
	public class WisemanAlligator : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WisemanAlligator";
				AddPlot(Brushes.Goldenrod, "Jaw");
				AddPlot(Brushes.Goldenrod, "Teeth");
				AddPlot(Brushes.Goldenrod, "Lips");
			}
		}

		[Browsable(false), XmlIgnore] public Series<double> Jaw { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> Teeth { get { return Values[1]; } }
		[Browsable(false), XmlIgnore] public Series<double> Lips { get { return Values[2]; } }

		[NinjaScriptProperty]
		public int JawPeriod { get; set; }

		[NinjaScriptProperty]
		public int TeethPeriod { get; set; }

		[NinjaScriptProperty]
		public int LipsPeriod { get; set; }

		[NinjaScriptProperty]
		public int JawOffset { get; set; }

		[NinjaScriptProperty]
		public int TeethOffset { get; set; }

		[NinjaScriptProperty]
		public int LipsOffset { get; set; }
	}

	public partial class Indicator
	{
		private WisemanAlligator[] cacheWisemanAlligator;
		public WisemanAlligator WisemanAlligator(int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset) { return WisemanAlligator(Input, jawPeriod, teethPeriod, lipsPeriod, jawOffset, teethOffset, lipsOffset); }

		public WisemanAlligator WisemanAlligator(ISeries<double> input, int jawPeriod, int teethPeriod, int lipsPeriod, int jawOffset, int teethOffset, int lipsOffset)
		{
			if (cacheWisemanAlligator != null)
				for (int idx = 0; idx < cacheWisemanAlligator.Length; idx++)
					if (cacheWisemanAlligator[idx] != null && cacheWisemanAlligator[idx].JawPeriod == jawPeriod && cacheWisemanAlligator[idx].TeethPeriod == teethPeriod && cacheWisemanAlligator[idx].LipsPeriod == lipsPeriod && cacheWisemanAlligator[idx].JawOffset == jawOffset && cacheWisemanAlligator[idx].TeethOffset == teethOffset && cacheWisemanAlligator[idx].LipsOffset == lipsOffset && cacheWisemanAlligator[idx].EqualsInput(input))
						return cacheWisemanAlligator[idx];
			return CacheIndicator<WisemanAlligator>(new WisemanAlligator() { JawPeriod = jawPeriod, TeethPeriod = teethPeriod, LipsPeriod = lipsPeriod, JawOffset = jawOffset, TeethOffset = teethOffset, LipsOffset = lipsOffset }, input, ref cacheWisemanAlligator);
		}
	}
}
