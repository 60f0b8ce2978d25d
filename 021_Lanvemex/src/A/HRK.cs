using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HRK.J(nodes, key, out node) is nodes.TryGetValue(key, out node): the
	/// racking correction item (TableItemRefRackingCorrection) looks a region's node up with it, as the auxiliary take-down item
	/// looks up its sub nodes with TryGetValue.
	/// </summary>
	internal static class HRK
	{
		public static bool J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes, Key16 key, out TableItemRefNodeRackingCorrection node)
		{
			return nodes.TryGetValue(key, out node);
		}
	}
}
