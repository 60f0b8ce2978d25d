using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IYK.J(nodes) is nodes.GetEnumerator(): the racking correction item
	/// (TableItemRefRackingCorrection) walks its region nodes with it (FYK MoveNext, LYK Current).
	/// </summary>
	internal static class IYK
	{
		public static Dictionary<Key16, TableItemRefNodeRackingCorrection>.Enumerator J(Dictionary<Key16, TableItemRefNodeRackingCorrection> nodes)
		{
			return nodes.GetEnumerator();
		}
	}
}
