using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RMU.J(set, kind) is set.Add(kind). TableRefCollectionBase.
	/// SetModified adds its table's kind to the knitting element's set of modified tables
	/// (KnittingElementModificationInfo.GetModifiedTables).
	/// </summary>
	internal static class RMU
	{
		public static void J(HashSet<TableKind> set, TableKind kind)
		{
			set.Add(kind);
		}
	}
}
