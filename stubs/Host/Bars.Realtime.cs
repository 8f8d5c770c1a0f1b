// Stands in for the host's bars as ticks build them: a realtime tick goes to the forming bar or
// begins a new bar of the series' period, and the tick series (Tick n) are built from ticks the
// same way. Each change made to a bar after it was added is counted, so that a child indicator
// knows to compute the forming bar again.
using System;
using System.Collections.Generic;

namespace NinjaTrader.Data
{
	public partial class Bars
	{
		// Bars read whole count as full: the next tick begins a new bar.
		private int ticksInBar = int.MaxValue, daysInBar = int.MaxValue;
		private DateTime tickDay;
		// The index of the bar each change touched, in order (only the last bar changes, so it never decreases).
		private readonly List<int> changedAt = new List<int>();

		/// <summary>The file the bars were read from (null for bars made in memory).</summary>
		public string FilePath { get; internal set; }

		/// <summary>The number of ticks these bars have taken.</summary>
		public int Version { get { return changedAt.Count; } }

		/// <summary>The first bar a tick changed or added after the version given (Count when none).</summary>
		internal int FirstChangedSince(int version) { return version < changedAt.Count ? changedAt[version] : Count; }

		internal Bars Copy()
		{
			var copy = new Bars(Instrument, BarsPeriod);
			for (int i = 0; i < Count; i++) copy.Add(times[i], opens[i], highs[i], lows[i], closes[i], volumes[i]);
			return copy;
		}

		internal static Bars FromTicks(IEnumerable<TickRecord> ticks, NinjaTrader.Cbi.Instrument instrument, BarsPeriod period)
		{
			var bars = new Bars(instrument, period);
			foreach (var t in ticks) bars.AddTick(t.Time, t.Price, t.Volume);
			return bars;
		}

		/// <summary>
		/// Adds a tick to the last bar (High, Low, Close follow it, its Volume grows), or begins a new
		/// bar with it when the tick is past the last bar: after its close time (Minute n bars close on
		/// the n-minute marks), past its n ticks (Tick n bars take their last tick's time), or on a
		/// trading day past its n days (Day n). Returns whether a new bar began.
		/// </summary>
		internal bool AddTick(DateTime time, double price, long volume)
		{
			var type = BarsPeriod.BarsPeriodType;
			if (type != BarsPeriodType.Tick && type != BarsPeriodType.Minute && type != BarsPeriodType.Day)
				throw new NotSupportedException("The stand-in builds no " + BarsPeriod + " bars from ticks.");
			int last = Count - 1;
			bool begins;
			if (last < 0) begins = true;
			else if (type == BarsPeriodType.Tick) begins = ticksInBar >= BarsPeriod.Value;
			else if (type == BarsPeriodType.Minute) begins = time > times[last];
			else
			{
				bool newDay = time.Date > (tickDay == default(DateTime) ? times[last].Date : tickDay);
				begins = newDay && daysInBar >= BarsPeriod.Value;
				if (newDay && !begins) daysInBar++;
			}
			if (begins)
			{
				var barTime = type == BarsPeriodType.Minute ? CeilingToMinutes(time, BarsPeriod.Value) : type == BarsPeriodType.Day ? time.Date : time;
				Add(barTime, price, price, price, price, volume);
				ticksInBar = 1;
				daysInBar = 1;
				last++;
			}
			else
			{
				highs[last] = Math.Max(highs[last], price);
				lows[last] = Math.Min(lows[last], price);
				closes[last] = price;
				volumes[last] += volume;
				if (type == BarsPeriodType.Tick) times[last] = time;
				ticksInBar++;
			}
			tickDay = time.Date;
			changedAt.Add(last);
			return begins;
		}
	}
}
