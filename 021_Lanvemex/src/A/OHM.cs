using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OHM.J(path) is File.ReadAllBytes(path); PatternMetaData (A)
	/// calls it on the custom thumbnail file and hands the bytes to HEX.J, whose stream the bitmap
	/// decodes.
	/// </summary>
	internal static class OHM
	{
		public static byte[] J(string path)
		{
			return File.ReadAllBytes(path);
		}
	}
}
