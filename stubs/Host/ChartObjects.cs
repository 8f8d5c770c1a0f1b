// Stands in for the host's chart objects a script reaches: the chart window (Chart) with its
// toolbar (MainMenu), the chart control in it, and the script's panel with its scales, one a
// justification. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NinjaTrader.Gui.Chart
{
	/// <summary>The chart window.</summary>
	public class Chart : Window
	{
		/// <summary>The window's toolbar: the controls scripts add to it.</summary>
		public List<object> MainMenu { get; } = new List<object>();
	}

	public class ChartControl
	{
		/// <summary>The element the chart control sits in: here, its window.</summary>
		public DependencyObject Parent { get; internal set; }
	}

	public partial class ChartPanel
	{
		internal ChartPanel()
		{
			Scales = Enum.GetValues(typeof(ScaleJustification)).Cast<ScaleJustification>().Select(j => new ChartScale { ScaleJustification = j }).ToList();
		}

		public List<ChartScale> Scales { get; private set; }
	}

	public class ChartScale
	{
		public ScaleJustification ScaleJustification { get; internal set; }
	}
}
