using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XDB.J(items, kind, ref item) is items.TryGetValue(kind, out item)
	/// (the obfuscator turned the out into a ref): a column's own item first (ColumnData.Get).
	/// </summary>
	internal static class XDB
	{
		public static bool J(Dictionary<ControlDataKind, ControlDataBase> items, ControlDataKind kind, ref ControlDataBase item)
		{
			return items.TryGetValue(kind, out item);
		}
	}
}
