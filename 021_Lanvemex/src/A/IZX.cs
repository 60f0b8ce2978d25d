using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IZX.J() is new PngBitmapEncoder(): ShapeToForm "encodes the visual as a PNG" thumbnail.
	/// </summary>
	internal static class IZX
	{
		public static PngBitmapEncoder J()
		{
			return new PngBitmapEncoder();
		}
	}
}
