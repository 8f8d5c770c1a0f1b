// Stands in for the host's TriggerCustomEvent: an event raised outside the bar updates (a click
// seen at render) runs in the context of the script's primary bars, at the bar they are at.
using System;

namespace NinjaTrader.NinjaScript
{
	public abstract partial class NinjaScriptBase
	{
		public void TriggerCustomEvent(Action<object> customEvent, object state)
		{
			int inProgress = BarsInProgress;
			BarsInProgress = 0;
			try { customEvent(state); }
			finally { BarsInProgress = inProgress; }
		}
	}
}
