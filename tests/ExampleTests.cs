/*
 * Example.Program.Main runs in-process with the console redirected, and the tests check its exit
 * code and printed text. Parallel runs are turned off for the assembly because the console writer
 * and the USERPROFILE variable that the helpers set are shared by the whole process.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBVIVAN.Tests
{
	public class ExampleTests
	{
		private static int Start(out string output, params string[] args)
		{
			var writer = new StringWriter();
			var console = Console.Out;
			Console.SetOut(writer);
			// The finally block restores the console and captures the output even when Main
			// throws.
			try { return Example.Program.Main(args); }
			finally { Console.SetOut(console); output = writer.ToString(); }
		}

		private static string BarsFile()
		{
			var path = Path.Combine(Path.GetTempPath(), "obvivan-example-" + Guid.NewGuid().ToString("N") + ".csv");
			// Each line holds time, open, high, low, close and volume, and the two lines give the
			// "Loaded 2 bars" message.
			File.WriteAllText(path, "2026-03-02 09:31:00,100,101,99,100.5,120\n2026-03-02 09:32:00,100.5,102,100,101.75,80\n");
			return path;
		}

		[Fact]
		public void The_start_loads_the_bars_and_stops_at_the_refused_licence_naming_the_indicator()
		{
			string output;
			Assert.Equal(0, Start(out output, "OBVIVAN_BounceBack", BarsFile()));
			Assert.Contains("Loaded 2 bars", output);
			Assert.Contains("licence of 'OBVIVAN_BounceBack'", output);
			Assert.Contains("refused", output);
			// No plot output appears because the refused licence stops the run first.
			Assert.DoesNotContain("plot ", output);
		}

		[Fact]
		public void The_start_refuses_an_unknown_indicator_and_a_missing_file()
		{
			string output;
			Assert.NotEqual(0, Start(out output, "NoSuchIndicator", BarsFile()));
			// A missing bars file gives a non-zero exit code, just as an unknown indicator does.
			Assert.NotEqual(0, Start(out output, "OBVIVAN_VWAP", "/nonexistent/bars.csv"));
		}
	}
}
