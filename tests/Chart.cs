// Test helpers: bars made in the test, and the host's steps from Configure on, behind the licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using Xunit;

namespace OBVIVAN.Tests
{
	public struct Bar
	{
		public DateTime Time; public double Open, High, Low, Close, Volume;
		public Bar(DateTime time, double open, double high, double low, double close, double volume)
		{ Time = time; Open = open; High = high; Low = low; Close = close; Volume = volume; }
		public double Typical { get { return (High + Low + Close) / 3; } }
	}

	public static class Chart
	{
		/// <summary>One-minute bars from a start time, a session a day, prices from a formula.</summary>
		public static List<Bar> Minutes(DateTime start, int count, Func<int, double> close, Func<int, double> volume = null, int perDay = 0)
		{
			var bars = new List<Bar>();
			var t = start;
			double previous = close(0);
			for (int i = 0; i < count; i++)
			{
				if (perDay > 0 && i > 0 && i % perDay == 0) t = t.Date.AddDays(1).Add(start.TimeOfDay);
				double c = close(i);
				double o = previous;
				bars.Add(new Bar(t, o, Math.Max(o, c) + 0.25, Math.Min(o, c) - 0.25, c, volume == null ? 100 + (i * 37) % 250 : volume(i)));
				previous = c;
				t = t.AddMinutes(1);
			}
			return bars;
		}

		public static Bars ToBars(IEnumerable<Bar> bars, double tickSize = 0.25, string instrument = "ES")
		{
			var result = new Bars(new Instrument(instrument, tickSize), new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = 1 });
			foreach (var b in bars) result.Add(b.Time, b.Open, b.High, b.Low, b.Close, b.Volume);
			return result;
		}

		/// <summary>The host's steps after SetDefaults, which ran and was refused when the script was made.</summary>
		public static ChartRun Run(NinjaScriptBase script, IEnumerable<Bar> bars, double tickSize = 0.25)
		{
			Assert.True(script.IsLicenceRefused, "the run must begin behind the refused licence");
			var run = new ChartRun(script, ToBars(bars, tickSize));
			run.Configure();
			run.DataLoaded();
			run.Historical();
			return run;
		}

		/// <summary>A folder of the test's own for the files the indicators write under the user profile.</summary>
		public static string UserProfile()
		{
			var dir = Path.Combine(Path.GetTempPath(), "obvivan-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("USERPROFILE", dir);
			Environment.SetEnvironmentVariable("userprofile", dir);
			return dir;
		}

		/// <summary>The EMA of the values, weight 2 / (period + 1), from the first value.</summary>
		public static double[] Ema(IList<double> x, int period)
		{
			double k = 2.0 / (period + 1);
			var e = new double[x.Count];
			for (int i = 0; i < x.Count; i++) e[i] = i == 0 ? x[0] : k * x[i] + (1 - k) * e[i - 1];
			return e;
		}

		/// <summary>Wilder's average true range: the mean of the true ranges up to Period bars, then smoothed.</summary>
		public static double[] Atr(IList<Bar> b, int period)
		{
			var a = new double[b.Count];
			for (int i = 0; i < b.Count; i++)
			{
				double range = i == 0 ? b[0].High - b[0].Low : Math.Max(b[i].High, b[i - 1].Close) - Math.Min(b[i].Low, b[i - 1].Close);
				int n = Math.Min(i + 1, period);
				a[i] = i == 0 ? range : (a[i - 1] * (n - 1) + range) / n;
			}
			return a;
		}

		public static double PopulationStdDev(IList<double> values, int end, int period)
		{
			int n = Math.Min(period, end + 1);
			var window = Enumerable.Range(end - n + 1, n).Select(i => values[i]).ToList();
			double mean = window.Average();
			return Math.Sqrt(window.Sum(v => (v - mean) * (v - mean)) / n);
		}
	}
}
