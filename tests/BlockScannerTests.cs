using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	/// <summary>The host's whole run behind the licence, its realtime session replayed from a ticks
	/// file (and a depth file) that the test writes beside a bars file of its own.</summary>
	internal static class Replay
	{
		public static ChartRun Run(NinjaScriptBase script, List<Bar> bars, IEnumerable<string> ticks, IEnumerable<string> depth = null)
		{
			Assert.True(script.IsLicenceRefused, "the run must begin behind the refused licence");
			var run = new ChartRun(script, Chart.ToBars(bars)) { BarsFile = Path.Combine(Chart.UserProfile(), "bars.csv") };
			File.WriteAllLines(ChartRun.TicksFileOf(run.BarsFile), ticks);
			if (depth != null) File.WriteAllLines(ChartRun.DepthFileOf(run.BarsFile), depth);
			run.Configure();
			run.DataLoaded();
			run.Historical();
			run.Transition();
			run.Realtime();
			run.Terminate();
			return run;
		}

		public static string Line(DateTime time, params object[] fields)
		{
			return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "," + string.Join(",", fields.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture)));
		}
	}

	public class BlockScannerTests
	{
		[Fact]
		public void A_volume_jump_above_LargeBlockSize_is_marked_BID_ASK_or_Market_by_the_price_against_bid_and_ask()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 5, i => 100 + i * 0.25);
			var t = bars.Last().Time.AddSeconds(1);
			// price, volume, bid, ask: all in the one forming bar, so each tick's volume is the jump.
			var ticks = new[]
			{
				new[] { 101.00, 120, 100.75, 101.00 }, // the first jump: noted, not drawn
				new[] { 100.75, 75, 100.75, 101.00 },  // at the bid
				new[] { 101.00, 50, 100.75, 101.00 },  // not above 50
				new[] { 101.25, 60, 101.00, 101.25 },  // at the ask
				new[] { 101.00, 80, 100.75, 101.25 },  // between them
				new[] { 101.00, 10, 100.75, 101.25 },
			};
			var scanner = new OBVIVAN_BlockScanner();
			Replay.Run(scanner, bars, ticks.Select((k, i) => Replay.Line(t.AddSeconds(i), k[0], k[1], k[2], k[3])));

			var blocks = ticks.Skip(1).Where(k => k[1] > scanner.LargeBlockSize0).ToList();
			Assert.Equal(3, blocks.Count);
			Assert.Equal(2 * blocks.Count, scanner.DrawObjects.Count());
			for (int n = 0; n < blocks.Count; n++)
			{
				double price = blocks[n][0], volume = blocks[n][1];
				string side = price == blocks[n][2] ? "BID" : price == blocks[n][3] ? "ASK" : "Market";
				var label = Assert.IsType<Text>(scanner.DrawObjects["Block" + n]);
				Assert.Equal(side + ": " + volume, label.DisplayText);
				Assert.Equal(price + 3 * 0.25, label.StartAnchor.Price, 9);
				var line = Assert.IsType<HorizontalLine>(scanner.DrawObjects["block" + n]);
				Assert.Equal(price, line.StartAnchor.Price, 9);
				Assert.Same(scanner.SwingTradeColor, line.Stroke.Brush);
			}
			// The net count takes each block's size: 75 sold at the bid, 60 bought at the ask.
			Assert.Equal(60 - 75, scanner.contracts);
		}
	}
}
