using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IAE.J(points) is the box's lower corner, the smallest X and the smallest Y, as QAE gives the
	/// upper one (ShapeToForm's thumbnail box).
	/// </summary>
	internal static class IAE
	{
		public static Point J(IEnumerable<Point> points)
		{
			return new Point(points.Min(point => point.X), points.Min(point => point.Y));
		}
	}
}
