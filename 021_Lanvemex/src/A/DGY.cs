using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DGY.J() is Brushes.White: the background of ShapeToForm's shape thumbnail and the second cell of its
	/// checker brush (a SolidColorBrush, as its callers keep it).
	/// </summary>
	internal static class DGY
	{
		public static SolidColorBrush J()
		{
			return Brushes.White;
		}
	}
}
