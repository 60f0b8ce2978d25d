using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EMU.J(items, key) is items.ContainsKey(key), on the keyed store of
	/// a table collection (TableRefCollectionBase.Remove and ChangeKey act only when the key is there,
	/// TableRefCollection.Add rejects an item "whose key is already present").
	/// </summary>
	internal static class EMU
	{
		public static bool J(Dictionary<Key16, FJD> items, Key16 key)
		{
			return items.ContainsKey(key);
		}
	}
}
