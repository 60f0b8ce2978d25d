using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZX.J(encoder, stream) is encoder.Save(stream): ShapeToForm writes its PNG thumbnail to the memory stream.
	/// </summary>
	internal static class NZX
	{
		public static void J(BitmapEncoder encoder, System.IO.Stream stream)
		{
			encoder.Save(stream);
		}
	}
}
