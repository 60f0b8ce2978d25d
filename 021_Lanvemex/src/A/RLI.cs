using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RLI.J() is Brushes.LightBlue: VectorItem's rear background of an automatic transfer symbol (isAutoTransferBackground), alternating with TLI; no call shows the colour: this tree's own plain choice.
	/// </summary>
	internal static class RLI
	{
		public static Brush J()
		{
			return Brushes.LightBlue;
		}
	}
}
