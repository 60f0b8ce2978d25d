using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNC.J(ref size, width) sets size.Width = width, the row panel GHC's summed desired width.
	/// </summary>
	internal static class ZNC
	{
		public static void J(ref Size size, double width)
		{
			size.Width = width;
		}
	}
}
