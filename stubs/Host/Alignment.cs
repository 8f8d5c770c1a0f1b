// Stands in for WPF's System.Windows.HorizontalAlignment, which Mono lacks and which
// OBVIVAN_SwingScanner's using directives alias (it takes nothing more from it).
namespace System.Windows
{
	public enum HorizontalAlignment { Left, Center, Right, Stretch }
}
