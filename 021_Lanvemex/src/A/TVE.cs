using System;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TVE.J(segment) is segment.Item1, the start of one of ShapeToForm's thumbnail segments (BAE).
	/// </summary>
	internal static class TVE
	{
		public static Point J(Tuple<Point, Point> segment)
		{
			return segment.Item1;
		}
	}
}
