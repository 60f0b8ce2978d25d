using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ADE.J(point, shift) is point - shift (a Vector): ShapeToForm's TransformPoint first shifts a point to the
	/// box origin ("shift, then scale, then offset, then round").
	/// </summary>
	internal static class ADE
	{
		public static Vector J(Point point, Point shift)
		{
			return point - shift;
		}
	}
}
