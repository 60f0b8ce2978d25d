using System.Collections.Generic;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ACY.J(streams, path) is streams[path], the lock stream that
	/// DirectoryLocks.ReleaseAndDelete closes once VCY.J found it.
	/// </summary>
	internal static class ACY
	{
		public static FileStream J(Dictionary<string, FileStream> streams, string path)
		{
			return streams[path];
		}
	}
}
