using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FVE.J(context, points, isStroked, isSmoothJoin) is context.PolyLineTo(points, isStroked,
	/// isSmoothJoin): ShapeToForm adds the whole marker list as the polygon's polyline.
	/// </summary>
	internal static class FVE
	{
		public static void J(StreamGeometryContext context, System.Collections.Generic.IList<Point> points, bool isStroked, bool isSmoothJoin)
		{
			context.PolyLineTo(points, isStroked, isSmoothJoin);
		}
	}
}
