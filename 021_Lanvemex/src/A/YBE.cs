using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YBE.J(r, g, b) is Color.FromRgb(r, g, b): VectorItem reads three bytes of
	/// a colour from the constant table (colorKey, +4, +8) for its solid brushes.
	/// </summary>
	internal static class YBE
	{
		public static Color J(byte r, byte g, byte b)
		{
			return Color.FromRgb(r, g, b);
		}
	}
}
