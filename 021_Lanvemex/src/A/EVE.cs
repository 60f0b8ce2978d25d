using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EVE.J(brush, thickness) is new Pen(brush, thickness): ShapeToForm outlines the checker-filled marker
	/// polygon with it (ZVE).
	/// </summary>
	internal static class EVE
	{
		public static Pen J(Brush brush, double thickness)
		{
			return new Pen(brush, thickness);
		}
	}
}
