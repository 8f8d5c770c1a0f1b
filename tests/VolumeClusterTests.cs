using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class VolumeClusterTests
	{
		[Fact]
		public void A_closed_bars_busiest_price_is_its_ClusterPrice_and_label_and_ClusterAverage_averages_them()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 5, i => 100 + i * 0.25);
			// The trades (price, volume) of four realtime bars, then the first tick of a fifth that
			// closes the fourth. Each bar opens with a 1-lot at 99, which is never its busiest price.
			var trades = new[]
			{
				new[] { 100.25, 20, 100.50, 35, 100.25, 30, 100.00, 10 },
				new[] { 101.00, 40, 101.25, 25, 101.25, 30, 101.00, 5 },
				new[] { 100.75, 60, 100.50, 20 },
				new[] { 100.00, 15, 100.25, 70, 100.00, 60 },
				new double[0],
			};
			var ticks = new List<string>();
			for (int j = 0; j < trades.Length; j++)
			{
				var bar = new[] { 99.0, 1 }.Concat(trades[j]).ToArray();
				for (int i = 0; i < bar.Length; i += 2)
					ticks.Add(Replay.Line(bars.Last().Time.AddMinutes(j).AddSeconds(5 + 5 * i), bar[i], bar[i + 1]));
			}
			foreach (int period in new[] { 3, 1 })
			{
				var cluster = new OBVIVAN_VolumeCluster { BarClusterAverage = period };
				Replay.Run(cluster, bars, ticks);

				int first = bars.Count, closed = trades.Length - 1;
				var poc = new double[closed];
				for (int j = 0; j < closed; j++)
				{
					var busiest = Enumerable.Range(0, trades[j].Length / 2).GroupBy(i => trades[j][2 * i], i => trades[j][2 * i + 1])
						.Select(g => new { Price = g.Key, Volume = g.Sum() }).OrderByDescending(g => g.Volume).First();
					poc[j] = busiest.Price;
					Assert.Equal(busiest.Price, cluster.ClusterPrice.GetValueAt(first + j), 9);
					var barTime = bars.Last().Time.AddMinutes(j + 1);
					var label = cluster.DrawObjects.OfType<Text>().Single(t => t.Tag != "Pricer" && t.Tag.StartsWith("Price") && t.StartAnchor.Time == barTime);
					Assert.Equal(busiest.Volume.ToString(), label.DisplayText);
					Assert.Equal(busiest.Price, label.StartAnchor.Price, 9);
				}
				// The average of the last Period busiest prices, on the bar whose first tick closed the last of them.
				for (int j = period; j <= closed; j++)
					Assert.Equal(poc.Skip(j - period).Take(period).Average(), cluster.ClusterAverage.GetValueAt(first + j), 9);
				// Each bar opens at 99, under that average: it keeps the colour of a bar under it.
				for (int j = 1; j <= closed; j++)
					Assert.Same(Brushes.Purple, cluster.BarBrushes.GetValueAt(first + j));
			}
		}

		[Fact]
		public void A_realtime_bar_with_a_top_tail_and_its_busiest_price_under_its_open_is_coloured_white_when_the_next_bar_opens()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 5, i => 100 + i * 0.25);
			// Open 102, low 100, high 102.75, close 102.5: 11 ticks, tails 0.27 and 0.09 of the
			// range, 50 lots at 100.5 under the open; then the first tick of the next bar.
			var trades = new[] { 102, 1, 100.5, 50, 100, 1, 102.75, 1, 102.5, 1, 102.5, 1 };
			var ticks = Enumerable.Range(0, trades.Length / 2).Select(i => Replay.Line(bars.Last().Time.AddSeconds(10 + 11 * i), trades[2 * i], trades[2 * i + 1]));
			var cluster = new OBVIVAN_VolumeCluster();
			Replay.Run(cluster, bars, ticks);

			Assert.Same(Brushes.White, cluster.BarBrushes.GetValueAt(bars.Count));
			Assert.Same(Brushes.White, cluster.CandleOutlineBrushes.GetValueAt(bars.Count));
		}
	}
}
