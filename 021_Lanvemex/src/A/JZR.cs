using Lanvemex.Components.Data;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZR.J(color) is color.Brush: BrushMapping recolours its drawings with the item colour's brush, as the readable copy (TableColorBrushCreator.GetBrushForDataColor) does.
	/// </summary>
	internal static class JZR
	{
		public static SolidColorBrush J(DataColor color)
		{
			return color.Brush;
		}
	}
}
