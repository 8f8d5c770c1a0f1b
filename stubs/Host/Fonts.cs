// Stands in for the host's SimpleFont and the WPF text and horizontal alignments (Mono lacks them)
// that the drawing tools take and the files name.
namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont() : this("Arial", 12) { }
		public SimpleFont(string familySerialize, double size) { Family = familySerialize; Size = size; }
		public string Family { get; set; }
		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}

namespace System.Windows
{
	public enum TextAlignment { Left, Right, Center, Justify }
	public enum HorizontalAlignment { Left, Center, Right, Stretch }
}
