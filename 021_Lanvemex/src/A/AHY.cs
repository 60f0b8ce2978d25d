using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHY.J(window, top) sets window.Top, the value WindowExtension
	/// reads first back from its stored string.
	/// </summary>
	internal static class AHY
	{
		public static void J(Window window, double top)
		{
			window.Top = top;
		}
	}
}
