using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ONZ.J(table) is table.CreateItem(): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) and the templates make a new line of the table and key it (NWN) before adding it
	/// (QYZ).
	/// </summary>
	internal static class ONZ
	{
		public static ITableItemRefShapeLine J(ITableRefShapeLine table)
		{
			return table.CreateItem();
		}
	}
}
