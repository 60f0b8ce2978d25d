using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SBE.J(ref bounds) is bounds.Bottom, the last row of a range's
	/// bounding rectangle (as RemoveRange reads boundingRectangle.Bottom).
	/// </summary>
	internal static class SBE
	{
		public static double J(ref Rect bounds)
		{
			return bounds.Bottom;
		}
	}
}
