using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DWZ.J(line) is line.LineSteppingYInStitches: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) hands it to a group master's YHZ (LineSteppingYInStitches) and multiplies it by VWZ
	/// (the stepping factor) into OWZ (LineSizeYInStitches).
	/// </summary>
	internal static class DWZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSteppingYInStitches;
		}
	}
}
