// Stands in for the WPF types of System.Windows that the indicators name and Mono lacks: brushes,
// colours and the namespaces the files import. Nothing of WPF's rendering is here.
using System.Collections.Generic;

namespace System.Windows.Media
{
	public struct Color
	{
		public byte A, R, G, B;

		public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
		public static Color FromRgb(byte r, byte g, byte b) { return FromArgb(255, r, g, b); }
		public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
		public static bool operator ==(Color a, Color b) { return a.A == b.A && a.R == b.R && a.G == b.G && a.B == b.B; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
	}

	public abstract class Brush
	{
		private double opacity = 1.0;
		public bool IsFrozen { get; private set; }
		public double Opacity
		{
			get { return opacity; }
			set { if (IsFrozen) throw new InvalidOperationException("The brush is frozen."); opacity = value; }
		}
		public void Freeze() { IsFrozen = true; }
		public Brush Clone() { var copy = (Brush)MemberwiseClone(); copy.IsFrozen = false; return copy; }
	}

	public class SolidColorBrush : Brush
	{
		public SolidColorBrush() { }
		public SolidColorBrush(Color color) { Color = color; }
		/// <summary>
		/// Color has no frozen check: setting it on a frozen brush, such as one from Brushes,
		/// succeeds here, whereas WPF throws InvalidOperationException.
		/// </summary>
		public Color Color { get; set; }
		public new SolidColorBrush Clone() { return (SolidColorBrush)base.Clone(); }
		/// <summary>"#AARRGGBB", as the indicators' colour lookups expect.</summary>
		public override string ToString() { return Color.ToString(); }
	}

	/// <summary>The named brushes: one frozen instance a name, coloured as System.Drawing names it.</summary>
	public static class Brushes
	{
		private static readonly Dictionary<string, SolidColorBrush> named = new Dictionary<string, SolidColorBrush>();

		public static SolidColorBrush Named(string name)
		{
			lock (named)
			{
				SolidColorBrush brush;
				if (!named.TryGetValue(name, out brush))
				{
					var c = System.Drawing.Color.FromName(name);
					if (!c.IsKnownColor) throw new ArgumentException("No brush is named " + name);
					brush = new SolidColorBrush(Color.FromArgb(c.A, c.R, c.G, c.B));
					brush.Freeze();
					named[name] = brush;
				}
				return brush;
			}
		}

