using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LBN.J(line) is line.LineHandKnittingYInCourses, the getter of SWZ, in the
	/// same copy to the group master (A/ShapeLines.LineRecords.cs: SWZ.J(parentLine, LBN.J(line))).
	/// </summary>
	internal static class LBN
	{
		public static double J(ITableItemRefShapeLine line)
		{
			return line.LineHandKnittingYInCourses;
		}
	}
}
