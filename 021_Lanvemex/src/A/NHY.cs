using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHY.J() is PixelFormats.Pbgra32, the format that the readable copies
	/// of the same drawing (010 ColorOption.RenderBitmap, FatSubstitute's icon) pass to the render target.
	/// </summary>
	internal static class NHY
	{
		public static PixelFormat J()
		{
			return PixelFormats.Pbgra32;
		}
	}
}
