using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DTK.J(ref entry) is entry.Key: UC of the racking correction item (TableItemRefRackingCorrection)
	/// removes and creates the region nodes by their keys, as the auxiliary take-down item's UC does.
	/// </summary>
	internal static class DTK
	{
		public static Key16 J(ref KeyValuePair<Key16, TableItemRefNodeRackingCorrection> entry)
		{
			return entry.Key;
		}
	}
}
