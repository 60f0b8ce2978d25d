using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZR.J(brush, pen, geometry) is new GeometryDrawing(brush, pen,
	/// geometry): a brush, null and a geometry in, a GeometryDrawing out (VectorItem, ShapeToForm).
	/// </summary>
	internal static class QZR
	{
		public static GeometryDrawing J(Brush brush, Pen pen, Geometry geometry)
		{
			return new GeometryDrawing(brush, pen, geometry);
		}
	}
}
