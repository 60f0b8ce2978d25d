using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WRK.J(nodes, key) is nodes.Remove(key): RemoveNode and UC of the racking
	/// correction item (TableItemRefRackingCorrection), as the auxiliary take-down item removes its sub nodes.
	/// </summary>
	internal static class WRK
	{
		public static bool J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes, Key16 key)
		{
			return nodes.Remove(key);
		}
	}
}
