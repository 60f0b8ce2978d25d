using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WHY.J(window, state) sets window.WindowState (WindowExtension:
	/// a fixed state first, the stored one after Loaded).
	/// </summary>
	internal static class WHY
	{
		public static void J(Window window, WindowState state)
		{
			window.WindowState = state;
		}
	}
}
