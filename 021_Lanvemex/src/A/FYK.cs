using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FYK.J(ref enumerator) is enumerator.MoveNext() over the racking
	/// correction item's region nodes (TableItemRefRackingCorrection).
	/// </summary>
	internal static class FYK
	{
		public static bool J(ref Dictionary<Key16, TableItemRefNodeRackingCorrection>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
