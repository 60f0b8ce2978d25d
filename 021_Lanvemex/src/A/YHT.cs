using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YHT.J(row) is row.RowIndex, the row's position: the region data base
	/// (RegionDataBase.cs) counts its rows as the end row's position less the start row's plus one, and the selection
	/// matrix (SearchAndReplace) indexes its hits by it.
	/// </summary>
	internal static class YHT
	{
		public static int J(IRowData row)
		{
			return row.RowIndex;
		}
	}
}
