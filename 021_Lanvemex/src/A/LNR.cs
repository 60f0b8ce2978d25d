using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LNR.J() is Colors.Black: BrushMapping's selected brush, which the readable copy (TableColorBrushCreator's SelectedGlobalBorderBrush) makes black.
	/// </summary>
	internal static class LNR
	{
		public static Color J()
		{
			return Colors.Black;
		}
	}
}
