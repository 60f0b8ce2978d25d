using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNC.J(ref size, height) sets size.Height = height, the row panel GHC's desired height (the tallest cell, or a fixed value at or below the floor).
	/// </summary>
	internal static class TNC
	{
		public static void J(ref Size size, double height)
		{
			size.Height = height;
		}
	}
}
