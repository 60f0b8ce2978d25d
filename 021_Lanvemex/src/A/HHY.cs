using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HHY.J(window, height) sets window.Height (WindowExtension).
	/// </summary>
	internal static class HHY
	{
		public static void J(Window window, double height)
		{
			window.Height = height;
		}
	}
}
