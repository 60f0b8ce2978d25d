using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UUK.J(items, kind, item) is items[kind] = item, a column's own
	/// control data stored (ColumnData.Set, CopyTo).
	/// </summary>
	internal static class UUK
	{
		public static void J(Dictionary<ControlDataKind, ControlDataBase> items, ControlDataKind kind, ControlDataBase item)
		{
			items[kind] = item;
		}
	}
}
