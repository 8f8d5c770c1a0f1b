// Stands in for the host's property attributes, brush serializer, globals and resource strings.
using System;
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.NinjaScript
{
	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute { }
}

namespace NinjaTrader.Gui
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order) { Category = category; Order = order; }
		public string Category { get; private set; }
		public int Order { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey) { EditorKey = editorKey; }
		public string EditorKey { get; private set; }
		public string Filter { get; set; }
	}

	/// <summary>Brushes to and from text, as "#AARRGGBB".</summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush) { return brush == null ? "" : brush.ToString(); }

		public static Brush StringToBrush(string text)
		{
			if (string.IsNullOrEmpty(text)) return null;
			uint argb = uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			var brush = new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
			brush.Freeze();
			return brush;
		}
	}
}

namespace NinjaTrader.Core
{
	public static partial class Globals
	{
		/// <summary>The host's install folder: here, the folder the program runs from.</summary>
		public static string InstallDir { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>A date before any bar.</summary>
		public static DateTime MinDate { get { return new DateTime(1800, 1, 1); } }
	}
}

namespace NinjaTrader.Custom
{
	/// <summary>The host's resource strings: those named by the properties' Display attributes,
	/// and those the scripts read as values (plain English text).</summary>
	public partial class Resource
	{
		public static string PriorDayOHLCIntradayError { get { return "The prior day's open, high, low and close need intraday bars."; } }
		public static string NinjaScriptIndicatorZeroLine { get { return "Zero line"; } }
	}
}

namespace NinjaTrader.Gui.Tools
{
	/// <summary>The instrument picker of the property grid, named by an instrument property's
	/// TypeConverter attribute: nothing here shows a property grid, so it converts nothing.</summary>
	public class InstrumentSelector : System.ComponentModel.TypeConverter { }
}
