using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GSN.J(owner, value) sets owner.WorkingRegion:
	/// SearchAndReplace.UpdateWorkingArea stores the region.
	/// </summary>
	internal static class GSN
	{
		public static void J(PPV owner, IRegionDataBase value)
		{
			owner.WorkingRegion = value;
		}
	}
}
