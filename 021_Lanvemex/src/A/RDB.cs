using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RDB.J(state) is state.SetModified(): the region data base (RegionDataBase.cs) and
	/// the column's control data (ColumnData.cs) mark their linked state data modified with it after each change, as
	/// the other data notify their owner.
	/// </summary>
	internal static class RDB
	{
		public static void J(IModifyEnqueue state)
		{
			state.SetModified();
		}
	}
}
