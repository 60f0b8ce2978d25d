using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WOT.J(row) is row.RowId, the key that a region's start and end
	/// rows are set to (MZB, KZB).
	/// </summary>
	internal static class WOT
	{
		public static Key32 J(IRowData row)
		{
			return row.RowId;
		}
	}
}
