// Stands in for the host's chart-facing members of a script: the chart control and panel it is
// shown in, its Dispatcher (the UI thread's), and OnRender, which the host calls when it draws the
// chart.
using System.Windows.Threading;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.NinjaScript
{
	public abstract partial class NinjaScriptBase
	{
		private static readonly Dispatcher uiDispatcher = new Dispatcher();

		/// <summary>The chart the script is on (null when it is not on a chart).</summary>
		public ChartControl ChartControl { get; internal set; }
		public ChartPanel ChartPanel { get; internal set; }
		public Dispatcher Dispatcher { get { return uiDispatcher; } }

		protected virtual void OnRender(ChartControl chartControl, ChartScale chartScale) { }

		internal void CallRender(ChartControl chartControl, ChartScale chartScale) { OnRender(chartControl, chartScale); }
	}
}
