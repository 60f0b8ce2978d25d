using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FEI.J() is Brushes.LightGray: one of VectorItem's three symbol background brushes (GetSymbolBackgroundBrush, GetExtendedSymbolBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class FEI
	{
		public static Brush J()
		{
			return Brushes.LightGray;
		}
	}
}
