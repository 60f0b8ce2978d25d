using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UZR.J(pen, value) sets pen.DashStyle: BrushMapping.Recolor copies the drawing pen's DashStyle (OZR) to the new pen.
	/// </summary>
	internal static class UZR
	{
		public static void J(Pen pen, DashStyle value)
		{
			pen.DashStyle = value;
		}
	}
}
