using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YMU.J(items, key, ref value) is items.TryGetValue(key, out
	/// value) (the obfuscator turned the out into a ref): the indexer of TableRefCollectionBase
	/// "looks up an entry" and throws when the key is absent.
	/// </summary>
	internal static class YMU
	{
		public static bool J(Dictionary<Key16, FJD> items, Key16 key, ref FJD value)
		{
			return items.TryGetValue(key, out value);
		}
	}
}
