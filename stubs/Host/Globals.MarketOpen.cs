// Stands in for the host's Globals.MinDate and the resource strings OBVIVAN_MarketOpen reads
// (NinjaTrader.Custom.Resource): plain values.
using System;

namespace NinjaTrader.Core
{
	public static partial class Globals
	{
		/// <summary>A date before any bar.</summary>
		public static DateTime MinDate { get { return new DateTime(1800, 1, 1); } }
	}
}

namespace NinjaTrader.Custom
{
	public partial class Resource
	{
		public static string PriorDayOHLCIntradayError { get { return "The prior day's open, high, low and close need intraday bars."; } }
	}
}
