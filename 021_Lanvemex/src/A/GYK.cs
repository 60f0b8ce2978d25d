using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GYK.J(nodes, key, node) is nodes.Add(key, node): AddNode of the racking
	/// correction item (TableItemRefRackingCorrection), as the auxiliary take-down item's AddNode adds to its sub nodes.
	/// </summary>
	internal static class GYK
	{
		public static void J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes, Key16 key, TableItemRefNodeRackingCorrection node)
		{
			nodes.Add(key, node);
		}
	}
}
