using System.Collections.Generic;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VVE.J() is a new List<Point>: the markers of ShapeToForm's shape thumbnail.
	/// </summary>
	internal static class VVE
	{
		public static List<Point> J()
		{
			return new List<Point>();
		}
	}
}
