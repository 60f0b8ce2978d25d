using System.IO;
using Ionic.Zip;

namespace Lanvemex.Components.Data.PatternData.Data
{
	/// <summary>
	/// Reads a pattern element file whole into memory and opens the buffer as a zip archive.
	/// </summary>
	internal static class BufferExtensions
	{
		internal static byte[] FileToBuffer(this string fileName)
		{
			return File.ReadAllBytes(fileName);
		}

		internal static ZipFile BufferToZipFile(this byte[] buffer)
		{
			return ZipFile.Read(new MemoryStream(buffer));
		}
	}
}
