using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WKU.J(table, key) is table.Remove(key). TableRefCollection.Process
	/// "removes the item" by its key (undo of an add, redo of a remove); PKU.J puts it back.
	/// </summary>
	internal static class WKU
	{
		public static void J<TItem>(TableRefCollection<TItem> table, Key16 key) where TItem : ITableItemRefBase
		{
			table.Remove(key);
		}
	}
}
