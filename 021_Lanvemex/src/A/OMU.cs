using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OMU.J(items, key, value) is items.Add(key, value).
	/// TableRefCollection.Add stores an item with it after it has rejected a key "already present",
	/// and LanvemexClone fills a new, empty collection with it.
	/// </summary>
	internal static class OMU
	{
		public static void J(Dictionary<Key16, FJD> items, Key16 key, FJD value)
		{
			items.Add(key, value);
		}
	}
}
