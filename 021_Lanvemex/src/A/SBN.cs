using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SBN.J(line) is line.SteppingFactorHandKnitting, the getter of EWZ, in the
	/// same copy to the group master (A/ShapeLines.LineRecords.cs: EWZ.J(parentLine, SBN.J(line))).
	/// </summary>
	internal static class SBN
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.SteppingFactorHandKnitting;
		}
	}
}
