using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QTQ.J(kindsByKey, key, kind) is kindsByKey.Add(key, kind).
	/// MetaDataRefBase (M1J.cs) calls it (MetaDataKindKeys) once for each key while its static
	/// constructor fills the table.
	/// </summary>
	internal static class QTQ
	{
		public static void J(Dictionary<string, QOV> kindsByKey, string key, QOV kind)
		{
			kindsByKey.Add(key, kind);
		}
	}
}
