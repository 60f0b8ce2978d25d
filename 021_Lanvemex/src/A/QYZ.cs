using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QYZ.J(table, line) is table.Add(line): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) adds the new line after keying and filling it (var added = QYZ.J(shapeLineTable,
	/// line)).
	/// </summary>
	internal static class QYZ
	{
		public static bool J(ITableRefShapeLine table, ITableItemRefShapeLine line)
		{
			return table.Add(line);
		}
	}
}
