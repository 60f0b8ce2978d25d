using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MSI.J(symbol, ...) is symbol.CreateSingleBkSymbolBrush(...): VectorItem's
	/// CreateSymbolBrush fills its symbol with it, the arguments one for one that method's (background
	/// colours, fore colour, corner, default yarn colour, size, view mode, the flags, the changed id,
	/// the highlight).
	/// </summary>
	internal static class MSI
	{
		public static Brush J(VectorItem symbol, Color backcolorfront, Color backcolorrear, Color forecolor, Color colorCorner, Color colorSymbolViewDefaultYarnColor, double size, ViewModeParameterCombination viewModeParameterCombination, bool bDefaultBackgroundFront, bool bDefaultBackgroundRear, bool bDefaultForeground, SymbolId changedId, bool bFrontViewBackgrond, bool bRearViewBackgrond, bool isKE, bool isHighlight, Color hightlightColor)
		{
			return symbol.CreateSingleBkSymbolBrush(backcolorfront, backcolorrear, forecolor, colorCorner, colorSymbolViewDefaultYarnColor, size, viewModeParameterCombination, bDefaultBackgroundFront, bDefaultBackgroundRear, bDefaultForeground, changedId, bFrontViewBackgrond, bRearViewBackgrond, isKE, isHighlight, hightlightColor);
		}
	}
}
