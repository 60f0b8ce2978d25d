using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SNR.J(color) is new SolidColorBrush(color): VectorItem's background and
	/// solid brushes, a Color in and a SolidColorBrush out.
	/// </summary>
	internal static class SNR
	{
		public static SolidColorBrush J(Color color)
		{
			return new SolidColorBrush(color);
		}
	}
}
