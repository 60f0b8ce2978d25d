using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHY.J(window, left) sets window.Left (WindowExtension).
	/// </summary>
	internal static class PHY
	{
		public static void J(Window window, double left)
		{
			window.Left = left;
		}
	}
}
