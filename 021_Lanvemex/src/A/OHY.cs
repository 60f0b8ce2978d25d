using System.Collections.Generic;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OHY.J(streams, path, stream) is streams.Add(path, stream).
	/// DirectoryLocks.CreateAndLock keeps a folder's lock stream under its path: "the path must not
	/// already be in the dictionary, or adding the stream throws".
	/// </summary>
	internal static class OHY
	{
		public static void J(Dictionary<string, FileStream> streams, string path, FileStream stream)
		{
			streams.Add(path, stream);
		}
	}
}
