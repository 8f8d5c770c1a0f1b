// Stands in for the host's Draw.Text at a bar time and Draw.RegionHighlightX between two bars
// counted back from the bar in progress (OBVIVAN_MarketScanner's forms). Nothing is rendered.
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

		/// <summary>A band across the chart from one bar to another.</summary>
		public static RegionHighlightX RegionHighlightX(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Area(owner, new RegionHighlightX(), tag, false, Anchor(owner, startBarsAgo, 0), Anchor(owner, endBarsAgo, 0), brush, areaBrush, areaOpacity);
		}
	}
}
