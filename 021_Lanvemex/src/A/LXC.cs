using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXC.J(panel, width) sets panel.Width = width: the row panel GHC takes its layout's total column width (IXC).
	/// </summary>
	internal static class LXC
	{
		public static void J(FrameworkElement element, double width)
		{
			element.Width = width;
		}
	}
}
