using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WWZ.J(line) is line.LineSizeXInStitches: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) copies it to a group master's WHZ (LineSizeXInStitches) and scales it by gauges.
	/// </summary>
	internal static class WWZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSizeXInStitches;
		}
	}
}
