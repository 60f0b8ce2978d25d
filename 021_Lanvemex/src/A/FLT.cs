using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLT.J(row) is the row's IsKnitRow: RasterizeShapeElement.PatternWriting's JAV runs through a knitting element's knitted rows (FirstRow, RowAfter).
	/// </summary>
	internal static class FLT
	{
		public static bool J(IRowData row)
		{
			return row.IsKnitRow;
		}
	}
}
