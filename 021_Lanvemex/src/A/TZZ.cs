using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TZZ.J(line) is line.SubIndex: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) adds it to the reference key's number (QIT.J(referenceKey.Key + TZZ.J(line))) to
	/// give the new line its reference offset.
	/// </summary>
	internal static class TZZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.SubIndex;
		}
	}
}
