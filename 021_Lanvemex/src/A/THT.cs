using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: THT.J(region) is region.AssociatedStartRowId, whose row's position
	/// orders the regions (GetRegionRowIndex).
	/// </summary>
	internal static class THT
	{
		public static Key32 J(IRegionDataBase region)
		{
			return region.AssociatedStartRowId;
		}
	}
}
