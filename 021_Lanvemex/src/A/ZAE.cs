using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZAE.J() is Brushes.Black, the brush of a thumbnail's outline lines and of the checker
	/// polygon's border in ShapeToForm (the plain line colour; the calls show no other).
	/// </summary>
	internal static class ZAE
	{
		public static Brush J()
		{
			return Brushes.Black;
		}
	}
}
