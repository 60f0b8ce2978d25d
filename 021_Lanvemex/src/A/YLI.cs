using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLI.J() is Brushes.LightYellow: VectorItem's rear background of one range of 35 symbols (GetSymbolRearBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class YLI
	{
		public static Brush J()
		{
			return Brushes.LightYellow;
		}
	}
}
