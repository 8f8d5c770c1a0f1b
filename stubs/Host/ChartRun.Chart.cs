// Stands in for the host's chart around the script it runs: the chart window with its toolbar, the
// chart control in it and the script's panel, given to the script when the run is made; and the
// host's render after a change (a click on a toolbar button), which calls the script's OnRender.
using System.Linq;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.NinjaScript
{
	public partial class ChartRun
	{
		/// <summary>The chart window the script is shown in.</summary>
		public Chart ChartWindow { get; private set; }

		private void ShowOnChart()
		{
			ChartWindow = new Chart();
			Script.ChartControl = new ChartControl { Parent = ChartWindow };
			Script.ChartPanel = new ChartPanel();
		}

		/// <summary>The host draws the chart: OnRender with the chart control and the script's scale.</summary>
		public void Render()
		{
			var scale = Script.ChartPanel.Scales.First(s => s.ScaleJustification == Script.ScaleJustification);
			Script.CallRender(Script.ChartControl, scale);
		}
	}
}
