using System.IO;
using System.Threading.Tasks;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DUWH.J(stream, buffer, offset, count) is
	/// stream.ReadAsync(buffer, offset, count): ConsoleWindow awaits the byte count of one input
	/// chunk read into its buffer and decodes that many bytes.
	/// </summary>
	internal static class DUWH
	{
		public static Task<int> J(Stream stream, byte[] buffer, int offset, int count)
		{
			return stream.ReadAsync(buffer, offset, count);
		}
	}
}
