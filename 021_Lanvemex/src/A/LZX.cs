using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZX.J(encoder, option) is encoder.Interlace = option: ShapeToForm's PNG thumbnail encoder.
	/// </summary>
	internal static class LZX
	{
		public static void J(PngBitmapEncoder encoder, PngInterlaceOption option)
		{
			encoder.Interlace = option;
		}
	}
}
