using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BML.J() is Colors.Black: the default yarn colour VectorItem's symbol brush
	/// hands MSI (CreateSingleBkSymbolBrush's colorSymbolViewDefaultYarnColor); no call shows the
	/// colour: this tree's own plain choice.
	/// </summary>
	internal static class BML
	{
		public static Color J()
		{
			return Colors.Black;
		}
	}
}
