using System;
using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NVE.J(segments) is segments.GetEnumerator(): ShapeToForm draws each segment over it (YVE MoveNext, XVE
	/// Current, disposed after).
	/// </summary>
	internal static class NVE
	{
		public static List<Tuple<Point, Point>>.Enumerator J(List<Tuple<Point, Point>> segments)
		{
			return segments.GetEnumerator();
		}
	}
}
