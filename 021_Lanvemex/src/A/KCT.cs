using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KCT.J(designState) is designState.Regions, in which the auxiliary take-down
	/// node (TableItemRefNodeTakeDownAuxiliary) finds the region of its key (FirstOrDefault).
	/// </summary>
	internal static class KCT
	{
		public static IEnumerable<IDesignRegionData> J(IDesignStateData designState)
		{
			return designState.Regions;
		}
	}
}
