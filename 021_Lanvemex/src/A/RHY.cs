using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RHY.J(window, handler) removes handler from window.Loaded
	/// (WindowExtension: "each detaches itself so that a later reload does not change the state").
	/// </summary>
	internal static class RHY
	{
		public static void J(Window window, RoutedEventHandler handler)
		{
			window.Loaded -= handler;
		}
	}
}
