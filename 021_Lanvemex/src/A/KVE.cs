using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KVE.J(brush, drawing) is brush.Drawing = drawing: ShapeToForm's checker brush draws its two-cell group.
	/// </summary>
	internal static class KVE
	{
		public static void J(DrawingBrush brush, Drawing drawing)
		{
			brush.Drawing = drawing;
		}
	}
}
