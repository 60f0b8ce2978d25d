using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QAE.J(points) is the box's upper corner, the largest X and the largest Y: ShapeToForm's "bounding box
	/// covers both ends of every segment" (IAE its lower corner).
	/// </summary>
	internal static class QAE
	{
		public static Point J(IEnumerable<Point> points)
		{
			return new Point(points.Max(point => point.X), points.Max(point => point.Y));
		}
	}
}
