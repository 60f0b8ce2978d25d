using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VHY.J(window, location) sets window.WindowStartupLocation
	/// (WindowExtension: manual positioning, or WPF ignores Top and Left).
	/// </summary>
	internal static class VHY
	{
		public static void J(Window window, WindowStartupLocation location)
		{
			window.WindowStartupLocation = location;
		}
	}
}
