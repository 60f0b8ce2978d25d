using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HDE.J(point) is the point as it is, handed to the rounding WDE as the last of ShapeToForm's TransformPoint steps (shift, scale, offset, round).
	/// </summary>
	internal static class HDE
	{
		public static Point J(Point point)
		{
			return point;
		}
	}
}
