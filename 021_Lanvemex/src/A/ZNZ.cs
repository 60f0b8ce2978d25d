using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNZ.J(line) is line.IsInsertedByBindOffForSubLine, the line's side of LCZ:
	/// the shape lines business (A/ShapeLines.LineRecords.cs) resets a line before writing a line part to it unless
	/// both the line and the part are inserted by a bind off (!ZNZ.J(line) || !LCZ.WH(lineObject)); NZZ sets
	/// the same value.
	/// </summary>
	internal static class ZNZ
	{
		public static bool J(ITableItemRefShapeLine line)
		{
			return line.IsInsertedByBindOffForSubLine;
		}
	}
}
