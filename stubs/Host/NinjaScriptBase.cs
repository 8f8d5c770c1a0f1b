// Stands in for the host's script base classes: the states a script is driven through, the bars
// and price series it reads, its plots, the licence check, and the child indicators it makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, Active, DataLoaded, Historical, Transition, Realtime, Terminated, Finalized }

	public enum Calculate { OnBarClose, OnEachTick, OnPriceChange }

	public abstract partial class NinjaScriptBase
	{
		internal readonly List<Bars> barsList = new List<Bars>();
		internal readonly List<BarsPeriod> addedPeriods = new List<BarsPeriod>();
		internal readonly List<string> addedInstruments = new List<string>();
		private Series<Brush>[] plotBrushes = new Series<Brush>[0];
		private Series<double>[] values = new Series<double>[0];
		private Plot[] plots = new Plot[0];
		internal ISeries<double> explicitInput;

		protected NinjaScriptBase()
		{
			CurrentBars = new int[0];
			SetState(State.SetDefaults);
		}

		public State State { get; private set; }
		public Calculate Calculate { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool IsAutoScale { get; set; }
		public bool ArePlotsConfigurable { get; set; }
		public bool AreLinesConfigurable { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool ShowTransparentPlotsInDataBox { get; set; }
		public int BarsRequiredToPlot { get; set; }
		public MaximumBarsLookBack MaximumBarsLookBack { get; set; }
		public ScaleJustification ScaleJustification { get; set; }

		/// <summary>The script that made this one through a factory, if any.</summary>
		public NinjaScriptBase Parent { get; set; }

		/// <summary>The script the run drives: the top of the Parent chain.</summary>
		internal NinjaScriptBase Root { get { return Parent == null ? this : Parent.Root; } }

		// Set on the script the run drives; the children made under it, at any depth.
		internal NinjaTrader.NinjaScript.ChartRun run;
		private readonly List<NinjaScriptBase> children = new List<NinjaScriptBase>();

		// ----- the licence -----
		/// <summary>True once the host has refused the vendor licence this script asked for.</summary>
		public bool IsLicenceRefused { get; private set; }
		public string LicenceMessage { get; private set; }

		/// <summary>The host's licence check: it always refuses, and records the refusal.</summary>
		public void VendorLicense(string vendorName, string productName, string vendorUrl, string vendorEmail)
		{
			VendorLicense(vendorName, productName, vendorUrl, vendorEmail, null);
		}

		public void VendorLicense(string vendorName, string productName, string vendorUrl, string vendorEmail, Func<bool> customCheck)
		{
			IsLicenceRefused = true;
			LicenceMessage = "The vendor licence of '" + GetType().Name + "' (" + vendorName + ", " + productName + ") was refused: no licence is registered on this machine. Contact " + vendorEmail + " or " + vendorUrl + ".";
		}

		// ----- states -----
		/// <summary>Moves the script on to the state; the script a run drives takes the children
		/// made under it along, each to the states it has not reached.</summary>
		public void SetState(State state)
		{
			State = state;
			OnStateChange();
			// A child is brought up to date in the state it is in before it moves on.
			foreach (var child in children.ToList())
				if (child.State < state) { child.Update(); child.SetState(state); }
		}

		protected virtual void OnStateChange() { }
		protected virtual void OnBarUpdate() { }

		/// <summary>The host's call of OnBarUpdate for the bar set up by the run.</summary>
		internal void CallBarUpdate() { OnBarUpdate(); }

		// ----- bars and series -----
		public Bars[] BarsArray { get { return barsList.ToArray(); } }
		public Bars Bars { get { return barsList.Count > 0 ? barsList[0] : null; } }
		public int BarsInProgress { get; internal set; }
		public int[] CurrentBars { get; internal set; }
		public int CurrentBar { get { return CurrentBars.Length == 0 ? -1 : CurrentBars[BarsInProgress]; } }
		public bool IsFirstTickOfBar { get; internal set; }
		public Instrument Instrument { get { return Bars == null ? null : Bars.Instrument; } }
		public double TickSize { get { return Instrument.MasterInstrument.TickSize; } }
		public BarsPeriod BarsPeriod { get { return barsList[BarsInProgress].BarsPeriod; } }

		private Bars InProgress { get { return barsList[BarsInProgress]; } }
		public ISeries<double> Open { get { return InProgress.Series(PriceType.Open); } }
		public ISeries<double> High { get { return InProgress.Series(PriceType.High); } }
		public ISeries<double> Low { get { return InProgress.Series(PriceType.Low); } }
		public ISeries<double> Close { get { return InProgress.Series(PriceType.Close); } }
		public ISeries<double> Volume { get { return InProgress.Series(PriceType.Volume); } }
		public ISeries<double> Typical { get { return InProgress.Series(PriceType.Typical); } }
		public ISeries<DateTime> Time { get { return InProgress.TimeSeries; } }

		// A bars object gives the same series object each time, so that a child indicator made on
		// it is found again in the factory's cache.
		public PriceSeries[] Closes { get { return barsList.Select(b => b.Series(PriceType.Close)).ToArray(); } }

		/// <summary>The series the script is calculated on: on its first series the one a factory
		/// was given, else the close of the series in progress.</summary>
		public ISeries<double> Input { get { return explicitInput != null && BarsInProgress == 0 ? explicitInput : barsList.Count == 0 ? null : InProgress.Series(PriceType.Close); } }

		public void AddDataSeries(BarsPeriodType periodType, int value)
		{
			addedPeriods.Add(new BarsPeriod { BarsPeriodType = periodType, Value = value });
			addedInstruments.Add(null);
		}

		// ----- plots -----
		public Plot[] Plots { get { return plots; } }
		public Series<double>[] Values { get { return values; } }
		public Series<double> Value { get { return values[0]; } }
		public Series<Brush>[] PlotBrushes { get { return plotBrushes; } }

		public void AddPlot(Brush brush, string name) { AddPlot(new Stroke(brush), PlotStyle.Line, name); }
		public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			plots = plots.Concat(new[] { new Plot(stroke, plotStyle, name) }).ToArray();
			values = values.Concat(new[] { new Series<double>(this) }).ToArray();
			plotBrushes = plotBrushes.Concat(new[] { new Series<Brush>(this) }).ToArray();
		}

		// ----- drawing objects -----
		public NinjaTrader.NinjaScript.DrawingTools.DrawObjectCollection DrawObjects { get; } = new NinjaTrader.NinjaScript.DrawingTools.DrawObjectCollection();

		// ----- output -----
		public void Print(object value) { Console.WriteLine(value); }
		public void PlaySound(string fileName) { Console.WriteLine("[sound] " + fileName); }

		// ----- child indicators -----
		// For each series: the last bar fed, and the bars' version when it was fed.
		private int[] updatedTo = new int[0], seenVersions = new int[0];
		private bool updating;

		/// <summary>
		/// Brings a child indicator up to the bar its bars are at: every bar of its series it has
		/// not seen, up to that bar's time, in time order (its first series first at equal times),
		/// as the run feeds the history; and again a bar a tick has changed since (the forming bar).
		/// The script the run drives is brought up by the run itself.
		/// </summary>
		public void Update()
		{
			if (Parent == null || Bars == null || State < State.DataLoaded || updating) return;
			int target = Bars.CurrentIndex;
			var until = target < 0 ? DateTime.MinValue : Bars.GetTime(target);
			var seen = (int[])updatedTo.Clone();
			var events = new List<Tuple<DateTime, int, int>>();
			for (int k = 0; k < barsList.Count; k++)
			{
				var bars = barsList[k];
				if (seenVersions[k] != bars.Version)
				{
					updatedTo[k] = Math.Min(updatedTo[k], bars.FirstChangedSince(seenVersions[k]) - 1);
					seenVersions[k] = bars.Version;
				}
				for (int i = updatedTo[k] + 1; i < bars.Count && (k == 0 ? i <= target : bars.GetTime(i) <= until); i++)
					events.Add(Tuple.Create(bars.GetTime(i), k, i));
			}
			updating = true;
			try
			{
				// The bars are set back to each bar in turn, so that the input reads that bar.
				Bars.CurrentIndex = updatedTo[0];
				foreach (var e in events.OrderBy(e => e.Item1).ThenBy(e => e.Item2))
				{
					int k = e.Item2, i = e.Item3;
					barsList[k].CurrentIndex = i;
					BarsInProgress = k;
					CurrentBars[k] = updatedTo[k] = i;
					IsFirstTickOfBar = i > seen[k];
					OnBarUpdate();
				}
			}
			finally
			{
				updating = false;
				BarsInProgress = 0;
				Bars.CurrentIndex = target;
			}
		}

		/// <summary>
		/// Sets a child up on its input, on the chart of the script the run drives, with the series
		/// it adds built as the run builds that script's, and brings it through the states that
		/// script has passed; later states reach it as they reach that script.
		/// </summary>
		internal void AttachTo(NinjaScriptBase parent, ISeries<double> input)
		{
			Parent = parent;
			explicitInput = input;
			var bars = BarsOf(input) ?? (parent.barsList.Count > 0 ? parent.barsList[parent.BarsInProgress] : null);
			if (bars != null) barsList.Add(bars);
			CurrentBars = new int[] { -1 };
			var root = Root;
			ChartControl = root.ChartControl;
			ChartPanel = root.ChartPanel;
			SetState(State.Configure);
			if (bars != null && root.run != null)
				for (int k = 0; k < addedPeriods.Count; k++)
					barsList.Add(root.run.ChildSeries(addedPeriods[k], addedInstruments[k]));
			CurrentBars = Enumerable.Repeat(-1, barsList.Count).ToArray();
			updatedTo = Enumerable.Repeat(-1, barsList.Count).ToArray();
			seenVersions = new int[barsList.Count];
			SetState(State.DataLoaded);
			root.children.Add(this);
			foreach (var state in new[] { State.Historical, State.Transition, State.Realtime, State.Terminated })
				if (root.State >= state) SetState(state);
		}

		private static Bars BarsOf(ISeries<double> input)
		{
			if (input is Bars) return (Bars)input;
			if (input is PriceSeries) return ((PriceSeries)input).Bars;
			if (input is Series<double>) return ((Series<double>)input).Owner.Bars;
			if (input is NinjaScriptBase) return ((NinjaScriptBase)input).Bars;
			return null;
		}

		/// <summary>Whether the script needs a data series to run on: kept, it changes nothing here.</summary>
		public bool IsDataSeriesRequired { get; set; }
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	using NinjaTrader.NinjaScript;

	/// <summary>The base of every indicator: the factories' cache and the indicator as a series of its first plot.</summary>
	public class IndicatorRenderBase : NinjaScriptBase, ISeries<double>
	{
		public double this[int barsAgo] { get { return Value[barsAgo]; } }
		public int Count { get { return Value.Count; } }
		public bool IsValidDataPoint(int barsAgo) { return Value.IsValidDataPoint(barsAgo); }
		public double GetValueAt(int barIndex) { Update(); return Value.GetValueAt(barIndex); }

		public bool EqualsInput(ISeries<double> input) { return ReferenceEquals(explicitInput, input); }

		/// <summary>Sets a new indicator up on its input and adds it to the factory's cache.</summary>
		public T CacheIndicator<T>(T indicator, ISeries<double> input, ref T[] cache) where T : NinjaScriptBase
		{
			indicator.AttachTo(this, input);
			var list = cache == null ? new List<T>() : cache.ToList();
			list.Add(indicator);
			cache = list.ToArray();
			return indicator;
		}
	}
}
