using System;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WDE.J(point, digits) is the point with both coordinates rounded to the digits (Math.Round), the last step of ShapeToForm's TransformPoint.
	/// </summary>
	internal static class WDE
	{
		public static Point J(Point point, int digits)
		{
			return new Point(Math.Round(point.X, digits), Math.Round(point.Y, digits));
		}
	}
}