		public static SolidColorBrush AliceBlue => Named("AliceBlue");
		public static SolidColorBrush AntiqueWhite => Named("AntiqueWhite");
		public static SolidColorBrush Aqua => Named("Aqua");
		public static SolidColorBrush Aquamarine => Named("Aquamarine");
		public static SolidColorBrush Azure => Named("Azure");
		public static SolidColorBrush Beige => Named("Beige");
		public static SolidColorBrush Bisque => Named("Bisque");
		public static SolidColorBrush Black => Named("Black");
		public static SolidColorBrush BlanchedAlmond => Named("BlanchedAlmond");
		public static SolidColorBrush Blue => Named("Blue");
		public static SolidColorBrush BlueViolet => Named("BlueViolet");
		public static SolidColorBrush Brown => Named("Brown");
		public static SolidColorBrush BurlyWood => Named("BurlyWood");
		public static SolidColorBrush CadetBlue => Named("CadetBlue");
		public static SolidColorBrush Chartreuse => Named("Chartreuse");
		public static SolidColorBrush Chocolate => Named("Chocolate");
		public static SolidColorBrush Coral => Named("Coral");
		public static SolidColorBrush CornflowerBlue => Named("CornflowerBlue");
		public static SolidColorBrush Cornsilk => Named("Cornsilk");
		public static SolidColorBrush Crimson => Named("Crimson");
		public static SolidColorBrush Cyan => Named("Cyan");
		public static SolidColorBrush DarkBlue => Named("DarkBlue");
		public static SolidColorBrush DarkCyan => Named("DarkCyan");
		public static SolidColorBrush DarkGoldenrod => Named("DarkGoldenrod");
		public static SolidColorBrush DarkGray => Named("DarkGray");
		public static SolidColorBrush DarkGreen => Named("DarkGreen");
		public static SolidColorBrush DarkKhaki => Named("DarkKhaki");
		public static SolidColorBrush DarkMagenta => Named("DarkMagenta");
		public static SolidColorBrush DarkOliveGreen => Named("DarkOliveGreen");
		public static SolidColorBrush DarkOrange => Named("DarkOrange");
		public static SolidColorBrush DarkOrchid => Named("DarkOrchid");
		public static SolidColorBrush DarkRed => Named("DarkRed");
		public static SolidColorBrush DarkSalmon => Named("DarkSalmon");
		public static SolidColorBrush DarkSeaGreen => Named("DarkSeaGreen");
		public static SolidColorBrush DarkSlateBlue => Named("DarkSlateBlue");
		public static SolidColorBrush DarkSlateGray => Named("DarkSlateGray");
		public static SolidColorBrush DarkTurquoise => Named("DarkTurquoise");
		public static SolidColorBrush DarkViolet => Named("DarkViolet");
		public static SolidColorBrush DeepPink => Named("DeepPink");
		public static SolidColorBrush DeepSkyBlue => Named("DeepSkyBlue");
		public static SolidColorBrush DimGray => Named("DimGray");
		public static SolidColorBrush DodgerBlue => Named("DodgerBlue");
		public static SolidColorBrush Firebrick => Named("Firebrick");
		public static SolidColorBrush FloralWhite => Named("FloralWhite");
		public static SolidColorBrush ForestGreen => Named("ForestGreen");
		public static SolidColorBrush Fuchsia => Named("Fuchsia");
		public static SolidColorBrush Gainsboro => Named("Gainsboro");
		public static SolidColorBrush GhostWhite => Named("GhostWhite");
		public static SolidColorBrush Gold => Named("Gold");
		public static SolidColorBrush Goldenrod => Named("Goldenrod");
		public static SolidColorBrush Gray => Named("Gray");
		public static SolidColorBrush Green => Named("Green");
		public static SolidColorBrush GreenYellow => Named("GreenYellow");
		public static SolidColorBrush Honeydew => Named("Honeydew");
		public static SolidColorBrush HotPink => Named("HotPink");
		public static SolidColorBrush IndianRed => Named("IndianRed");
		public static SolidColorBrush Indigo => Named("Indigo");
		public static SolidColorBrush Ivory => Named("Ivory");
		public static SolidColorBrush Khaki => Named("Khaki");
		public static SolidColorBrush Lavender => Named("Lavender");
		public static SolidColorBrush LavenderBlush => Named("LavenderBlush");
		public static SolidColorBrush LawnGreen => Named("LawnGreen");
		public static SolidColorBrush LemonChiffon => Named("LemonChiffon");
		public static SolidColorBrush LightBlue => Named("LightBlue");
		public static SolidColorBrush LightCoral => Named("LightCoral");
		public static SolidColorBrush LightCyan => Named("LightCyan");
		public static SolidColorBrush LightGoldenrodYellow => Named("LightGoldenrodYellow");
		public static SolidColorBrush LightGray => Named("LightGray");
		public static SolidColorBrush LightGreen => Named("LightGreen");
		public static SolidColorBrush LightPink => Named("LightPink");
		public static SolidColorBrush LightSalmon => Named("LightSalmon");
		public static SolidColorBrush LightSeaGreen => Named("LightSeaGreen");
		public static SolidColorBrush LightSkyBlue => Named("LightSkyBlue");
		public static SolidColorBrush LightSlateGray => Named("LightSlateGray");
		public static SolidColorBrush LightSteelBlue => Named("LightSteelBlue");
		public static SolidColorBrush LightYellow => Named("LightYellow");
		public static SolidColorBrush Lime => Named("Lime");
		public static SolidColorBrush LimeGreen => Named("LimeGreen");
		public static SolidColorBrush Linen => Named("Linen");
		public static SolidColorBrush Magenta => Named("Magenta");
		public static SolidColorBrush Maroon => Named("Maroon");
		public static SolidColorBrush MediumAquamarine => Named("MediumAquamarine");
		public static SolidColorBrush MediumBlue => Named("MediumBlue");
		public static SolidColorBrush MediumOrchid => Named("MediumOrchid");
		public static SolidColorBrush MediumPurple => Named("MediumPurple");
		public static SolidColorBrush MediumSeaGreen => Named("MediumSeaGreen");
		public static SolidColorBrush MediumSlateBlue => Named("MediumSlateBlue");
		public static SolidColorBrush MediumSpringGreen => Named("MediumSpringGreen");
		public static SolidColorBrush MediumTurquoise => Named("MediumTurquoise");
		public static SolidColorBrush MediumVioletRed => Named("MediumVioletRed");
		public static SolidColorBrush MidnightBlue => Named("MidnightBlue");
		public static SolidColorBrush MintCream => Named("MintCream");
		public static SolidColorBrush MistyRose => Named("MistyRose");
		public static SolidColorBrush Moccasin => Named("Moccasin");
		public static SolidColorBrush NavajoWhite => Named("NavajoWhite");
		public static SolidColorBrush Navy => Named("Navy");
		public static SolidColorBrush OldLace => Named("OldLace");
		public static SolidColorBrush Olive => Named("Olive");
		public static SolidColorBrush OliveDrab => Named("OliveDrab");
		public static SolidColorBrush Orange => Named("Orange");
		public static SolidColorBrush OrangeRed => Named("OrangeRed");
		public static SolidColorBrush Orchid => Named("Orchid");
		public static SolidColorBrush PaleGoldenrod => Named("PaleGoldenrod");
		public static SolidColorBrush PaleGreen => Named("PaleGreen");
		public static SolidColorBrush PaleTurquoise => Named("PaleTurquoise");
		public static SolidColorBrush PaleVioletRed => Named("PaleVioletRed");
		public static SolidColorBrush PapayaWhip => Named("PapayaWhip");
		public static SolidColorBrush PeachPuff => Named("PeachPuff");
		public static SolidColorBrush Peru => Named("Peru");
		public static SolidColorBrush Pink => Named("Pink");
		public static SolidColorBrush Plum => Named("Plum");
		public static SolidColorBrush PowderBlue => Named("PowderBlue");
		public static SolidColorBrush Purple => Named("Purple");
		public static SolidColorBrush Red => Named("Red");
		public static SolidColorBrush RosyBrown => Named("RosyBrown");
		public static SolidColorBrush RoyalBlue => Named("RoyalBlue");
		public static SolidColorBrush SaddleBrown => Named("SaddleBrown");
		public static SolidColorBrush Salmon => Named("Salmon");
		public static SolidColorBrush SandyBrown => Named("SandyBrown");
		public static SolidColorBrush SeaGreen => Named("SeaGreen");
		public static SolidColorBrush SeaShell => Named("SeaShell");
		public static SolidColorBrush Sienna => Named("Sienna");
		public static SolidColorBrush Silver => Named("Silver");
		public static SolidColorBrush SkyBlue => Named("SkyBlue");
		public static SolidColorBrush SlateBlue => Named("SlateBlue");
		public static SolidColorBrush SlateGray => Named("SlateGray");
		public static SolidColorBrush Snow => Named("Snow");
		public static SolidColorBrush SpringGreen => Named("SpringGreen");
		public static SolidColorBrush SteelBlue => Named("SteelBlue");
		public static SolidColorBrush Tan => Named("Tan");
		public static SolidColorBrush Teal => Named("Teal");
		public static SolidColorBrush Thistle => Named("Thistle");
		public static SolidColorBrush Tomato => Named("Tomato");
		public static SolidColorBrush Transparent => Named("Transparent");
		public static SolidColorBrush Turquoise => Named("Turquoise");
		public static SolidColorBrush Violet => Named("Violet");
		public static SolidColorBrush Wheat => Named("Wheat");
		public static SolidColorBrush White => Named("White");
		public static SolidColorBrush WhiteSmoke => Named("WhiteSmoke");
		public static SolidColorBrush Yellow => Named("Yellow");
		public static SolidColorBrush YellowGreen => Named("YellowGreen");
	}
}

namespace System.Windows.Media
{
	/// <summary>Named in an alias by OBVIVAN_TimeScanner, which takes nothing more from it.</summary>
	public class Typeface { }
}

// Namespaces the files import and take nothing from.
namespace System.Windows.Interop { internal class NamespacePlaceholder { } }
namespace System.Windows.Media.Animation { internal class NamespacePlaceholder { } }
namespace System.Windows.Media.Media3D { internal class NamespacePlaceholder { } }
namespace System.Windows.Media.TextFormatting { internal class NamespacePlaceholder { } }
namespace System.Windows.Shapes { internal class NamespacePlaceholder { } }
namespace System.Windows.Input { internal class NamespacePlaceholder { } }
namespace NinjaTrader.Core.FloatingPoint { internal class NamespacePlaceholder { } }
namespace NinjaTrader.Gui.SuperDom { internal class NamespacePlaceholder { } }
namespace NinjaTrader.Code { internal class NamespacePlaceholder { } }
namespace NinjaTrader.Buffers { internal class NamespacePlaceholder { } }
