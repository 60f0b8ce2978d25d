using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZVE.J(context, brush, pen, geometry) is context.DrawGeometry(brush, pen, geometry): ShapeToForm fills
	/// the marker polygon of a shape thumbnail with the checker brush.
	/// </summary>
	internal static class ZVE
	{
		public static void J(DrawingContext context, Brush brush, Pen pen, Geometry geometry)
		{
			context.DrawGeometry(brush, pen, geometry);
		}
	}
}
