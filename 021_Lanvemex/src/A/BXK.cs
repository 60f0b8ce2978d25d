using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXK.J(nodes) is nodes.Values: the racking correction item's Save (TableItemRefRackingCorrection)
	/// writes each region node, as the auxiliary take-down item walks subNodes.Values.
	/// </summary>
	internal static class BXK
	{
		public static Dictionary<Key16, TableItemRefNodeRackingCorrection>.ValueCollection J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes)
		{
			return nodes.Values;
		}
	}
}
