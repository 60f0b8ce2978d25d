using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FMU.J(items) is items.Count, the entry count of a table
	/// collection's keyed store (TableRefCollectionBase.Count).
	/// </summary>
	internal static class FMU
	{
		public static int J(Dictionary<Key16, FJD> items)
		{
			return items.Count;
		}
	}
}
