using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MWY.J(window) is window.WindowState, the fifth stored value that
	/// WindowExtension parses back with Enum.TryParse into a WindowState.
	/// </summary>
	internal static class MWY
	{
		public static object J(Window window)
		{
			return window.WindowState;
		}
	}
}
