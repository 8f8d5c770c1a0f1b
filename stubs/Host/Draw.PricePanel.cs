// Stands in for the host's drawing tools given a panel to draw on (drawOnPricePanel): the stand-in
// has one chart and no panels, so the tool is the one drawn without it.
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static partial class Draw
	{
		public static HorizontalLine HorizontalLine(NinjaScriptBase owner, string tag, double y, Brush brush, DashStyleHelper dashStyle, int width, bool drawOnPricePanel)
		{
			return HorizontalLine(owner, tag, y, brush, dashStyle, width);
		}
	}
}
