using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXK.J(ref enumerator) is enumerator.Current over the racking
	/// correction item's region nodes (TableItemRefRackingCorrection Save).
	/// </summary>
	internal static class UXK
	{
		public static TableItemRefNodeRackingCorrection J(ref Dictionary<Key16, TableItemRefNodeRackingCorrection>.ValueCollection.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
