using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNC.J(ref rect) is rect.Width: the row panel GHC moves on by the cell's width.
	/// </summary>
	internal static class WNC
	{
		public static double J(ref Rect rect)
		{
			return rect.Width;
		}
	}
}
