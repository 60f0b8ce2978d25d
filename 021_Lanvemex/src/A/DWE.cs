using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DWE.J(state) is the state's CurrentTargetPatternElement: RasterizeSingleShape.Commit writes nothing while there is no target, whose state data it writes then.
	/// </summary>
	internal static class DWE
	{
		public static IPatternElementData J(OVV state)
		{
			return state.CurrentTargetPatternElement;
		}
	}
}
