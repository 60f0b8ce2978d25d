using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OWY.J(window) is window.Top. WindowExtension stores top, left,
	/// width, height and state in this order (its comment), and reads them back the same way.
	/// </summary>
	internal static class OWY
	{
		public static double J(Window window)
		{
			return window.Top;
		}
	}
}
