using System;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.MarketAnalyzerColumns;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

namespace OBVIVAN.Tests
{
	public class WrapperTests
	{
		private static void OnChart(NinjaScriptBase script)
		{
			var run = new ChartRun(script, Chart.ToBars(Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 30, i => 100 + i % 7)));
			run.Configure();
			run.DataLoaded();
			run.Historical();
		}

		/// <summary>The wrapper forwards by name and parameters; the helper indicator caches by both and by series.</summary>
		private static void AssertForwardsAndCaches(Func<eSwingScannerTextPosition, OBVIVAN_SwingScanner> onInput, Func<ISeries<double>, eSwingScannerTextPosition, OBVIVAN_SwingScanner> onSeries, NinjaScriptBase host)
		{
			var below = onInput(eSwingScannerTextPosition.Below);
			Assert.Equal(eSwingScannerTextPosition.Below, below.eTextPostion);
			Assert.True(below.EqualsInput(host.Input));
			Assert.Same(below, onInput(eSwingScannerTextPosition.Below));

			var above = onInput(eSwingScannerTextPosition.Above);
			Assert.NotSame(below, above);
			Assert.Equal(eSwingScannerTextPosition.Above, above.eTextPostion);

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
	}
}
