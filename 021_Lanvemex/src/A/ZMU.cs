using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZMU.J(items, key) is items[key], the entry that
	/// TableRefCollectionBase.Remove and ChangeKey take after EMU.J found its key.
	/// </summary>
	internal static class ZMU
	{
		public static FJD J(Dictionary<Key16, FJD> items, Key16 key)
		{
			return items[key];
		}
	}
}
