// Stands in for the few WPF types that OBVIVAN_MarketScanner's toolbar button touches and Mono
// lacks: the window and its elements, the button and its click, a font style and family, the
// automation id, and a Dispatcher whose Invoke runs the action (Mono's Dispatcher.Invoke is not
// implemented). Nothing of WPF's layout, rendering, binding or routing is here.
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace System.Windows
{
	public class DependencyObject { }

	public class Window : DependencyObject
	{
		/// <summary>The window an element is in: the stand-in's chart control has its window as its parent, and a window is in itself.</summary>
		public static Window GetWindow(DependencyObject dependencyObject) { return dependencyObject as Window; }
	}

	public class RoutedEventArgs : EventArgs { }

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public struct FontStyle
	{
		private readonly string name;
		internal FontStyle(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class FontStyles
	{
		public static FontStyle Normal { get { return new FontStyle("Normal"); } }
	}
}

namespace System.Windows.Media
{
	public class FontFamily
	{
		public FontFamily(string familyName) { Source = familyName; }
		public string Source { get; private set; }
	}
}

namespace System.Windows.Controls
{
	public class Button : DependencyObject
	{
		public object Content { get; set; }
		public FontStyle FontStyle { get; set; }
		public double FontSize { get; set; }
		public Brush Foreground { get; set; }
		public Brush Background { get; set; }
		public FontFamily FontFamily { get; set; }

		public event RoutedEventHandler Click;

		/// <summary>A user's click on the button: raises Click.</summary>
		public void PerformClick()
		{
			var click = Click;
			if (click != null) click(this, new RoutedEventArgs());
		}
	}
}

namespace System.Windows.Automation
{
	public static class AutomationProperties
	{
		private static readonly ConditionalWeakTable<DependencyObject, string> ids = new ConditionalWeakTable<DependencyObject, string>();

		/// <summary>The element's automation id ("" when none was set).</summary>
		public static string GetAutomationId(DependencyObject element)
		{
			string id;
			return ids.TryGetValue(element, out id) ? id : "";
		}

		public static void SetAutomationId(DependencyObject element, string value)
		{
			ids.Remove(element);
			ids.Add(element, value);
		}
	}
}

namespace System.Windows.Threading
{
	/// <summary>The UI thread's dispatcher: the stand-in has no other thread, so Invoke runs the action at once.</summary>
	public class Dispatcher
	{
		internal Dispatcher() { }
		public void Invoke(Action callback) { callback(); }
	}
}
