using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XZX.J(stream) is stream.ToArray(): the PNG bytes ShapeToForm stores as a thumbnail (VAE, VDE take a
	/// byte[]).
	/// </summary>
	internal static class XZX
	{
		public static byte[] J(MemoryStream stream)
		{
			return stream.ToArray();
		}
	}
}
