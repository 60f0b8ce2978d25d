using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BWY.J(window, handler) adds handler to window.Loaded; the
	/// handlers WindowExtension adds are its one-shot Loaded handlers, which remove themselves (RHY).
	/// </summary>
	internal static class BWY
	{
		public static void J(Window window, RoutedEventHandler handler)
		{
			window.Loaded += handler;
		}
	}
}
