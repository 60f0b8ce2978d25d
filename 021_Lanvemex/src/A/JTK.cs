using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JTK.J(list, action) is list.ForEach(action): UC of the racking
	/// correction item (TableItemRefRackingCorrection) removes the target's region nodes from a copy of its entries, as the
	/// auxiliary take-down item's UC writes other.subNodes.ToList().ForEach(...).
	/// </summary>
	internal static class JTK
	{
		public static void J(List<KeyValuePair<Key16, TableItemRefNodeRackingCorrection>> entries, Action<KeyValuePair<Key16, TableItemRefNodeRackingCorrection>> action)
		{
			entries.ForEach(action);
		}
	}
}
