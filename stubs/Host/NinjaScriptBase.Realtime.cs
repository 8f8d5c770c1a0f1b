// Stands in for the host's realtime members of a script: the market data and market depth events,
// the current bid and ask, custom events (TriggerCustomEvent), and series of other instruments.
using System;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public abstract partial class NinjaScriptBase
	{
		// Set by the run from the ticks it replays; NaN until seen.
		internal double currentBid = double.NaN, currentAsk = double.NaN, lastPrice = double.NaN;

		protected virtual void OnMarketData(MarketDataEventArgs marketDataUpdate) { }
		protected virtual void OnMarketDepth(MarketDepthEventArgs marketDepthUpdate) { }

		internal void CallMarketData(MarketDataEventArgs e) { OnMarketData(e); }
		internal void CallMarketDepth(MarketDepthEventArgs e) { OnMarketDepth(e); }

		/// <summary>A series of the instrument named, with the chart's bar period (the chart's own
		/// instrument again when it is named).</summary>
		public void AddDataSeries(string instrumentName)
		{
			addedPeriods.Add(null);
			addedInstruments.Add(instrumentName);
		}

		/// <summary>The last bid seen in realtime, else the last price (the close, in history).</summary>
		public double GetCurrentBid() { return Quote(Root.currentBid); }

		/// <summary>The last ask seen in realtime, else the last price (the close, in history).</summary>
		public double GetCurrentAsk() { return Quote(Root.currentAsk); }

		private double Quote(double seen)
		{
			if (!double.IsNaN(seen)) return seen;
			return double.IsNaN(Root.lastPrice) ? Close[0] : Root.lastPrice;
		}

		public void TriggerCustomEvent(Action<object> customEvent, object state) { TriggerCustomEvent(customEvent, 0, state); }

		/// <summary>Runs the callback now, with the series given in progress, as the host does for
		/// an event raised outside its own (a timer, a click).</summary>
		public void TriggerCustomEvent(Action<object> customEvent, int barsIndex, object state)
		{
			int inProgress = BarsInProgress;
			BarsInProgress = barsIndex;
			try { customEvent(state); }
			finally { BarsInProgress = inProgress; }
		}
	}
}
