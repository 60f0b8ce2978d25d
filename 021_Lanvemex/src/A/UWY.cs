using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UWY.J(window) is window.Left, the second of the five values that
	/// WindowExtension stores (top, left, width, height, state).
	/// </summary>
	internal static class UWY
	{
		public static double J(Window window)
		{
			return window.Left;
		}
	}
}
