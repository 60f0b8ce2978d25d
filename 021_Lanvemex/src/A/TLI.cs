using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TLI.J() is Brushes.LightSteelBlue: the rear background that alternates with RLI in VectorItem's transfer ranges (GetSymbolRearBrush); no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class TLI
	{
		public static Brush J()
		{
			return Brushes.LightSteelBlue;
		}
	}
}
