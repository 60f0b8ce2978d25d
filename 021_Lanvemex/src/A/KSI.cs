using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KSI.J() is Brushes.Silver: the default of VectorItem's alternating symbol backgrounds (GetAlternatingBrush), beside VLI; no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class KSI
	{
		public static Brush J()
		{
			return Brushes.Silver;
		}
	}
}
