// Stands in for the host's chart: it drives one script through the host's states on bars read from
// a file, feeds every series in time order, and shows what the host would show. The licence check
// is the host's: a refused script stops right after SetDefaults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public partial class ChartRun
	{
		public const string DefaultInstrument = "ES";
		public const double DefaultTickSize = 0.25;

		public ChartRun(NinjaScriptBase script, Bars bars)
		{
			Script = script;
			Primary = bars;
			script.barsList.Clear();
			script.barsList.Add(bars);
			script.CurrentBars = new[] { -1 };
			script.run = this;
			ShowOnChart();
		}

		public NinjaScriptBase Script { get; private set; }
		public Bars Primary { get; private set; }

		public static Bars LoadBars(string path, string instrument = DefaultInstrument, double tickSize = DefaultTickSize, BarsPeriod period = null)
		{
			return Bars.Load(path, new Instrument(instrument, tickSize), period ?? new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = 1 });
		}

		/// <summary>
		/// The host's start: SetDefaults has run when the script was made; a refused licence stops
		/// the run there with the host's message. Returns whether the script ran.
		/// </summary>
		public bool Start(TextWriter output)
		{
			if (Script.IsLicenceRefused)
			{
				output.WriteLine(Script.LicenceMessage);
				return false;
			}
			Configure();
			DataLoaded();
			Historical();
			if (File.Exists(TicksFile))
			{
				Transition();
				Realtime();
			}
			Terminate();
			return true;
		}

		public void Configure()
		{
			Script.SetState(State.Configure);
			for (int k = 0; k < Script.addedPeriods.Count; k++)
				Script.barsList.Add(AddedSeries(Script.addedPeriods[k], Script.addedInstruments[k]));
			Script.CurrentBars = Enumerable.Repeat(-1, Script.barsList.Count).ToArray();
		}

		public void DataLoaded() { Script.SetState(State.DataLoaded); }

		/// <summary>Every bar of every series, in time order (the chart's series first at equal times).</summary>
		public void Historical()
		{
			Script.SetState(State.Historical);
			var events = new List<Tuple<DateTime, int, int>>();
			for (int k = 0; k < Script.barsList.Count; k++)
				for (int i = 0; i < Script.barsList[k].Count; i++)
					events.Add(Tuple.Create(Script.barsList[k].GetTime(i), k, i));
			foreach (var e in events.OrderBy(e => e.Item1).ThenBy(e => e.Item2))
				BarUpdate(e.Item2, e.Item3, true);
		}

		public void Terminate() { Script.SetState(State.Terminated); }

		private void BarUpdate(int series, int index, bool firstTick)
		{
			Script.barsList[series].CurrentIndex = index;
			Script.BarsInProgress = series;
			Script.CurrentBars[series] = index;
			Script.IsFirstTickOfBar = firstTick;
			Script.CallBarUpdate();
		}

		/// <summary>What the host would show: each plot's last value and the drawing objects.</summary>
		public void Show(TextWriter output)
		{
			var plots = Script.Plots;
			var values = Script.Values;
			int last = Primary.Count - 1;
			for (int p = 0; p < plots.Length; p++)
			{
				var set = Enumerable.Range(0, Primary.Count).Count(i => values[p].IsValidDataPoint(last - i));
				output.WriteLine("plot " + plots[p].Name + ": " + set + " bars set, last " + (set > 0 ? values[p].GetValueAt(last).ToString("0.#####") : "none"));
			}
			output.WriteLine("drawing objects: " + Script.DrawObjects.Count);
			foreach (var tool in Script.DrawObjects)
				output.WriteLine("  " + tool.GetType().Name + " " + tool.Tag + " " + string.Join(" ", tool.Anchors.Select(a => a.Time.ToString("yyyy-MM-dd HH:mm") + "@" + a.Price.ToString("0.#####"))));
		}
	}
}
