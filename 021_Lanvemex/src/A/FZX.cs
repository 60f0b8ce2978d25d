using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZX.J(bitmap) is BitmapFrame.Create(bitmap): the frame of ShapeToForm's rendered thumbnail.
	/// </summary>
	internal static class FZX
	{
		public static BitmapFrame J(BitmapSource bitmap)
		{
			return BitmapFrame.Create(bitmap);
		}
	}
}
