using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VWZ.J(line) is line.SteppingFactor: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) hands it to a group master's DHZ (SteppingFactor) and, in A/ShapeLines.Closures.cs, to EWZ
	/// (SteppingFactorHandKnitting), and multiplies the steppings by it into the line's size.
	/// </summary>
	internal static class VWZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.SteppingFactor;
		}
	}
}
