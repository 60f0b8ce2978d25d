using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WEZ.J(table, line) is table.GetMainLine(line): RasterizeShapeElement.cs and RasterizeShapeElement.WideningAndFillOptions take
	/// the line's table entry as the second source of its settings, and for a linked (sub) line the line
	/// it is linked to (JYZ, IsSubItem), from the line table.
	/// </summary>
	internal static class WEZ
	{
		public static ITableItemRefShapeLine J(ITableRefShapeLine table, ITableItemRefShapeLine line)
		{
			return table.GetMainLine(line);
		}
	}
}
