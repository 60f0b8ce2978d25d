using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NQN.J(constraint, value) sets YCV.PatternElement:
	/// SearchAndReplace.UpdateSearchPatternElement stores the pattern element looked for.
	/// </summary>
	internal static class NQN
	{
		public static void J(YCV constraint, IPatternElementData value)
		{
			constraint.PatternElement = value;
		}
	}
}
