// Stands in for the host's session iterator, bars type and trading hours, as the files call them: the
// trading day a bar falls in (a new session starts where the date changes, as the chart run has
// it) and whether the bars are intraday.
using System;

namespace NinjaTrader.Data
{
	public class SessionIterator
	{
		public SessionIterator(Bars bars) { Bars = bars; }

		public Bars Bars { get; private set; }

		/// <summary>The trading day of a bar time: its date.</summary>
		public DateTime GetTradingDay(DateTime time) { return time.Date; }
	}

	/// <summary>The kind of bars: intraday for tick, volume, range, second and minute bars.</summary>
	public class BarsType
	{
		public BarsType(BarsPeriod period) { BarsPeriod = period; }

		public BarsPeriod BarsPeriod { get; private set; }

		public bool IsIntraday { get { return BarsPeriod.BarsPeriodType < BarsPeriodType.Day; } }
	}

	public partial class Bars
	{
		public BarsType BarsType { get { return new BarsType(BarsPeriod); } }
	}
}

namespace NinjaTrader.Data
{
	/// <summary>The trading hours (session template) an indicator may be given, as OrderFlowVWAP's
	/// parameter is: nothing of it is read here.</summary>
	public class TradingHours { }
}
