using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANC.J(ref rect, width) sets rect.Width = width, the width of the row panel GHC's cell (its column's).
	/// </summary>
	internal static class ANC
	{
		public static void J(ref Rect rect, double width)
		{
			rect.Width = width;
		}
	}
}
