// Stands in for the host's Stochastics: fast %K = 100 * (Close - lowest Low) / (highest High -
// lowest Low) over the last PeriodK bars (fewer at the start of the data; 50 where the High and
// Low are equal); K = SMA(fast %K, Smooth); D = SMA(K, PeriodD).
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Stochastics : Indicator
	{
		private Series<double> fastK;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "Stochastics";
				PeriodD = 7;
				PeriodK = 14;
				Smooth = 3;
				AddPlot(Brushes.DodgerBlue, "D");
				AddPlot(Brushes.Goldenrod, "K");
			}
			else if (State == State.DataLoaded)
				fastK = new Series<double>(this);
		}

		protected override void OnBarUpdate()
		{
			double low = MIN(Low, PeriodK)[0], high = MAX(High, PeriodK)[0];
			// On a bar whose highest High equals its lowest Low, this stub writes 50 every time.
			// The host's Stochastics writes 50 only on the first bar and otherwise repeats the
			// previous fast %K.
			fastK[0] = high == low ? 50 : 100 * (Close[0] - low) / (high - low);
			K[0] = SMA(fastK, Smooth)[0];
			D[0] = SMA(K, PeriodD)[0];
		}

		[Browsable(false), XmlIgnore] public Series<double> D { get { return Values[0]; } }
		[Browsable(false), XmlIgnore] public Series<double> K { get { return Values[1]; } }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int PeriodD { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int PeriodK { get; set; }

		[Range(1, int.MaxValue), NinjaScriptProperty]
		public int Smooth { get; set; }
	}

	public partial class Indicator
	{
		private Stochastics[] cacheStochastics;
		public Stochastics Stochastics(int periodD, int periodK, int smooth) { return Stochastics(Input, periodD, periodK, smooth); }

		public Stochastics Stochastics(ISeries<double> input, int periodD, int periodK, int smooth)
		{
			if (cacheStochastics != null)
				for (int idx = 0; idx < cacheStochastics.Length; idx++)
					if (cacheStochastics[idx] != null && cacheStochastics[idx].PeriodD == periodD && cacheStochastics[idx].PeriodK == periodK && cacheStochastics[idx].Smooth == smooth && cacheStochastics[idx].EqualsInput(input))
						return cacheStochastics[idx];
			return CacheIndicator<Stochastics>(new Stochastics() { PeriodD = periodD, PeriodK = periodK, Smooth = smooth }, input, ref cacheStochastics);
		}
	}
}
