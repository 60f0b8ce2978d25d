using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KAE.J(markers, point) is markers.Add(point): ShapeToForm adds a flagged line's end as a marker.
	/// </summary>
	internal static class KAE
	{
		public static void J(List<Point> markers, Point point)
		{
			markers.Add(point);
		}
	}
}
