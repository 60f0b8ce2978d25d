using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFQ.J(path) is File.Delete(path); PatternMetaData (A) calls it
	/// when the custom thumbnail is cleared (its comment: null clears the flag and removes the
	/// file).
	/// </summary>
	internal static class UFQ
	{
		public static void J(string path)
		{
			File.Delete(path);
		}
	}
}
