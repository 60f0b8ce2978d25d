using System.Collections.Generic;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VCY.J(streams, path) is streams.ContainsKey(path): DirectoryLocks.
	/// ReleaseAndDelete closes a folder's lock stream only when one is held for it.
	/// </summary>
	internal static class VCY
	{
		public static bool J(Dictionary<string, FileStream> streams, string path)
		{
			return streams.ContainsKey(path);
		}
	}
}
