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

		public static double PopulationStdDev(IList<double> values, int end, int period)
		{
			int n = Math.Min(period, end + 1);
			var window = Enumerable.Range(end - n + 1, n).Select(i => values[i]).ToList();
			double mean = window.Average();
			return Math.Sqrt(window.Sum(v => (v - mean) * (v - mean)) / n);
		}
	}
}
