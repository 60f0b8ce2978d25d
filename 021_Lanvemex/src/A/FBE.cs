using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBE.J(ref bounds) is bounds.Top, the first row of a range's
	/// bounding rectangle (as RemoveRange reads boundingRectangle.Top).
	/// </summary>
	internal static class FBE
	{
		public static double J(ref Rect bounds)
		{
			return bounds.Top;
		}
	}
}
