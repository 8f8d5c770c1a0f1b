// Stands in for the host's Direct2D rendering members of a script: the render target OnRender
// draws on, the panel's position and size in pixels, the WPF-to-Direct2D brush conversion and the
// DirectWrite factory. Direct2D can't run here, so these are plain: no render target is made
// (RenderTarget is null) and the panel is at (0, 0), 0 by 0. An OnRender body that draws through
// them (MulitATR's) is not run.
namespace NinjaTrader.Gui.Chart
{
	public partial class ChartPanel
	{
		public int X { get; set; }
		public int Y { get; set; }
		public int W { get; set; }
		public int H { get; set; }
	}
}

namespace NinjaTrader.NinjaScript
{
	public abstract partial class NinjaScriptBase
	{
		public SharpDX.Direct2D1.RenderTarget RenderTarget { get; internal set; }
	}
}

namespace NinjaTrader.Gui
{
	public static class DxExtensions
	{
		/// <summary>A Direct2D brush of the WPF brush's colour and opacity, made on the render target.</summary>
		public static SharpDX.Direct2D1.Brush ToDxBrush(this System.Windows.Media.Brush brush, SharpDX.Direct2D1.RenderTarget renderTarget)
		{
			var c = brush is System.Windows.Media.SolidColorBrush ? ((System.Windows.Media.SolidColorBrush)brush).Color : default(System.Windows.Media.Color);
			return new SharpDX.Direct2D1.SolidColorBrush(renderTarget, new SharpDX.Color4(c.R / 255f, c.G / 255f, c.B / 255f, (float)(c.A / 255.0 * brush.Opacity)));
		}
	}
}

namespace NinjaTrader.Core
{
	public static partial class Globals
	{
		private static SharpDX.DirectWrite.Factory directWriteFactory;

		/// <summary>The DirectWrite factory text formats are made with; made when first asked for.</summary>
		public static SharpDX.DirectWrite.Factory DirectWriteFactory { get { return directWriteFactory ?? (directWriteFactory = new SharpDX.DirectWrite.Factory()); } }
	}
}
