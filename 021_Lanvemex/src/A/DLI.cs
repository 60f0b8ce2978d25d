using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DLI.J() is Brushes.LightPink: VectorItem's rear background of a group of symbols (GetSymbolRearBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class DLI
	{
		public static Brush J()
		{
			return Brushes.LightPink;
		}
	}
}
