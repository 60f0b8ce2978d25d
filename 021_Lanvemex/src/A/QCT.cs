using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QCT.J(region) is region.AssociatedEndRowId: SearchAndReplace reads it beside
	/// THT.J (AssociatedStartRowId) as the last row of the working region.
	/// </summary>
	internal static class QCT
	{
		public static Key32 J(IRegionDataBase region)
		{
			return region.AssociatedEndRowId;
		}
	}
}
