// Stands in for the host's Draw.Region between two series from one bar time to another.
using System;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static partial class Draw
	{
		public static Region Region(NinjaScriptBase owner, string tag, DateTime startTime, DateTime endTime, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new Region
			{
				Tag = tag, StartAnchor = Anchor(owner, startTime, 0), EndAnchor = Anchor(owner, endTime, 0), Series1 = series1, Series2 = series2,
				Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}
	}
}
