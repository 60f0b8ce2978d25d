using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SYZ.J(line, key) sets line.LineRef15, the line's relation key: the shape
	/// lines business (A/ShapeLines.LineRecords.cs) gives a new line "a reference offset" from the reference key, as
	/// the line builder links the lines of a draw sequence by LineRef15.
	/// </summary>
	internal static class SYZ
	{
		public static void J(ITableItemRefShapeLine line, Key16 value)
		{
			line.LineRef15 = value;
		}
	}
}
