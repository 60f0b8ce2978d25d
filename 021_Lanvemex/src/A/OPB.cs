using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OPB.WH(state, rowId) is state.GetRowByUid(rowId): the region data base
	/// (RegionDataBase.cs) finds the rows of its associated start and end row ids with it to count its rows ("null where
	/// the state holds no such row").
	/// </summary>
	internal static class OPB
	{
		public static IRowData WH(IStateDataBase state, Key32 rowId)
		{
			return state.GetRowByUid(rowId);
		}
	}
}
