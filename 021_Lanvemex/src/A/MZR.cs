using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZR.J(pen, value) sets pen.Thickness: BrushMapping.Recolor copies the drawing pen's Thickness (KZR) to the new pen. ShapeToForm sets its thumbnail pens' thickness through it.
	/// </summary>
	internal static class MZR
	{
		public static void J(Pen pen, double value)
		{
			pen.Thickness = value;
		}
	}
}
