// Stands in for the host's Draw.Text anchored at a time (rather than a bar counted back), as
// OBVIVAN_DayTrend and OBVIVAN_MarketOpen call it. Nothing is rendered.
using System;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static partial class Draw
	{
		public static Text Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, DateTime time, double y, int yPixelOffset, Brush textBrush, NinjaTrader.Gui.Tools.SimpleFont font, System.Windows.TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new Text
			{
				Tag = tag, IsAutoScale = isAutoScale, DisplayText = text, StartAnchor = Anchor(owner, time, y), YPixelOffset = yPixelOffset, TextBrush = textBrush,
				Font = font, Alignment = alignment, Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}
	}
}
