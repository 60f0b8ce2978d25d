using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBN.J(line) is line.IsHandKnittingSuppressFirstYForSubLine, the getter of
	/// NWZ: the shape lines business (A/ShapeLines.LineRecords.cs) copies it with NWZ.J(parentLine, FBN.J(line)) and,
	/// where it is set, counts the line's rows one step short ("the count used in the product is reduced"), as
	/// the line object's hand knitting drops its first course.
	/// </summary>
	internal static class FBN
	{
		public static bool J(ITableItemRefShapeLine line)
		{
			return line.IsHandKnittingSuppressFirstYForSubLine;
		}
	}
}
