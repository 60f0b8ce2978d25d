using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXC.J(element, geometry) sets element.Clip = geometry: the row panel GHC clears a cell's clip (null) and clips a partly covered one.
	/// </summary>
	internal static class GXC
	{
		public static void J(UIElement element, Geometry clip)
		{
			element.Clip = clip;
		}
	}
}
