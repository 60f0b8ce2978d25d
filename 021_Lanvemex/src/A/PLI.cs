using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PLI.J() is Brushes.White: the background VectorItem gives symbol 0 and its first fixed id (no call shows the colour: this tree's own plain choice).
	/// </summary>
	internal static class PLI
	{
		public static Brush J()
		{
			return Brushes.White;
		}
	}
}
