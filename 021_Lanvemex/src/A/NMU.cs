using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NMU.J(items, key) is items.Remove(key): the entry "leaves the
	/// dictionary" in TableRefCollectionBase.Remove, and leaves its old key in ChangeKey.
	/// </summary>
	internal static class NMU
	{
		public static void J(Dictionary<Key16, FJD> items, Key16 key)
		{
			items.Remove(key);
		}
	}
}
