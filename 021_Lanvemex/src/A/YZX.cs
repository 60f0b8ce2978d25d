using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YZX.J(stream, buffer, offset, count) is stream.Read(buffer,
	/// offset, count): VectorItem "reads exactly one struct size of bytes" back into its buffer.
	/// </summary>
	internal static class YZX
	{
		public static int J(Stream stream, byte[] buffer, int offset, int count)
		{
			return stream.Read(buffer, offset, count);
		}
	}
}
