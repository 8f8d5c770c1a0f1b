// Stands in for the host's strategy and market-analyzer-column base classes: scripts that hold child
// scripts (NinjaScripts) and run on the chart's series like an indicator.
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript
{
	public class MarketAnalyzerColumnBase : NinjaScriptBase
	{
		/// <summary>The scripts this column hosts.</summary>
		public List<NinjaScriptBase> NinjaScripts { get; } = new List<NinjaScriptBase>();
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	using NinjaTrader.NinjaScript;

	public class StrategyRenderBase : NinjaScriptBase
	{
		/// <summary>The scripts this strategy hosts.</summary>
		public List<NinjaScriptBase> NinjaScripts { get; } = new List<NinjaScriptBase>();
	}
}
