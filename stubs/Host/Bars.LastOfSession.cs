// Stands in for the host's Bars.IsLastBarOfSession: the bar in progress is the last of its trading
// session when it is the last bar loaded or the next bar starts a new session (its date changes).
namespace NinjaTrader.Data
{
	public partial class Bars
	{
		public bool IsLastBarOfSession { get { return CurrentIndex >= 0 && (CurrentIndex == Count - 1 || IsFirstOfSession(CurrentIndex + 1)); } }
	}
}
