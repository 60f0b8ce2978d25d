using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SYK.J(ref entry) is entry.Value: the racking correction item (TableItemRefRackingCorrection)
	/// takes the region node of each entry (MC, UC).
	/// </summary>
	internal static class SYK
	{
		public static TableItemRefNodeRackingCorrection J(ref KeyValuePair<Key16, TableItemRefNodeRackingCorrection> entry)
		{
			return entry.Value;
		}
	}
}
