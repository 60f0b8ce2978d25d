using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JYB.J(row) is row.RowId, compared with the state's next free row
	/// key (IsBeforeCurrentKey).
	/// </summary>
	internal static class JYB
	{
		public static Key32 J(IRowData row)
		{
			return row.RowId;
		}
	}
}
