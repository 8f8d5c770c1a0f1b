/*
 * Checks that a strategy and a market analyzer column reach indicators through helper methods
 * named after them. OnChart takes a host through a ChartRun's Configure, DataLoaded and Historical
 * states, after writing an optional ticks file beside the bars file. The helper calls are then
 * checked for one cached instance per parameter set and input series. For BaseLine and
 * VolumeCluster, the values are compared bar by bar with the same indicator run straight on a
 * chart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.MarketAnalyzerColumns;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

namespace OBVIVAN.Tests
{
	public class WrapperTests
	{
		private static ChartRun OnChart(NinjaScriptBase script, List<Bar> bars = null, IEnumerable<string> ticks = null)
		{
			// By default there are 30 bars with close 100 + i%7.
			var run = new ChartRun(script, Chart.ToBars(bars ?? Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 30, i => 100 + i % 7))) { BarsFile = Path.Combine(Chart.UserProfile(), "bars.csv") };
			// The ticks file is written before Configure, at the path ChartRun derives from
			// BarsFile.
			if (ticks != null) File.WriteAllLines(ChartRun.TicksFileOf(run.BarsFile), ticks);
			run.Configure();
			run.DataLoaded();
			run.Historical();
			return run;
		}

		/// <summary>
		/// IsValidDataPoint takes a bars-ago index while GetValueAt takes an absolute one, so bars
		/// - 1 - i and i name the same bar. For example, with 400 bars, i = 0 is bars-ago 399, the
		/// oldest bar.
		/// </summary>
		private static void AssertSameValues(Series<double> onChart, Series<double> called, int bars, int atLeast)
		{
			int set = 0;
			for (int i = 0; i < bars; i++)
			{
				bool valid = onChart.IsValidDataPoint(bars - 1 - i);
				Assert.Equal(valid, called.IsValidDataPoint(bars - 1 - i));
				if (valid) { Assert.Equal(onChart.GetValueAt(i), called.GetValueAt(i)); set++; }
			}
			// atLeast stops two series that are both empty from passing.
			Assert.True(set >= atLeast);
		}

		/// <summary>The wrapper forwards by name and parameters; the helper indicator caches by both and by series.</summary>
		private static void AssertForwardsAndCaches(Func<eSwingScannerTextPosition, OBVIVAN_SwingScanner> onInput, Func<ISeries<double>, eSwingScannerTextPosition, OBVIVAN_SwingScanner> onSeries, NinjaScriptBase host)
		{
			var below = onInput(eSwingScannerTextPosition.Below);
			Assert.Equal(eSwingScannerTextPosition.Below, below.eTextPostion);
			Assert.True(below.EqualsInput(host.Input));
			// The same parameters on the same input return the same instance.
			Assert.Same(below, onInput(eSwingScannerTextPosition.Below));

			var above = onInput(eSwingScannerTextPosition.Above);
			Assert.NotSame(below, above);
			Assert.Equal(eSwingScannerTextPosition.Above, above.eTextPostion);

			// A different input series with the same parameter gives a separate instance whose
			// parent's parent is the host.
			var onHigh = onSeries(host.High, eSwingScannerTextPosition.Below);
			Assert.NotSame(below, onHigh);
			Assert.True(onHigh.EqualsInput(host.High));
			Assert.Same(onHigh, onSeries(host.High, eSwingScannerTextPosition.Below));
			Assert.Same(host, onHigh.Parent.Parent);
		}

		[Fact]
		public void A_strategy_calls_an_indicator_by_name_through_its_helper()
		{
			var strategy = new Strategy();
			OnChart(strategy);
			AssertForwardsAndCaches(p => strategy.OBVIVAN_SwingScanner(p), (s, p) => strategy.OBVIVAN_SwingScanner(s, p), strategy);
			Assert.Single(strategy.NinjaScripts);
		}

		[Fact]
		public void A_market_analyzer_column_calls_an_indicator_by_name_through_its_helper()
		{
			var column = new MarketAnalyzerColumn { IsDataSeriesRequired = true };
			OnChart(column);
			AssertForwardsAndCaches(p => column.OBVIVAN_SwingScanner(p), (s, p) => column.OBVIVAN_SwingScanner(s, p), column);
			Assert.True(((NinjaScriptBase)Assert.Single(column.NinjaScripts)).IsDataSeriesRequired);
		}

		// Two sessions; BaseLine's added 1- and 5-minute series run in time order with the chart's.
		private static readonly List<Bar> TwoSessions = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 400, i => 100 + 5 * Math.Sin(i / 23.0) + 2 * Math.Sin(i / 4.0) + (i % 4) * 0.25, perDay: 200);

		[Fact]
		public void BaseLine_called_from_a_strategy_gives_the_values_it_gives_on_the_chart()
		{
			var onChart = new OBVIVAN_BaseLine();
			Chart.Run(onChart, TwoSessions);
			var strategy = new Strategy();
			OnChart(strategy, TwoSessions);
			var called = strategy.OBVIVAN_BaseLine();
			Assert.True(called.IsLicenceRefused);
			// At least 300 of the 400 bars must carry a value.
			AssertSameValues(onChart.BaseLine, called.BaseLine, TwoSessions.Count, 300);
			AssertSameValues(onChart.FastLine, called.FastLine, TwoSessions.Count, 300);
		}

		[Fact]
		public void VolumeCluster_called_from_a_column_runs_the_history_and_the_session_after_it_as_on_the_chart()
		{
			// One realtime tick opens a bar: the first realtime update records every bar and averages them.
			var ticks = new[] { Replay.Line(TwoSessions.Last().Time.AddSeconds(20), 101.5, 7) };
			var onChart = new OBVIVAN_VolumeCluster();
			Replay.Run(onChart, TwoSessions, ticks);
			// The column calculates on each tick, as VolumeCluster does on the chart.
			var column = new MarketAnalyzerColumn { Calculate = Calculate.OnEachTick };
			var run = OnChart(column, TwoSessions, ticks);
			var called = column.OBVIVAN_VolumeCluster();
			Assert.True(called.IsLicenceRefused);
			// While still historical, the current bar has no average yet; the realtime states
			// below produce it.
			Assert.False(called.ClusterAverage.IsValidDataPoint(0));
			run.Transition();
			run.Realtime();
			run.Terminate();
			Assert.Equal(State.Terminated, called.State);
			// The count is one past the history, for the bar opened by the realtime tick.
			AssertSameValues(onChart.ClusterAverage, called.ClusterAverage, TwoSessions.Count + 1, 200);
		}
	}
}
