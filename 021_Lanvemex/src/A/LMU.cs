using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LMU.J(items) is items.Values: TableRefCollectionBase.GetItems
	/// "returns the live values collection", GetEnumerator copies the values into a list.
	/// </summary>
	internal static class LMU
	{
		public static Dictionary<Key16, FJD>.ValueCollection J(Dictionary<Key16, FJD> items)
		{
			return items.Values;
		}
	}
}
