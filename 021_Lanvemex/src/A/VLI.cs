using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VLI.J() is Brushes.DarkGray: the other brush of VectorItem's alternating symbol backgrounds (GetAlternatingBrush), beside KSI; no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class VLI
	{
		public static Brush J()
		{
			return Brushes.DarkGray;
		}
	}
}
