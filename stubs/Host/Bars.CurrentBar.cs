// Stands in for the host's Bars.CurrentBar: the bar of these bars being processed (OBVIVAN_FibTarget
// reads it against Bars.Count).
namespace NinjaTrader.Data
{
	public partial class Bars
	{
		public int CurrentBar { get { return CurrentIndex; } }
	}
}
