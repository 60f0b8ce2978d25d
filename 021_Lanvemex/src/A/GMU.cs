using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GMU.J(items, key, value) is items[key] = value.
	/// TableRefCollectionBase.ChangeKey "moves an entry to a new key": it takes the entry out under
	/// its old key (NMU.J) and stores it under the new one. Add, which must not overwrite, stores with
	/// OMU.J instead.
	/// </summary>
	internal static class GMU
	{
		public static void J(Dictionary<Key16, FJD> items, Key16 key, FJD value)
		{
			items[key] = value;
		}
	}
}
