using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KMU.J(items) is items.GetEnumerator(), the start of the foreach
	/// over the entries that TableRefCollectionBase.Save writes out (IMU.J steps it, MMU.J reads it).
	/// </summary>
	internal static class KMU
	{
		public static Dictionary<Key16, FJD>.Enumerator J(Dictionary<Key16, FJD> items)
		{
			return items.GetEnumerator();
		}
	}
}
