using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ALI.J() is Brushes.Gainsboro: the brush VectorItem gives the last alternating offset and its special rear backgrounds (GetSymbolRearBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class ALI
	{
		public static Brush J()
		{
			return Brushes.Gainsboro;
		}
	}
}
