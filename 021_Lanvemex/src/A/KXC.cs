using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXC.J(element, rect) is element.Arrange(rect), the placing of a cell of the row panel GHC.
	/// </summary>
	internal static class KXC
	{
		public static void J(UIElement element, Rect finalRect)
		{
			element.Arrange(finalRect);
		}
	}
}
