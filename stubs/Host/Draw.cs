// Stands in for the host's drawing tools: Draw.* makes a drawing object (tag, anchors with bar
// time and price, brushes, text) and keeps it by tag in the script's DrawObjects, where the same
// tag replaces the object before it. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>A point of a drawing: the bar's time (and its index on the chart's bars) and a price.</summary>
	public class ChartAnchor
	{
		public DateTime Time { get; set; }
		public int BarIndex { get; set; }
		public double Price { get; set; }
		/// <summary>Whether a script drew the anchor (Draw.* does); not the user.</summary>
		public bool IsNinjaScriptDrawn { get; set; }
	}

	public interface IDrawingTool
	{
		string Tag { get; }
		bool IsLocked { get; set; }
		IEnumerable<ChartAnchor> Anchors { get; }
	}

	public abstract class DrawingTool : IDrawingTool
	{
		public string Tag { get; internal set; }
		public bool IsLocked { get; set; }
		public bool IsAutoScale { get; set; }
		public virtual IEnumerable<ChartAnchor> Anchors { get { return new[] { StartAnchor, EndAnchor }.Where(a => a != null); } }
		public ChartAnchor StartAnchor { get; set; }
		public ChartAnchor EndAnchor { get; set; }
		public Stroke Stroke { get; set; }
		/// <summary>The drawing order in its panel (lower is further behind).</summary>
		public int ZOrder { get; set; }
	}

	public class Rectangle : DrawingTool
	{
		public Brush AreaBrush { get; set; }
		public int AreaOpacity { get; set; }
	}

	public class VerticalLine : DrawingTool { }
	public class HorizontalLine : DrawingTool { }
	public class Line : DrawingTool { }
	public class Ray : DrawingTool { }
	public class ExtendedLine : DrawingTool { }
	public class FibonacciRetracements : DrawingTool { }

	public class Ellipse : Rectangle { }
	public class RegionHighlightX : Rectangle { }
	public class RegionHighlightY : Rectangle { }

	/// <summary>A marker at one bar and price.</summary>
	public abstract class ChartMarker : DrawingTool
	{
		public Brush AreaBrush { get; set; }
	}
	public class ArrowUp : ChartMarker { }
	public class ArrowDown : ChartMarker { }
	public class TriangleUp : ChartMarker { }
	public class TriangleDown : ChartMarker { }
	public class Square : ChartMarker { }
	public class Dot : ChartMarker { }

	public enum TextPosition { BottomLeft, BottomRight, Center, TopLeft, TopRight }

	public class Text : DrawingTool
	{
		public string DisplayText { get; set; }
		public Brush TextBrush { get; set; }
		public NinjaTrader.Gui.Tools.SimpleFont Font { get; set; }
		public System.Windows.TextAlignment Alignment { get; set; }
		public int YPixelOffset { get; set; }
		public Brush AreaBrush { get; set; }
		public int AreaOpacity { get; set; }
	}

	/// <summary>Text fixed to a corner of the chart panel.</summary>
	public class TextFixed : DrawingTool
	{
		public string DisplayText { get; set; }
		public TextPosition TextPosition { get; set; }
		public Brush TextBrush { get; set; }
		public NinjaTrader.Gui.Tools.SimpleFont Font { get; set; }
		public Brush AreaBrush { get; set; }
		public int AreaOpacity { get; set; }
	}

	/// <summary>The area between two series (or a series and a price) from one bar to another.</summary>
	public class Region : DrawingTool
	{
		public ISeries<double> Series1 { get; set; }
		public ISeries<double> Series2 { get; set; }
		public double Price { get; set; }
		public Brush AreaBrush { get; set; }
		public int AreaOpacity { get; set; }
		public int Displacement { get; set; }
	}

	/// <summary>The script's drawing objects by tag; a tag not drawn reads as null.</summary>
	public class DrawObjectCollection : IEnumerable<IDrawingTool>
	{
		private readonly List<IDrawingTool> tools = new List<IDrawingTool>();

		public IDrawingTool this[string tag] { get { return tools.FirstOrDefault(t => t.Tag == tag); } }
		public int Count { get { return tools.Count; } }

		internal T Put<T>(T tool) where T : IDrawingTool
		{
			int i = tools.FindIndex(t => t.Tag == tool.Tag);
			if (i >= 0) tools[i] = tool; else tools.Add(tool);
			return tool;
		}

		internal void Remove(string tag) { tools.RemoveAll(t => t.Tag == tag); }
		internal void Clear() { tools.Clear(); }

		public IEnumerator<IDrawingTool> GetEnumerator() { return tools.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public static partial class Draw
	{
		/// <summary>The anchor of a bar on the chart's bars, counted back from the bar in progress.</summary>
		internal static ChartAnchor Anchor(NinjaScriptBase owner, int barsAgo, double price)
		{
			var bars = owner.Bars;
			int index = owner.CurrentBars[0] - barsAgo;
			var time = index >= 0 && index < bars.Count ? bars.GetTime(index) : bars.GetTime(Math.Max(0, Math.Min(bars.Count - 1, index)));
			return new ChartAnchor { Time = time, BarIndex = index, Price = price, IsNinjaScriptDrawn = true };
		}

		internal static ChartAnchor Anchor(NinjaScriptBase owner, DateTime time, double price)
		{
			return new ChartAnchor { Time = time, BarIndex = owner.Bars.GetBar(time), Price = price, IsNinjaScriptDrawn = true };
		}

		public static Rectangle Rectangle(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new Rectangle
			{
				Tag = tag, IsAutoScale = isAutoScale, StartAnchor = Anchor(owner, startTime, startY), EndAnchor = Anchor(owner, endTime, endY),
				Stroke = new Stroke(brush), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}

		public static VerticalLine VerticalLine(NinjaScriptBase owner, string tag, int barsAgo, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return owner.DrawObjects.Put(new VerticalLine { Tag = tag, StartAnchor = Anchor(owner, barsAgo, 0), Stroke = new Stroke(brush, dashStyle, width) });
		}

		public static VerticalLine VerticalLine(NinjaScriptBase owner, string tag, DateTime time, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return owner.DrawObjects.Put(new VerticalLine { Tag = tag, StartAnchor = Anchor(owner, time, 0), Stroke = new Stroke(brush, dashStyle, width) });
		}

		public static Region Region(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return Region(owner, tag, startBarsAgo, endBarsAgo, series1, series2, outlineBrush, areaBrush, areaOpacity, 0);
		}

		public static Region Region(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity, int displacement)
		{
			return owner.DrawObjects.Put(new Region
			{
				Tag = tag, StartAnchor = Anchor(owner, startBarsAgo, 0), EndAnchor = Anchor(owner, endBarsAgo, 0), Series1 = series1, Series2 = series2,
				Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity, Displacement = displacement
			});
		}

		// ----- lines -----
		public static VerticalLine VerticalLine(NinjaScriptBase owner, string tag, DateTime time, Brush brush)
		{
			return VerticalLine(owner, tag, time, brush, DashStyleHelper.Solid, 1);
		}

		public static VerticalLine VerticalLine(NinjaScriptBase owner, string tag, DateTime time, Brush brush, DashStyleHelper dashStyle, int width, bool drawOnPricePanel)
		{
			// The drawOnPricePanel argument is dropped in this stub. NinjaTrader uses it to place
			// the object on the price panel rather than the script's own panel.
			return VerticalLine(owner, tag, time, brush, dashStyle, width);
		}

		public static HorizontalLine HorizontalLine(NinjaScriptBase owner, string tag, double y, Brush brush)
		{
			return HorizontalLine(owner, tag, false, y, brush, DashStyleHelper.Solid, 1);
		}

		public static HorizontalLine HorizontalLine(NinjaScriptBase owner, string tag, double y, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return HorizontalLine(owner, tag, false, y, brush, dashStyle, width);
		}

		public static HorizontalLine HorizontalLine(NinjaScriptBase owner, string tag, bool isAutoScale, double y, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return owner.DrawObjects.Put(new HorizontalLine { Tag = tag, IsAutoScale = isAutoScale, StartAnchor = Anchor(owner, 0, y), Stroke = new Stroke(brush, dashStyle, width) });
		}

		public static Line Line(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Put(owner, new Line(), tag, isAutoScale, Anchor(owner, startBarsAgo, startY), Anchor(owner, endBarsAgo, endY), brush, dashStyle, width);
		}

		public static Line Line(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Put(owner, new Line(), tag, isAutoScale, Anchor(owner, startTime, startY), Anchor(owner, endTime, endY), brush, dashStyle, width);
		}

		public static Line Line(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width, bool drawOnPricePanel)
		{
			// drawOnPricePanel is ignored here, unlike NinjaTrader, which uses it to choose the
			// panel the line is drawn on.
			return Line(owner, tag, isAutoScale, startTime, startY, endTime, endY, brush, dashStyle, width);
		}

		public static Ray Ray(NinjaScriptBase owner, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Put(owner, new Ray(), tag, false, Anchor(owner, startTime, startY), Anchor(owner, endTime, endY), brush, dashStyle, width);
		}

		public static Ray Ray(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Put(owner, new Ray(), tag, isAutoScale, Anchor(owner, startBarsAgo, startY), Anchor(owner, endBarsAgo, endY), brush, dashStyle, width);
		}

		public static ExtendedLine ExtendedLine(NinjaScriptBase owner, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Put(owner, new ExtendedLine(), tag, false, Anchor(owner, startTime, startY), Anchor(owner, endTime, endY), brush, dashStyle, width);
		}

		public static FibonacciRetracements FibonacciRetracements(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, bool isGlobal, string templateName)
		{
			// This stub ignores isGlobal and templateName and always gives a gray solid stroke of
			// width 1. NinjaTrader loads the named drawing template, and a global object shows on
			// every chart of the instrument.
			return Put(owner, new FibonacciRetracements(), tag, isAutoScale, Anchor(owner, startBarsAgo, startY), Anchor(owner, endBarsAgo, endY), Brushes.Gray, DashStyleHelper.Solid, 1);
		}

		private static T Put<T>(NinjaScriptBase owner, T tool, string tag, bool isAutoScale, ChartAnchor start, ChartAnchor end, Brush brush, DashStyleHelper dashStyle, int width) where T : DrawingTool
		{
			tool.Tag = tag; tool.IsAutoScale = isAutoScale; tool.StartAnchor = start; tool.EndAnchor = end; tool.Stroke = new Stroke(brush, dashStyle, width);
			return owner.DrawObjects.Put(tool);
		}

		// ----- areas -----
		public static Rectangle Rectangle(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, Brush areaBrush, int areaOpacity, bool drawOnPricePanel)
		{
			// drawOnPricePanel is ignored here, unlike NinjaTrader, which uses it to choose the
			// panel the rectangle is drawn on.
			return Rectangle(owner, tag, isAutoScale, startTime, startY, endTime, endY, brush, areaBrush, areaOpacity);
		}

		public static Ellipse Ellipse(NinjaScriptBase owner, string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush)
		{
			return Area(owner, new Ellipse(), tag, false, Anchor(owner, startBarsAgo, startY), Anchor(owner, endBarsAgo, endY), brush, null, 0);
		}

		public static Ellipse Ellipse(NinjaScriptBase owner, string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, bool drawOnPricePanel)
		{
			// drawOnPricePanel is ignored here, unlike NinjaTrader, which uses it to choose the
			// panel the ellipse is drawn on.
			return Ellipse(owner, tag, startBarsAgo, startY, endBarsAgo, endY, brush);
		}

		public static Ellipse Ellipse(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Area(owner, new Ellipse(), tag, isAutoScale, Anchor(owner, startTime, startY), Anchor(owner, endTime, endY), brush, areaBrush, areaOpacity);
		}

		public static Ellipse Ellipse(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Area(owner, new Ellipse(), tag, isAutoScale, Anchor(owner, startBarsAgo, startY), Anchor(owner, endBarsAgo, endY), brush, areaBrush, areaOpacity);
		}

		/// <summary>A band across the chart between two times.</summary>
		public static RegionHighlightX RegionHighlightX(NinjaScriptBase owner, string tag, DateTime startTime, DateTime endTime, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Area(owner, new RegionHighlightX(), tag, false, Anchor(owner, startTime, 0), Anchor(owner, endTime, 0), brush, areaBrush, areaOpacity);
		}

		/// <summary>A band across the chart between two prices.</summary>
		public static RegionHighlightY RegionHighlightY(NinjaScriptBase owner, string tag, bool isAutoScale, double startY, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Area(owner, new RegionHighlightY(), tag, isAutoScale, Anchor(owner, 0, startY), Anchor(owner, 0, endY), brush, areaBrush, areaOpacity);
		}

		private static T Area<T>(NinjaScriptBase owner, T tool, string tag, bool isAutoScale, ChartAnchor start, ChartAnchor end, Brush brush, Brush areaBrush, int areaOpacity) where T : Rectangle
		{
			tool.Tag = tag; tool.IsAutoScale = isAutoScale; tool.StartAnchor = start; tool.EndAnchor = end;
			tool.Stroke = new Stroke(brush ?? Brushes.Transparent); tool.AreaBrush = areaBrush; tool.AreaOpacity = areaOpacity;
			return owner.DrawObjects.Put(tool);
		}

		/// <summary>The area between a series and a fixed price.</summary>
		public static Region Region(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, ISeries<double> series, double price, Brush areaBrush, int areaOpacity, int displacement)
		{
			return owner.DrawObjects.Put(new Region
			{
				Tag = tag, StartAnchor = Anchor(owner, startBarsAgo, 0), EndAnchor = Anchor(owner, endBarsAgo, 0), Series1 = series, Price = price,
				Stroke = new Stroke(Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity, Displacement = displacement
			});
		}

		// ----- markers -----
		public static ArrowUp ArrowUp(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Marker(owner, new ArrowUp(), tag, isAutoScale, Anchor(owner, barsAgo, y), brush);
		}

		public static ArrowDown ArrowDown(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Marker(owner, new ArrowDown(), tag, isAutoScale, Anchor(owner, barsAgo, y), brush);
		}

		public static TriangleUp TriangleUp(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Marker(owner, new TriangleUp(), tag, isAutoScale, Anchor(owner, barsAgo, y), brush);
		}

		public static TriangleDown TriangleDown(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Marker(owner, new TriangleDown(), tag, isAutoScale, Anchor(owner, barsAgo, y), brush);
		}

		public static Square Square(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush, bool drawOnPricePanel)
		{
			// drawOnPricePanel is ignored here, unlike NinjaTrader, which uses it to choose the
			// panel the marker is drawn on.
			return Marker(owner, new Square(), tag, isAutoScale, Anchor(owner, barsAgo, y), brush);
		}

		public static Dot Dot(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Marker(owner, new Dot(), tag, isAutoScale, Anchor(owner, time, y), brush);
		}

		private static T Marker<T>(NinjaScriptBase owner, T tool, string tag, bool isAutoScale, ChartAnchor anchor, Brush brush) where T : ChartMarker
		{
			tool.Tag = tag; tool.IsAutoScale = isAutoScale; tool.StartAnchor = anchor; tool.AreaBrush = brush; tool.Stroke = new Stroke(brush);
			return owner.DrawObjects.Put(tool);
		}

		// ----- text -----
		public static Text Text(NinjaScriptBase owner, string tag, string text, int barsAgo, double y)
		{
			return Text(owner, tag, text, barsAgo, y, Brushes.Black);
		}

		public static Text Text(NinjaScriptBase owner, string tag, string text, int barsAgo, double y, Brush textBrush)
		{
			return Text(owner, tag, false, text, barsAgo, y, 0, textBrush, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 12), System.Windows.TextAlignment.Center, null, null, 0);
		}

		public static Text Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset, Brush textBrush, NinjaTrader.Gui.Tools.SimpleFont font, System.Windows.TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new Text
			{
				Tag = tag, IsAutoScale = isAutoScale, DisplayText = text, StartAnchor = Anchor(owner, barsAgo, y), YPixelOffset = yPixelOffset, TextBrush = textBrush,
				Font = font, Alignment = alignment, Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}

		public static Text Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset, Brush textBrush, NinjaTrader.Gui.Tools.SimpleFont font, System.Windows.TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity, DashStyleHelper outlineDashStyle, int outlineWidth, bool isGlobal, string templateName)
		{
			// This stub keeps only the outline dash style and width. It ignores isGlobal and
			// templateName, which NinjaTrader uses to show the text on every chart of the
			// instrument and to load the named drawing template.
			var t = Text(owner, tag, isAutoScale, text, barsAgo, y, yPixelOffset, textBrush, font, alignment, outlineBrush, areaBrush, areaOpacity);
			t.Stroke = new Stroke(outlineBrush ?? Brushes.Transparent, outlineDashStyle, outlineWidth);
			return t;
		}

		public static TextFixed TextFixed(NinjaScriptBase owner, string tag, string text, TextPosition textPosition)
		{
			return TextFixed(owner, tag, text, textPosition, Brushes.Black, new NinjaTrader.Gui.Tools.SimpleFont("Arial", 12), null, null, 0);
		}

		public static TextFixed TextFixed(NinjaScriptBase owner, string tag, string text, TextPosition textPosition, Brush textBrush, NinjaTrader.Gui.Tools.SimpleFont font, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new TextFixed
			{
				Tag = tag, DisplayText = text, TextPosition = textPosition, TextBrush = textBrush, Font = font,
				Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}

		public static HorizontalLine HorizontalLine(NinjaScriptBase owner, string tag, double y, Brush brush, DashStyleHelper dashStyle, int width, bool drawOnPricePanel)
		{
			// drawOnPricePanel is ignored here, unlike NinjaTrader, which uses it to choose the
			// panel the line is drawn on.
			return HorizontalLine(owner, tag, y, brush, dashStyle, width);
		}

		public static Region Region(NinjaScriptBase owner, string tag, DateTime startTime, DateTime endTime, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.DrawObjects.Put(new Region
			{
				Tag = tag, StartAnchor = Anchor(owner, startTime, 0), EndAnchor = Anchor(owner, endTime, 0), Series1 = series1, Series2 = series2,
				Stroke = new Stroke(outlineBrush ?? Brushes.Transparent), AreaBrush = areaBrush, AreaOpacity = areaOpacity
			});
		}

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
