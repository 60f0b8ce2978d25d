using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MMU.J(ref enumerator) is enumerator.Current, the entry of the
	/// foreach over the entries that TableRefCollectionBase.Save writes out.
	/// </summary>
	internal static class MMU
	{
		public static KeyValuePair<Key16, FJD> J(ref Dictionary<Key16, FJD>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
