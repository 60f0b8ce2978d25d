using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNR.J(stream, buffer, offset, count) is stream.Write(buffer,
	/// offset, count): VectorItem writes the symbol data "as one raw block" to the stream.
	/// </summary>
	internal static class YNR
	{
		public static void J(Stream stream, byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}
	}
}
