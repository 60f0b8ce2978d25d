using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KTQ.J(kindsByKey, key) is the indexer kindsByKey[key].
	/// MetaDataRefBase (M1J.cs) calls it (MetaDataKindKeys.GetKind) to answer the kind of a key.
	/// </summary>
	internal static class KTQ
	{
		public static QOV J(Dictionary<string, QOV> kindsByKey, string key)
		{
			return kindsByKey[key];
		}
	}
}
