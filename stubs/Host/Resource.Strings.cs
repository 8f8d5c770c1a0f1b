// Stands in for the host's resource strings that the scripts read as values (names of lines and
// plots); the text is a plain English name.
namespace NinjaTrader.Custom
{
	public partial class Resource
	{
		public static string NinjaScriptIndicatorZeroLine { get { return "Zero line"; } }
	}
}
