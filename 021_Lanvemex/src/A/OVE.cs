using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OVE.J() is Brushes.LightGray: the first cell of ShapeToForm's checker brush, set against the white
	/// second cell (DGY).
	/// </summary>
	internal static class OVE
	{
		public static SolidColorBrush J()
		{
			return Brushes.LightGray;
		}
	}
}
