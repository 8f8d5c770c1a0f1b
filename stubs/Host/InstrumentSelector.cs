// Stands in for the host's instrument picker of the property grid, named by an instrument
// property's TypeConverter attribute. Nothing here shows a property grid: it converts nothing.
namespace NinjaTrader.Gui.Tools
{
	public class InstrumentSelector : System.ComponentModel.TypeConverter { }
}
