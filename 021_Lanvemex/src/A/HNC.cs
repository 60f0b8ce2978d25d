using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNC.J(ref rect) is rect.Y, the top of the clip that the row panel GHC gives a partly covered cell.
	/// </summary>
	internal static class HNC
	{
		public static double J(ref Rect rect)
		{
			return rect.Y;
		}
	}
}
