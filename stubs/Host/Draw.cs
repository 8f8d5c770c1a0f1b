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
	}

	public class Rectangle : DrawingTool
	{
		public Brush AreaBrush { get; set; }
		public int AreaOpacity { get; set; }
	}

	public class VerticalLine : DrawingTool { }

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
			return new ChartAnchor { Time = time, BarIndex = index, Price = price };
		}

		internal static ChartAnchor Anchor(NinjaScriptBase owner, DateTime time, double price)
		{
			return new ChartAnchor { Time = time, BarIndex = owner.Bars.GetBar(time), Price = price };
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
	}
}
