using System;
using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DVE.J() is a new List<Tuple<Point, Point>>: the segments of ShapeToForm's shape thumbnail.
	/// </summary>
	internal static class DVE
	{
		public static List<Tuple<Point, Point>> J()
		{
			return new List<Tuple<Point, Point>>();
		}
	}
}
