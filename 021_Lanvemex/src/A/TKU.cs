using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TKU.J(table, type) is table.GetNextSortIndexByType(type), which the
	/// second stitch length table's Add (StitchLengthSecondTable) gives an item of sort index 0.
	/// </summary>
	internal static class TKU
	{
		public static ushort J(ITableRefStitchLengthSecond table, TableItemStitchLengthSecondType type)
		{
			return table.GetNextSortIndexByType(type);
		}
	}
}
