using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GNZ.J(line) is line.SetDefaultValues(): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) "resets" a line before it writes a line part to it.
	/// </summary>
	internal static class GNZ
	{
		public static void J(ITableItemRefShapeLine line)
		{
			line.SetDefaultValues();
		}
	}
}
