using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KYZ.J(line) is line.GetLineGroup(), the line's group number: the shape
	/// lines business (A/ShapeLines.Closures.cs) gathers the group numbers of the grouped lines (none where zero) into
	/// main and sub groups, as the readable GetNonGroupedLines does with GetLineGroup().
	/// </summary>
	internal static class KYZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.GetLineGroup();
		}
	}
}
