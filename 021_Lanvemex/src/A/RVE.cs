using System;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RVE.J(segment) is segment.Item2, the end of one of ShapeToForm's thumbnail segments (BAE).
	/// </summary>
	internal static class RVE
	{
		public static Point J(Tuple<Point, Point> segment)
		{
			return segment.Item2;
		}
	}
}
