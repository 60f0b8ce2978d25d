using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBN.J(line) is line.LineHandKnittingXInStitches, the getter of IWZ, in the
	/// same copy to the group master (A/ShapeLines.LineRecords.cs: IWZ.J(parentLine, IBN.J(line))).
	/// </summary>
	internal static class IBN
	{
		public static double J(ITableItemRefShapeLine line)
		{
			return line.LineHandKnittingXInStitches;
		}
	}
}
