using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNC.J(ref rect) is rect.Right: a scrolled cell of the row panel GHC that ends before the frozen-column area ends is hidden, one that reaches past it is clipped by the overlap.
	/// </summary>
	internal static class PNC
	{
		public static double J(ref Rect rect)
		{
			return rect.Right;
		}
	}
}
