using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OYK.J(nodes, key) is nodes.ContainsKey(key): AddNode of the racking
	/// correction item (TableItemRefRackingCorrection) refuses a region that holds a node already.
	/// </summary>
	internal static class OYK
	{
		public static bool J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes, Key16 key)
		{
			return nodes.ContainsKey(key);
		}
	}
}
