using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNC.J(ref rect) is rect.X (Left): the overlap of a scrolled cell with the frozen-column area is that area's right minus the cell's left.
	/// </summary>
	internal static class CNC
	{
		public static double J(ref Rect rect)
		{
			return rect.X;
		}
	}
}
