// Stands in for the host's indicator class: the partial class Indicator that every indicator
// derives from and whose other parts hold the factories (the "NinjaScript generated code" regions).
namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
	}
}
