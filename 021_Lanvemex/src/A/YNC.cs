using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNC.J(layout) is layout.Viewport, the area of the frozen columns: the row panel GHC hides a scrolled cell that ends inside it and clips one that reaches past it.
	/// </summary>
	internal static class YNC
	{
		public static Rect J(IHC layout)
		{
			return layout.Viewport;
		}
	}
}
