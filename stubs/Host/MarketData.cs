// Stands in for the host's market data: the events of trades and quotes (OnMarketData) and of the
// order book (OnMarketDepth), the book an instrument keeps, and the tick and depth files the
// stand-in reads them from:
//   ticks: yyyy-MM-dd HH:mm:ss.fff,price,volume[,bid,ask]
//   depth: yyyy-MM-dd HH:mm:ss.fff,side,operation,position,price,volume[,marketmaker]
//          (side Ask or Bid, operation Add, Update or Remove; the .fff may be left out in both)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NinjaTrader.Cbi;

namespace NinjaTrader.Cbi
{
	public enum Operation { Add, Update, Remove }

	public partial class Instrument
	{
		private NinjaTrader.Data.MarketDepth marketDepth;

		/// <summary>The order book, as the depth events have left it.</summary>
		public NinjaTrader.Data.MarketDepth MarketDepth { get { return marketDepth ?? (marketDepth = new NinjaTrader.Data.MarketDepth()); } }
	}
}

namespace NinjaTrader.Data
{
	public enum MarketDataType { Ask, Bid, Last }

	public class MarketDataEventArgs : EventArgs
	{
		public MarketDataType MarketDataType { get; internal set; }
		public double Price { get; internal set; }
		public long Volume { get; internal set; }
		public DateTime Time { get; internal set; }
	}

	public class MarketDepthEventArgs : EventArgs
	{
		public Instrument Instrument { get; internal set; }
		public MarketDataType MarketDataType { get; internal set; }
		public Operation Operation { get; internal set; }
		public int Position { get; internal set; }
		public double Price { get; internal set; }
		public long Volume { get; internal set; }
		public string MarketMaker { get; internal set; }
		public DateTime Time { get; internal set; }
	}

	public class MarketDepthRow
	{
		public double Price { get; set; }
		public long Volume { get; set; }
		public string MarketMaker { get; set; }
	}

	/// <summary>The book: rows by position, best price first. The host changes it under a lock on the list.</summary>
	public class MarketDepth
	{
		public List<MarketDepthRow> Asks { get; } = new List<MarketDepthRow>();
		public List<MarketDepthRow> Bids { get; } = new List<MarketDepthRow>();

		/// <summary>Applies a depth event: Add inserts at its position (at the end past it); Update
		/// and Remove change the row at their position, and are ignored past the end.</summary>
		internal void Apply(MarketDepthEventArgs e)
		{
			var rows = e.MarketDataType == MarketDataType.Ask ? Asks : Bids;
			lock (rows)
			{
				if (e.Operation == Operation.Add)
					rows.Insert(Math.Min(e.Position, rows.Count), new MarketDepthRow { Price = e.Price, Volume = e.Volume, MarketMaker = e.MarketMaker });
				else if (e.Position < rows.Count && e.Operation == Operation.Remove)
					rows.RemoveAt(e.Position);
				else if (e.Position < rows.Count)
				{
					rows[e.Position].Price = e.Price;
					rows[e.Position].Volume = e.Volume;
					rows[e.Position].MarketMaker = e.MarketMaker;
				}
			}
		}
	}

	/// <summary>One line of a ticks file: a trade, and the quote when the line gives it (else NaN).</summary>
	internal class TickRecord
	{
		public DateTime Time;
		public double Price, Bid = double.NaN, Ask = double.NaN;
		public long Volume;
	}

	internal static class MarketDataFiles
	{
		private static readonly string[] TimeFormats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss" };

		/// <summary>The lines of a file split on commas, or none when there is no file; a line that
		/// doesn't parse is an error naming the file, the line and the format.</summary>
		private static List<T> Read<T>(string path, string format, Func<string[], T> parse)
		{
			var result = new List<T>();
			if (path == null || !File.Exists(path)) return result;
			int n = 0;
			foreach (var raw in File.ReadLines(path))
			{
				n++;
				var line = raw.Trim();
				if (line.Length == 0) continue;
				try { result.Add(parse(line.Split(','))); }
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
				{
					throw new FormatException(path + ":" + n + ": not a line of " + format + ": " + line, e);
				}
			}
			return result;
		}

		private static DateTime Time(string text) { return DateTime.ParseExact(text.Trim(), TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None); }
		private static double Number(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }

		private static MarketDataType Side(string text)
		{
			var side = (MarketDataType)Enum.Parse(typeof(MarketDataType), text.Trim(), true);
			if (side != MarketDataType.Ask && side != MarketDataType.Bid) throw new FormatException("the side is Ask or Bid");
			return side;
		}

		public static List<TickRecord> ReadTicks(string path)
		{
			return Read(path, "time,price,volume[,bid,ask]", f => new TickRecord
			{
				Time = Time(f[0]), Price = Number(f[1]), Volume = long.Parse(f[2], CultureInfo.InvariantCulture),
				Bid = f.Length > 4 ? Number(f[3]) : double.NaN, Ask = f.Length > 4 ? Number(f[4]) : double.NaN,
			});
		}

		public static List<MarketDepthEventArgs> ReadDepth(string path, Instrument instrument)
		{
			return Read(path, "time,side,operation,position,price,volume,marketmaker", f => new MarketDepthEventArgs
			{
				Time = Time(f[0]), Instrument = instrument,
				MarketDataType = Side(f[1]),
				Operation = (Operation)Enum.Parse(typeof(Operation), f[2].Trim(), true),
				Position = int.Parse(f[3], CultureInfo.InvariantCulture), Price = Number(f[4]),
				Volume = long.Parse(f[5], CultureInfo.InvariantCulture), MarketMaker = f.Length > 6 ? f[6].Trim() : "",
			});
		}
	}
}
