using System.Collections.Generic;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CCY.J(streams, path) is streams.Remove(path) (its bool answer is
	/// kept as "removed"): DirectoryLocks.ReleaseAndDelete drops the closed lock stream.
	/// </summary>
	internal static class CCY
	{
		public static bool J(Dictionary<string, FileStream> streams, string path)
		{
			return streams.Remove(path);
		}
	}
}
