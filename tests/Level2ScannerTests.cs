/*
 * Replays a depth book into the Level 2 scanner and checks that each ask and bid level whose size
 * is at least LimitSize gets a horizontal line and a volume label, and that a removed level loses
 * both. The test keeps its own ask and bid rows, edits them as the replay edits the book, then
 * compares the drawn objects with those rows through AssertLevels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace OBVIVAN.Tests
{
	public class Level2ScannerTests
	{
		private static void AssertLevels(OBVIVAN_Level2Scanner scanner, string side, List<KeyValuePair<double, long>> book, System.Windows.Media.Brush brush)
		{
			// Only rows at or above LimitSize are drawn, so tag index n counts the shown rows in
			// book order, not book positions.
			var shown = book.Where(r => r.Value >= scanner.LimitSize).ToList();
			for (int n = 0; n < shown.Count; n++)
			{
				var line = Assert.IsType<HorizontalLine>(scanner.DrawObjects[side + n]);
				Assert.Equal(shown[n].Key, line.StartAnchor.Price, 9);
				Assert.Same(brush, line.Stroke.Brush);
				var label = Assert.IsType<Text>(scanner.DrawObjects[side + "Volume" + n]);
				Assert.Equal(shown[n].Value.ToString(), label.DisplayText);
				// The label sits one 0.25 step above its line, e.g. a level at 100.50 is labelled
				// at 100.75.
				Assert.Equal(shown[n].Key + 0.25, label.StartAnchor.Price, 9);
			}
		}

		[Fact]
		public void Levels_of_at_least_LimitSize_get_a_line_and_volume_label_once_a_second_and_a_removed_level_loses_them()
		{
			var bars = Chart.Minutes(new DateTime(2026, 3, 2, 9, 31, 0), 6, i => 100);
			var asks = new List<KeyValuePair<double, long>> { Row(100.50, 80), Row(100.75, 30), Row(101.00, 50), Row(101.25, 120) };
			var bids = new List<KeyValuePair<double, long>> { Row(100.00, 60), Row(99.50, 10), Row(99.25, 200) };
			var open = bars.Last().Time;
			var depth = asks.Select((r, i) => Replay.Line(open, "Ask", "Add", i, r.Key, r.Value, "MM"))
				.Concat(bids.Select((r, i) => Replay.Line(open, "Bid", "Add", i, r.Key, r.Value, "MM"))).ToList();
			// Realtime: each side's first event is an update; the timer draws from its 11th tick
			// (about 11 s); then the deepest ask goes, a bid changes and one comes, and the next
			// tick draws the book again.
			var t = open.AddSeconds(1);
			depth.Add(Replay.Line(t, "Ask", "Update", 1, 100.75, 70, "MM"));
			depth.Add(Replay.Line(t, "Bid", "Update", 0, 100.00, 40, "MM"));
			depth.Add(Replay.Line(t.AddSeconds(11.5), "Ask", "Remove", 3, 101.25, 0, "MM"));
			depth.Add(Replay.Line(t.AddSeconds(11.5), "Bid", "Update", 1, 99.50, 90, "MM"));
			depth.Add(Replay.Line(t.AddSeconds(11.5), "Bid", "Add", 1, 99.75, 75, "MM"));
			depth.Add(Replay.Line(t.AddSeconds(13), "Bid", "Update", 0, 100.00, 40, "MM"));
			asks[1] = Row(100.75, 70);
			bids[0] = Row(100.00, 40);
			// These edits follow the replay's order: position 1 is updated before the insert at
			// position 1 pushes 99.50 down to position 2, and removing index 3 drops 101.25.
			asks.RemoveAt(3);
			bids[1] = Row(99.50, 90);
			bids.Insert(1, Row(99.75, 75));

			var scanner = new OBVIVAN_Level2Scanner();
			Replay.Run(scanner, bars, new string[0], depth);

			AssertLevels(scanner, "Ask", asks, scanner.AskColor);
			AssertLevels(scanner, "Bid", bids, scanner.BidColor);
			// The removed level's line and label are gone, and nothing else stands.
			Assert.DoesNotContain(scanner.DrawObjects, o => o is HorizontalLine && o.Anchors.Single().Price == 101.25 || o is Text && o.Anchors.Single().Price == 101.50);
			// Three asks and three bids are expected to pass LimitSize, each with one line and one
			// label.
			Assert.Equal(2 * (3 + 3), scanner.DrawObjects.Count());
		}

		private static KeyValuePair<double, long> Row(double price, long volume) { return new KeyValuePair<double, long>(price, volume); }
	}
}
