using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PKU.J(table, item) is table.Add(item). TableRefCollection.Process
	/// "puts back" a removed item (undo of a remove, redo of an add); WKU.J takes it out again.
	/// </summary>
	internal static class PKU
	{
		public static void J<TItem>(TableRefCollection<TItem> table, FJD item) where TItem : ITableItemRefBase
		{
			table.Add(item);
		}
	}
}
