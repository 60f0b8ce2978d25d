using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KZB.J(region, rowId) sets region.AssociatedEndRowId: the region
	/// takes the highest row of a redone range as its end.
	/// </summary>
	internal static class KZB
	{
		public static void J(IRegionDataBase region, Key32 rowId)
		{
			region.AssociatedEndRowId = rowId;
		}
	}
}
