using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXK.J(ref enumerator) is enumerator.MoveNext() over the racking
	/// correction item's region nodes (TableItemRefRackingCorrection Save).
	/// </summary>
	internal static class KXK
	{
		public static bool J(ref Dictionary<Key16, TableItemRefNodeRackingCorrection>.ValueCollection.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
