// Stands in for the host's Draw.HorizontalLine in the form that names the panel to draw on. The
// stand-in has one chart panel and draws nothing, so the line is the one of the plain form.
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
