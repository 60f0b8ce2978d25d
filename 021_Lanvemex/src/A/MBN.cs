using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MBN.J(line) is line.LineSizeYInCm: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) copies it to a group master's MWZ (LineSizeYInCm).
	/// </summary>
	internal static class MBN
	{
		public static double J(ITableItemRefShapeLine line)
		{
			return line.LineSizeYInCm;
		}
	}
}
