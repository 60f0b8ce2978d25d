using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GZHH.J(ref pair) is pair.Key: TableRefCollectionBase.Keys
	/// returns the keys of its entries, ContainsKey "matches on the numeric Key value of each stored
	/// key".
	/// </summary>
	internal static class GZHH
	{
		public static Key16 J(ref KeyValuePair<Key16, FJD> pair)
		{
			return pair.Key;
		}
	}
}
