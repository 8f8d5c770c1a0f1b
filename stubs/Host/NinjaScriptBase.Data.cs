// Stands in for the host's flag by which a script says it needs a data series to run on. The
// stand-in's chart always gives one: the flag is kept and changes nothing.
namespace NinjaTrader.NinjaScript
{
	public abstract partial class NinjaScriptBase
	{
		public bool IsDataSeriesRequired { get; set; }
	}
}
