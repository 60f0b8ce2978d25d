using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HEX.J(bytes) is new MemoryStream(bytes), the stream source of
	/// the custom thumbnail's bitmap made of the file's bytes (OHM.J); PatternMetaData (A) calls
	/// it.
	/// </summary>
	internal static class HEX
	{
		public static Stream J(byte[] bytes)
		{
			return new MemoryStream(bytes);
		}
	}
}
