using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZX.J(encoder) is encoder.Frames: ShapeToForm adds its rendered thumbnail (FZX) to them (EZX).
	/// </summary>
	internal static class SZX
	{
		public static System.Collections.Generic.IList<BitmapFrame> J(BitmapEncoder encoder)
		{
			return encoder.Frames;
		}
	}
}
