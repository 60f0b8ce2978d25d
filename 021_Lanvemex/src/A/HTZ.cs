using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HTZ.J(line) is line.ActualCount(), the line's group factor: the shape
	/// lines business (A/ShapeLines.LineRecords.cs) makes that many rounds of copies of a group's lines
	/// ("amountRequired"), as the shape editor's pieces count a group's repeats by ActualCount().
	/// </summary>
	internal static class HTZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.ActualCount();
		}
	}
}
