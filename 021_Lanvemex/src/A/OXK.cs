using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXK.J(values) is values.GetEnumerator() over the racking correction
	/// item's region nodes (TableItemRefRackingCorrection Save; KXK MoveNext, UXK Current).
	/// </summary>
	internal static class OXK
	{
		public static Dictionary<Key16, TableItemRefNodeRackingCorrection>.ValueCollection.Enumerator J(Dictionary<Key16, TableItemRefNodeRackingCorrection>.ValueCollection values)
		{
			return values.GetEnumerator();
		}
	}
}
