using System;
using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OAE.J(segments, segment) is segments.Add(segment): ShapeToForm gathers a line's segment.
	/// </summary>
	internal static class OAE
	{
		public static void J(List<Tuple<Point, Point>> segments, Tuple<Point, Point> segment)
		{
			segments.Add(segment);
		}
	}
}
