using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OBN.J(line) is line.LineSizeYInStitches: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) copies it to a group master's OWZ (LineSizeYInStitches) and sums the rows of lines by it.
	/// </summary>
	internal static class OBN
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSizeYInStitches;
		}
	}
}
