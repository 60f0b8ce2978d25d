using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AWZ.J(line) is line.LineSteppingRemainingXInStitches, the getter of AHZ:
	/// the shape lines business (A/ShapeLines.LineRecords.cs) copies a line's thirteen coordinate values to its group
	/// master in setter/getter pairs (GWZ/GBN, ..., AHZ/AWZ, CHZ/CWZ), as the line object's
	/// CoordinatesToShapeLine writes them.
	/// </summary>
	internal static class AWZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSteppingRemainingXInStitches;
		}
	}
}
