using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXC.J(rect) is new RectangleGeometry(rect), the clip of a partly covered cell of the row panel GHC.
	/// </summary>
	internal static class UXC
	{
		public static Geometry J(Rect rect)
		{
			return new RectangleGeometry(rect);
		}
	}
}
