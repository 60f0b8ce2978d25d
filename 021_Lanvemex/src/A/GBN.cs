using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GBN.J(line) is line.LineSizeXInCm: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) copies it to a group master's GWZ (LineSizeXInCm).
	/// </summary>
	internal static class GBN
	{
		public static double J(ITableItemRefShapeLine line)
		{
			return line.LineSizeXInCm;
		}
	}
}
