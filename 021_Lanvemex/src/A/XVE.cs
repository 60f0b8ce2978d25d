using System;
using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XVE.J(ref enumerator) is enumerator.Current over ShapeToForm's thumbnail segments.
	/// </summary>
	internal static class XVE
	{
		public static Tuple<Point, Point> J(ref List<Tuple<Point, Point>>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
