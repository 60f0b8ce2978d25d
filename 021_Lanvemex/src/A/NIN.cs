using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NIN.J(owner) is owner.WorkingRegion: SearchAndReplace takes the first and
	/// last row of the working region from it.
	/// </summary>
	internal static class NIN
	{
		public static IRegionDataBase J(PPV owner)
		{
			return owner.WorkingRegion;
		}
	}
}
