using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MVE.J(brush, mode) is brush.ViewportUnits = mode: ShapeToForm sets the unit of its checker tile
	/// (the BrushMappingMode that follows the viewport, GVE).
	/// </summary>
	internal static class MVE
	{
		public static void J(TileBrush brush, BrushMappingMode mode)
		{
			brush.ViewportUnits = mode;
		}
	}
}
