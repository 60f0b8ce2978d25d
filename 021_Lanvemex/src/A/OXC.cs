using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXC.J(ref rect, x, y, width, height) is rect = new Rect(x, y, width, height), the cell and clip rectangles of the row panel GHC.
	/// </summary>
	internal static class OXC
	{
		public static void J(ref Rect rect, double x, double y, double width, double height)
		{
			rect = new Rect(x, y, width, height);
		}
	}
}
