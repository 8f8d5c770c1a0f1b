// Stands in for the host's data feed on a chart: the series a script adds (tick series, other
// instruments), and the realtime session after the history, replayed from files. The files lie
// beside the bars file, named after it (or, for another instrument, after that instrument):
//   bars.csv        the chart's bars
//   bars.ticks.csv  its ticks (see MarketData.cs): those up to the last bar's time are the history
//                   the Tick n series are built from; those after it are the realtime session
//   bars.depth.csv  its market depth: lines up to the last bar's time make the book the session
//                   opens with (no events); later lines are replayed with the ticks, in time order
//   NQ.csv          the bars of the instrument NQ, added by AddDataSeries("NQ"), read with the
//                   chart's bar period and tick size; it takes no realtime ticks
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public partial class ChartRun
	{
		private string barsFile;
		private DateTime? historyEnd;
		private List<TickRecord> ticks;
		private int[] realtimeFrom;

		/// <summary>The bars file, beside which the other files are found: the file the chart's bars
		/// were read from, unless set (bars made in memory name one here; it need not exist).</summary>
		public string BarsFile { get { return barsFile ?? Primary.FilePath; } set { barsFile = value; } }

		public static string TicksFileOf(string barsFile) { return Path.ChangeExtension(barsFile, ".ticks.csv"); }
		public static string DepthFileOf(string barsFile) { return Path.ChangeExtension(barsFile, ".depth.csv"); }
		public static string InstrumentFileOf(string barsFile, string instrument) { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(barsFile)), instrument + ".csv"); }

		public string TicksFile { get { return BarsFile == null ? null : TicksFileOf(BarsFile); } }
		public string DepthFile { get { return BarsFile == null ? null : DepthFileOf(BarsFile); } }

		/// <summary>The time of the chart's last bar before the realtime session (ticks up to it are history).</summary>
		private DateTime HistoryEnd { get { return (historyEnd ?? (historyEnd = Primary.Count > 0 ? Primary.GetTime(Primary.Count - 1) : DateTime.MinValue)).Value; } }

		private List<TickRecord> Ticks { get { return ticks ?? (ticks = MarketDataFiles.ReadTicks(TicksFile)); } }

		// The series the children of the script add: realtime ticks go to them too.
		private readonly List<Bars> childSeries = new List<Bars>();

		/// <summary>A series a child of the script adds, built as the script's own are.</summary>
		internal Bars ChildSeries(BarsPeriod period, string instrument)
		{
			var bars = AddedSeries(period, instrument);
			childSeries.Add(bars);
			return bars;
		}

		/// <summary>An added series: the chart's bars again, another instrument's bars file, the
		/// history's ticks (Tick n, empty without a ticks file), or the chart's bars aggregated.</summary>
		private Bars AddedSeries(BarsPeriod period, string instrument)
		{
			if (instrument != null && instrument != Primary.Instrument.FullName)
			{
				if (BarsFile == null) throw new InvalidOperationException("The bars of " + instrument + " are read beside the bars file: set ChartRun.BarsFile.");
				return Bars.Load(InstrumentFileOf(BarsFile, instrument), new Instrument(instrument, Primary.Instrument.MasterInstrument.TickSize), Primary.BarsPeriod);
			}
			period = period ?? Primary.BarsPeriod;
			if (period.BarsPeriodType == Primary.BarsPeriod.BarsPeriodType && period.Value == Primary.BarsPeriod.Value)
				return Primary.Copy();
			if (period.BarsPeriodType == BarsPeriodType.Tick)
				return Bars.FromTicks(Ticks.Where(t => t.Time <= HistoryEnd), Primary.Instrument, period);
			return Primary.Aggregate(period);
		}

		public void Transition() { Script.SetState(State.Transition); }

		/// <summary>
		/// The realtime session: the ticks and depth lines after the history, in time order. Each
		/// tick goes to every series of the chart's instrument, then comes OnBarUpdate as Calculate
		/// asks, then OnMarketData (Bid and Ask when the line gives them, then Last): on each tick,
		/// on a change of price (and a bar's first tick), or on a bar's close (processed on the
		/// first tick of the next bar; a bar of the history is processed again only if realtime
		/// ticks went on into it: the last bar of a Tick n or Minute n series, say).
		/// A depth line changes the book, then comes OnMarketDepth.
		/// </summary>
		public void Realtime()
		{
			var end = HistoryEnd;
			var depth = MarketDataFiles.ReadDepth(DepthFile, Primary.Instrument);
			foreach (var d in depth.Where(d => d.Time <= end))
				Primary.Instrument.MarketDepth.Apply(d);
			Script.SetState(State.Realtime);
			realtimeFrom = Script.barsList.Select(b => b.Version).ToArray();
			var events = Ticks.Where(t => t.Time > end).Select(t => Tuple.Create(t.Time, (object)t))
				.Concat(depth.Where(d => d.Time > end).Select(d => Tuple.Create(d.Time, (object)d)))
				.OrderBy(e => e.Item1).ToList();
			foreach (var e in events)
			{
				PumpTimers(e.Item1);
				if (e.Item2 is TickRecord) Tick((TickRecord)e.Item2);
				else Depth((MarketDepthEventArgs)e.Item2);
			}
		}

		private void Tick(TickRecord t)
		{
			var series = Script.barsList;
			var closes = new double[series.Count];
			var begins = new bool[series.Count];
			for (int k = 0; k < series.Count; k++)
				if (series[k].Instrument == Primary.Instrument)
				{
					closes[k] = series[k].Count > 0 ? series[k].GetClose(series[k].Count - 1) : double.NaN;
					begins[k] = series[k].AddTick(t.Time, t.Price, t.Volume);
				}
			foreach (var b in childSeries)
				if (b.Instrument == Primary.Instrument) b.AddTick(t.Time, t.Price, t.Volume);
			if (!double.IsNaN(t.Bid)) Script.currentBid = t.Bid;
			if (!double.IsNaN(t.Ask)) Script.currentAsk = t.Ask;
			Script.lastPrice = t.Price;
			for (int k = 0; k < series.Count; k++)
			{
				if (series[k].Instrument != Primary.Instrument) continue;
				int last = series[k].Count - 1;
				if (Script.Calculate == Calculate.OnBarClose)
				{
					// The bar that closed, if a realtime tick made or changed it.
					if (begins[k] && last > 0 && series[k].FirstChangedSince(realtimeFrom[k]) <= last - 1) BarUpdate(k, last - 1, true);
				}
				else if (Script.Calculate == Calculate.OnEachTick || begins[k] || t.Price != closes[k])
					BarUpdate(k, last, begins[k]);
			}
			// The bar is updated first: on a bar's first tick the script closes out the bar before
			// (OBVIVAN_VolumeCluster's trades of the closed bar), then the tick's trade comes.
			Script.BarsInProgress = 0;
			if (!double.IsNaN(t.Bid)) MarketData(MarketDataType.Bid, t.Bid, 0, t.Time);
			if (!double.IsNaN(t.Ask)) MarketData(MarketDataType.Ask, t.Ask, 0, t.Time);
			MarketData(MarketDataType.Last, t.Price, t.Volume, t.Time);
		}

		private void MarketData(MarketDataType type, double price, long volume, DateTime time)
		{
			Script.CallMarketData(new MarketDataEventArgs { MarketDataType = type, Price = price, Volume = volume, Time = time });
		}

		private void Depth(MarketDepthEventArgs e)
		{
			Primary.Instrument.MarketDepth.Apply(e);
			Script.BarsInProgress = 0;
			Script.CallMarketDepth(e);
		}

		// ----- WinForms timers -----
		// A System.Windows.Forms.Timer (Mono's own) ticks on the thread that started it, when that
		// thread runs its message loop and the wall clock has passed the timer's interval. While the
		// script holds a running timer (a field of its own of that type, Enabled), the replay runs
		// the loop (Application.DoEvents, with 5 ms sleeps) before each event until the wall clock
		// has moved on from where the timer was first seen as far as the replay's clock has, times
		// TimerPace: a little slower than real time, so that a timer of one second ticks at least
		// once for each second of the replay, whatever the few milliseconds of each pass. With no
		// timer running, the replay runs at full speed and doesn't touch WinForms. Mono's WinForms
		// needs an X display for a timer to start: run under xvfb-run -a.

		/// <summary>Wall time the replay takes for each second of its own while a timer runs.</summary>
		public const double TimerPace = 1.05;

		private List<FieldInfo> timerFields;
		private Stopwatch pumpClock;
		private DateTime pumpFrom;

		private bool TimerRunning()
		{
			if (timerFields == null)
			{
				timerFields = new List<FieldInfo>();
				for (var type = Script.GetType(); type != null; type = type.BaseType)
					timerFields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => f.FieldType == typeof(System.Windows.Forms.Timer)));
			}
			return timerFields.Any(f => f.GetValue(Script) is System.Windows.Forms.Timer timer && timer.Enabled);
		}

		private void PumpTimers(DateTime replayTime)
		{
			if (!TimerRunning()) { pumpClock = null; return; }
			if (pumpClock == null) { pumpClock = Stopwatch.StartNew(); pumpFrom = replayTime; }
			var until = TimeSpan.FromTicks((long)((replayTime - pumpFrom).Ticks * TimerPace));
			try
			{
				System.Windows.Forms.Application.DoEvents();
				while (pumpClock.Elapsed < until)
				{
					Thread.Sleep(5);
					System.Windows.Forms.Application.DoEvents();
				}
			}
			catch (TypeInitializationException e)
			{
				throw new InvalidOperationException("The script runs a WinForms timer, and Mono's WinForms has no X display to run it: run under xvfb-run -a.", e);
			}
		}
	}
}
