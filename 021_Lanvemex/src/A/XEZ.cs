using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XEZ.J(row) is row.RowNumber: RasterizeShapeElement.cs and RasterizeShapeElement.Steppings report each row the
	/// shape left untouched by its number (their messages NMJ, DMJ take an int).
	/// </summary>
	internal static class XEZ
	{
		public static int J(IRowData row)
		{
			return row.RowNumber;
		}
	}
}
