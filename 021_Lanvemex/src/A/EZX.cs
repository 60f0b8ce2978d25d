using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZX.J(frames, frame) is frames.Add(frame): ShapeToForm adds the thumbnail frame to its PNG encoder.
	/// </summary>
	internal static class EZX
	{
		public static void J(System.Collections.Generic.IList<BitmapFrame> frames, BitmapFrame frame)
		{
			frames.Add(frame);
		}
	}
}
