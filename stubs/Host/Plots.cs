// Stands in for the host's plot and stroke types. Nothing is drawn.
using System.Windows.Media;

namespace NinjaTrader.Gui
{
	public enum DashStyleHelper { Dash, DashDot, DashDotDot, Dot, Solid }

	public class Stroke
	{
		public Stroke() : this(Brushes.Transparent) { }
		public Stroke(Brush brush) : this(brush, DashStyleHelper.Solid, 1) { }
		public Stroke(Brush brush, int width) : this(brush, DashStyleHelper.Solid, width) { }
		public Stroke(Brush brush, DashStyleHelper dashStyleHelper, int width)
		{
			Brush = brush; DashStyleHelper = dashStyleHelper; Width = width;
		}

		public Brush Brush { get; set; }
		public DashStyleHelper DashStyleHelper { get; set; }
		public float Width { get; set; }
		/// <summary>The stroke's opacity in percent.</summary>
		public int Opacity { get; set; } = 100;
	}

	public class Plot : Stroke
	{
		public Plot(Stroke stroke, NinjaTrader.NinjaScript.PlotStyle plotStyle, string name) : base(stroke.Brush, stroke.DashStyleHelper, (int)stroke.Width)
		{
			PlotStyle = plotStyle; Name = name;
		}

		public string Name { get; set; }
		public NinjaTrader.NinjaScript.PlotStyle PlotStyle { get; set; }
	}
}

namespace NinjaTrader.NinjaScript
{
	public enum PlotStyle { Bar, Block, Cross, Dot, Hash, HLine, Line, Square, TriangleDown, TriangleLeft, TriangleRight, TriangleUp }
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Left, Right, Overlay }
}
