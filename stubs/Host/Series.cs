// Stands in for the host's data series: ISeries<T>, Series<T> and the price and time series of a
// bars object. [barsAgo] counts back from the bar being processed.
using System;
using System.Collections.Generic;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public enum MaximumBarsLookBack { TwoHundredFiftySix, Infinite }

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
		int Count { get; }
		bool IsValidDataPoint(int barsAgo);
		T GetValueAt(int barIndex);
	}

	/// <summary>A value a bar of its owner's primary bars; a value never set is not valid.</summary>
	public class Series<T> : ISeries<T>
	{
		private readonly List<T> values = new List<T>();
		private readonly List<bool> set = new List<bool>();
		internal readonly NinjaScriptBase Owner;

		public Series(NinjaScriptBase owner) { Owner = owner; }
		/// <summary>
		/// The look-back argument is ignored here, so every bar's value is kept, while in
		/// NinjaTrader TwoHundredFiftySix keeps only the last 256 bars of the series.
		/// </summary>
		public Series(NinjaScriptBase owner, MaximumBarsLookBack lookBack) : this(owner) { }

		internal int IndexOf(int barsAgo)
		{
			Owner.Update();
			return Owner.Bars.CurrentIndex - barsAgo;
		}

		public T this[int barsAgo]
		{
			get { return GetValueAt(IndexOf(barsAgo)); }
			set { SetAt(IndexOf(barsAgo), value); }
		}

		public int Count { get { return Owner.Bars == null ? 0 : Owner.Bars.Count; } }

		public T GetValueAt(int barIndex)
		{
			if (barIndex < 0) throw new ArgumentOutOfRangeException(nameof(barIndex), "Bar index " + barIndex + " is before the first bar.");
			return barIndex < values.Count ? values[barIndex] : default(T);
		}

		public bool IsValidDataPoint(int barsAgo)
		{
			int i = IndexOf(barsAgo);
			return i >= 0 && i < set.Count && set[i];
		}

		internal void SetAt(int barIndex, T value)
		{
			if (barIndex < 0) throw new ArgumentOutOfRangeException(nameof(barIndex), "Bar index " + barIndex + " is before the first bar.");
			while (values.Count <= barIndex) { values.Add(default(T)); set.Add(false); }
			values[barIndex] = value;
			set[barIndex] = true;
		}
	}

	public enum PriceType { Open, High, Low, Close, Volume, Typical }

	/// <summary>One price of a bars object, read at the bar that object is processing.</summary>
	public class PriceSeries : ISeries<double>
	{
		public Bars Bars { get; private set; }
		private readonly PriceType type;

		public PriceSeries(Bars bars, PriceType type) { Bars = bars; this.type = type; }

		public double this[int barsAgo] { get { return GetValueAt(Bars.CurrentIndex - barsAgo); } }
		public int Count { get { return Bars.Count; } }
		public bool IsValidDataPoint(int barsAgo) { int i = Bars.CurrentIndex - barsAgo; return i >= 0 && i < Bars.Count; }

		public double GetValueAt(int i)
		{
			switch (type)
			{
				case PriceType.Open: return Bars.GetOpen(i);
				case PriceType.High: return Bars.GetHigh(i);
				case PriceType.Low: return Bars.GetLow(i);
				case PriceType.Volume: return Bars.GetVolume(i);
				case PriceType.Typical: return (Bars.GetHigh(i) + Bars.GetLow(i) + Bars.GetClose(i)) / 3;
				default: return Bars.GetClose(i);
			}
		}
	}

	public class TimeSeries : ISeries<DateTime>
	{
		public Bars Bars { get; private set; }
		public TimeSeries(Bars bars) { Bars = bars; }
		public DateTime this[int barsAgo] { get { return Bars.GetTime(Bars.CurrentIndex - barsAgo); } }
		public int Count { get { return Bars.Count; } }
		public bool IsValidDataPoint(int barsAgo) { int i = Bars.CurrentIndex - barsAgo; return i >= 0 && i < Bars.Count; }
		public DateTime GetValueAt(int i) { return Bars.GetTime(i); }
	}
}
