using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZR.J(children, drawing) is children.Add(drawing): VectorItem adds the
	/// background and then the symbol drawing to its group, ShapeToForm the checker's two cells.
	/// </summary>
	internal static class VZR
	{
		public static void J(DrawingCollection children, Drawing drawing)
		{
			children.Add(drawing);
		}
	}
}
