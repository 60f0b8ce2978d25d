using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CHY.J(window, width) sets window.Width (WindowExtension).
	/// </summary>
	internal static class CHY
	{
		public static void J(Window window, double width)
		{
			window.Width = width;
		}
	}
}
