// Stands in for the host's trading hours (the session template an indicator may be given, as
// OrderFlowVWAP's parameter is): nothing of it is read here.
namespace NinjaTrader.Data
{
	public class TradingHours { }
}
