using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNK.J(nodes, key, node) is nodes[key] = node: the racking correction
	/// item's load (TableItemRefRackingCorrection) stores a loaded region node, as the auxiliary take-down item's Load sets
	/// this.subNodes[subNode.RegionKey] = subNode.
	/// </summary>
	internal static class HNK
	{
		public static void J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes, Key16 key, TableItemRefNodeRackingCorrection node)
		{
			nodes[key] = node;
		}
	}
}
