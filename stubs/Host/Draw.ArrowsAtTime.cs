// Stands in for the host's Draw.ArrowUp and Draw.ArrowDown at a bar time (OBVIVAN_TimeScanner's
// form; the time may lie past the last bar) and for the WPF Typeface, which TimeScanner names in
// an alias and does not use. Nothing is rendered.
using System;
using System.Windows.Media;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static partial class Draw
	{
		public static ArrowUp ArrowUp(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Marker(owner, new ArrowUp(), tag, isAutoScale, Anchor(owner, time, y), brush);
		}

		public static ArrowDown ArrowDown(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Marker(owner, new ArrowDown(), tag, isAutoScale, Anchor(owner, time, y), brush);
		}
	}
}

namespace System.Windows.Media
{
	public class Typeface { }
}
