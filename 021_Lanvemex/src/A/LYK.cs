using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LYK.J(ref enumerator) is enumerator.Current over the racking
	/// correction item's region nodes (TableItemRefRackingCorrection).
	/// </summary>
	internal static class LYK
	{
		public static KeyValuePair<Key16, TableItemRefNodeRackingCorrection> J(ref Dictionary<Key16, TableItemRefNodeRackingCorrection>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
