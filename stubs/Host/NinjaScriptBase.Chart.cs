// Stands in for the host's chart-facing script members: bar, outline and background brushes a bar,
// horizontal lines of a panel, the removal of drawing objects, alerts and the log. Nothing is shown:
// alerts and log entries print to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript
{
	public enum Priority { Low, Medium, High }

	public abstract partial class NinjaScriptBase
	{
		private Series<Brush> barBrushes, candleOutlineBrushes, backBrushes, backBrushesAll;
		private Line[] lines = new Line[0];
		private readonly HashSet<string> firedAlerts = new HashSet<string>();

		/// <summary>Each bar's body brush (null: the chart's own).</summary>
		public Series<Brush> BarBrushes { get { return barBrushes ?? (barBrushes = new Series<Brush>(this)); } }
		public Series<Brush> CandleOutlineBrushes { get { return candleOutlineBrushes ?? (candleOutlineBrushes = new Series<Brush>(this)); } }
		/// <summary>Each bar's background brush, in the script's panel.</summary>
		public Series<Brush> BackBrushes { get { return backBrushes ?? (backBrushes = new Series<Brush>(this)); } }
		/// <summary>Each bar's background brush, across all panels.</summary>
		public Series<Brush> BackBrushesAll { get { return backBrushesAll ?? (backBrushesAll = new Series<Brush>(this)); } }

		public Brush BarBrush { get { return BarBrushes[0]; } set { BarBrushes[0] = value; } }
		public Brush CandleOutlineBrush { get { return CandleOutlineBrushes[0]; } set { CandleOutlineBrushes[0] = value; } }
		public Brush BackBrush { get { return BackBrushes[0]; } set { BackBrushes[0] = value; } }
		public Brush BackBrushAll { get { return BackBrushesAll[0]; } set { BackBrushesAll[0] = value; } }

		public Line[] Lines { get { return lines; } }
		public void AddLine(Brush brush, double value, string name) { AddLine(new Stroke(brush), value, name); }
		public void AddLine(Stroke stroke, double value, string name) { lines = lines.Concat(new[] { new Line(stroke, value, name) }).ToArray(); }

		public void RemoveDrawObject(string tag) { DrawObjects.Remove(tag); }
		public void RemoveDrawObjects() { DrawObjects.Clear(); }

		/// <summary>The change a bar of the series between two bars back.</summary>
		public double Slope(ISeries<double> series, int startBarsAgo, int endBarsAgo)
		{
			return (series[endBarsAgo] - series[startBarsAgo]) / (startBarsAgo - endBarsAgo);
		}

		/// <summary>Raises an alert once until it is rearmed; it prints what the host would show and sound.</summary>
		public void Alert(string id, Priority priority, string message, string soundLocation, int rearmSeconds, Brush backBrush, Brush foreBrush)
		{
			if (!firedAlerts.Add(id)) return;
			Console.WriteLine("[alert " + priority + "] " + message + (string.IsNullOrEmpty(soundLocation) ? "" : " [sound] " + soundLocation));
		}

		public void RearmAlert(string id) { firedAlerts.Remove(id); }

		public void Log(string message, NinjaTrader.Cbi.LogLevel logLevel) { Console.WriteLine("[log " + logLevel + "] " + message); }
	}
}

namespace NinjaTrader.Cbi
{
	public enum LogLevel { Information, Warning, Error, Alert }
}

namespace NinjaTrader.Gui
{
	/// <summary>A horizontal line of a script's panel at a fixed value.</summary>
	public class Line : Stroke
	{
		public Line(Stroke stroke, double value, string name) : base(stroke.Brush, stroke.DashStyleHelper, (int)stroke.Width) { Value = value; Name = name; }
		public string Name { get; set; }
		public double Value { get; set; }
	}
}
