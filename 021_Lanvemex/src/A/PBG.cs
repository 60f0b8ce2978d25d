using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PBG.J(table) is table.CreateItem(): SetDefaultValues takes a fresh
	/// item of the shape line table, whose values are the table's defaults, gives it fresh parts and copies
	/// it onto this line.
	/// </summary>
	internal static class PBG
	{
		public static ITableItemRefShapeLine J(ITableRefShapeLine table)
		{
			return table.CreateItem();
		}
	}
}
