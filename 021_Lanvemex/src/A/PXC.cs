using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PXC.J(ref rect, x) sets rect.X = x, the left of the row panel GHC's cell (moved by its full width to the left to hide it).
	/// </summary>
	internal static class PXC
	{
		public static void J(ref Rect rect, double x)
		{
			rect.X = x;
		}
	}
}
