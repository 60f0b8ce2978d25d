using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHT.J(pattern) is pattern.DesignStateData, whose regions (KCT.J) the
	/// auxiliary take-down node (TableItemRefNodeTakeDownAuxiliary) searches for its region key.
	/// </summary>
	internal static class XHT
	{
		public static IDesignStateData J(IPatternData pattern)
		{
			return pattern.DesignStateData;
		}
	}
}
