// Stands in for the host's bars, bar periods and instruments. Bars are read from a CSV file, one
// bar a line: yyyy-MM-dd HH:mm:ss,open,high,low,close,volume, the time being the bar's close. A new
// trading session starts where the date changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NinjaTrader.Data
{
	public enum BarsPeriodType { Tick, Volume, Range, Second, Minute, Day, Week, Month, Year }

	public class BarsPeriod
	{
		public BarsPeriodType BarsPeriodType { get; set; }
		public int Value { get; set; }
		public override string ToString() { return Value + " " + BarsPeriodType; }
	}

	/// <summary>As an input series, bars give their close.</summary>
	public partial class Bars : NinjaTrader.NinjaScript.ISeries<double>
	{
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly List<double> opens = new List<double>(), highs = new List<double>(), lows = new List<double>(), closes = new List<double>(), volumes = new List<double>();

		public Bars(NinjaTrader.Cbi.Instrument instrument, BarsPeriod period)
		{
			Instrument = instrument;
			BarsPeriod = period;
			CurrentIndex = -1;
		}

		public NinjaTrader.Cbi.Instrument Instrument { get; private set; }
		public BarsPeriod BarsPeriod { get; private set; }
		/// <summary>All bars loaded, as the host gives it while the history is processed.</summary>
		public int Count { get { return times.Count; } }
		/// <summary>The bar the run is processing now (-1 before the first).</summary>
		public int CurrentIndex { get; set; }

		public void Add(DateTime time, double open, double high, double low, double close, double volume)
		{
			times.Add(time); opens.Add(open); highs.Add(high); lows.Add(low); closes.Add(close); volumes.Add(volume);
		}

		private readonly Dictionary<NinjaTrader.NinjaScript.PriceType, NinjaTrader.NinjaScript.PriceSeries> series = new Dictionary<NinjaTrader.NinjaScript.PriceType, NinjaTrader.NinjaScript.PriceSeries>();
		private NinjaTrader.NinjaScript.TimeSeries timeSeries;

		internal NinjaTrader.NinjaScript.PriceSeries Series(NinjaTrader.NinjaScript.PriceType type)
		{
			NinjaTrader.NinjaScript.PriceSeries s;
			if (!series.TryGetValue(type, out s)) series[type] = s = new NinjaTrader.NinjaScript.PriceSeries(this, type);
			return s;
		}

		internal NinjaTrader.NinjaScript.TimeSeries TimeSeries { get { return timeSeries ?? (timeSeries = new NinjaTrader.NinjaScript.TimeSeries(this)); } }

		public DateTime GetTime(int index) { return times[index]; }
		public double GetOpen(int index) { return opens[index]; }
		public double GetHigh(int index) { return highs[index]; }
		public double GetLow(int index) { return lows[index]; }
		public double GetClose(int index) { return closes[index]; }
		public double GetVolume(int index) { return volumes[index]; }

		public double this[int barsAgo] { get { return GetClose(CurrentIndex - barsAgo); } }
		public bool IsValidDataPoint(int barsAgo) { int i = CurrentIndex - barsAgo; return i >= 0 && i < Count; }
		public double GetValueAt(int barIndex) { return GetClose(barIndex); }

		public bool IsFirstBarOfSession { get { return IsFirstOfSession(CurrentIndex); } }

		internal bool IsFirstOfSession(int i) { return i == 0 || (i > 0 && i < Count && times[i].Date != times[i - 1].Date); }

		/// <summary>The index of the first bar whose time is at or after the time given, else the last bar.</summary>
		public int GetBar(DateTime time)
		{
			if (Count == 0) return -1;
			int lo = 0, hi = Count - 1;
			if (time > times[hi]) return hi;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (times[mid] < time) lo = mid + 1; else hi = mid;
			}
			return lo;
		}

		/// <summary>Reads a bars file; a line that isn't a bar is an error naming the line.</summary>
		public static Bars Load(string path, NinjaTrader.Cbi.Instrument instrument, BarsPeriod period)
		{
			var bars = new Bars(instrument, period);
			int n = 0;
			foreach (var raw in File.ReadLines(path))
			{
				n++;
				var line = raw.Trim();
				if (line.Length == 0) continue;
				var f = line.Split(',');
				DateTime time;
				if (f.Length < 6 || !DateTime.TryParseExact(f[0].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
					throw new FormatException(path + ":" + n + ": not a bar (yyyy-MM-dd HH:mm:ss,open,high,low,close,volume): " + line);
				var v = f.Skip(1).Take(5).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				bars.Add(time, v[0], v[1], v[2], v[3], v[4]);
			}
			bars.FilePath = path;
			return bars;
		}

		/// <summary>
		/// A time-based series built from these bars: Minute n bars close on the n-minute marks of
		/// the day, Day n bars gather n trading days each and take the time of their last bar (their
		/// close), so that none is fed before the bars it holds.
		/// </summary>
		public Bars Aggregate(BarsPeriod period)
		{
			var result = new Bars(Instrument, period);
			Func<int, object> bucket;
			if (period.BarsPeriodType == BarsPeriodType.Minute)
				bucket = i => CeilingToMinutes(times[i], period.Value);
			else if (period.BarsPeriodType == BarsPeriodType.Day)
			{
				var days = times.Select(t => t.Date).Distinct().ToList();
				bucket = i => days.IndexOf(times[i].Date) / period.Value;
			}
			else
				throw new NotSupportedException("The stand-in builds no " + period + " series from bars.");
			object current = null;
			for (int i = 0; i < Count; i++)
			{
				var key = bucket(i);
				int last = result.Count - 1;
				if (last < 0 || !key.Equals(current))
				{
					var time = period.BarsPeriodType == BarsPeriodType.Minute ? (DateTime)key : times[i];
					result.Add(time, opens[i], highs[i], lows[i], closes[i], volumes[i]);
					current = key;
				}
				else
				{
					result.highs[last] = Math.Max(result.highs[last], highs[i]);
					result.lows[last] = Math.Min(result.lows[last], lows[i]);
					result.closes[last] = closes[i];
					result.volumes[last] += volumes[i];
					if (period.BarsPeriodType == BarsPeriodType.Day) result.times[last] = times[i];
				}
			}
			return result;
		}

		private static DateTime CeilingToMinutes(DateTime t, int minutes)
		{
			var span = TimeSpan.FromMinutes(minutes);
			long ticks = (t - t.Date).Ticks;
			long up = (ticks + span.Ticks - 1) / span.Ticks * span.Ticks;
			return t.Date.AddTicks(up);
		}

		public int CurrentBar { get { return CurrentIndex; } }

		public bool IsLastBarOfSession { get { return CurrentIndex >= 0 && (CurrentIndex == Count - 1 || IsFirstOfSession(CurrentIndex + 1)); } }
	}
}

namespace NinjaTrader.Cbi
{
	public class MasterInstrument
	{
		public string Name { get; set; }
		public double TickSize { get; set; }

		public double RoundToTickSize(double price) { return Math.Round(price / TickSize, MidpointRounding.AwayFromZero) * TickSize; }
	}

	public partial class Instrument
	{
		public Instrument(string fullName, double tickSize)
		{
			FullName = fullName;
			MasterInstrument = new MasterInstrument { Name = fullName.Split(' ')[0], TickSize = tickSize };
		}

		public string FullName { get; private set; }
		public MasterInstrument MasterInstrument { get; private set; }
		public override string ToString() { return FullName; }
	}
}
