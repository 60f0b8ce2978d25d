using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JLI.J() is Brushes.LightGreen: VectorItem's rear background of three single symbols (GetSymbolRearBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class JLI
	{
		public static Brush J()
		{
			return Brushes.LightGreen;
		}
	}
}
