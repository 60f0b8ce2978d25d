using System;
using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YVE.J(ref enumerator) is enumerator.MoveNext() over ShapeToForm's thumbnail segments.
	/// </summary>
	internal static class YVE
	{
		public static bool J(ref List<Tuple<Point, Point>>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
