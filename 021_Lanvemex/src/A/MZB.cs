using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZB.J(region, rowId) sets region.AssociatedStartRowId: the region
	/// takes the lowest row of a redone range as its start.
	/// </summary>
	internal static class MZB
	{
		public static void J(IRegionDataBase region, Key32 rowId)
		{
			region.AssociatedStartRowId = rowId;
		}
	}
}
