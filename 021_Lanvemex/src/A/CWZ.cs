using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CWZ.J(line) is line.LineSteppingRemainingYInStitches, the getter of CHZ,
	/// in the same copy to the group master (A/ShapeLines.LineRecords.cs: CHZ.J(parentLine, CWZ.J(line))).
	/// </summary>
	internal static class CWZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSteppingRemainingYInStitches;
		}
	}
}
