using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: INR.J(brush, mode) sets brush.ViewboxUnits: BrushMapping's swatch brushes, after the Viewbox (QNR), as the readable copy (TableColorBrushCreator.GetTwistedThreadBrush) does.
	/// </summary>
	internal static class INR
	{
		public static void J(TileBrush brush, BrushMappingMode mode)
		{
			brush.ViewboxUnits = mode;
		}
	}
}
