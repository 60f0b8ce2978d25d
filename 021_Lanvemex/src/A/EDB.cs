using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EDB.J(items, kind) is items[kind], a column's own control data of
	/// the kind (ColumnData).
	/// </summary>
	internal static class EDB
	{
		public static ControlDataBase J(Dictionary<ControlDataKind, ControlDataBase> items, ControlDataKind kind)
		{
			return items[kind];
		}
	}
}
