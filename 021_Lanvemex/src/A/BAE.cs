using System;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BAE.J(start, end) is Tuple.Create(start, end): the segment ShapeToForm keeps of a line (TVE its start,
	/// RVE its end).
	/// </summary>
	internal static class BAE
	{
		public static Tuple<Point, Point> J(Point start, Point end)
		{
			return Tuple.Create(start, end);
		}
	}
}
