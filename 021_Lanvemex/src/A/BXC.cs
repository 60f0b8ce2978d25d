using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXC.J(ref rect) is rect.Height, the height of the clip that the row panel GHC gives a partly covered cell.
	/// </summary>
	internal static class BXC
	{
		public static double J(ref Rect rect)
		{
			return rect.Height;
		}
	}
}
