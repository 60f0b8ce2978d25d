using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CQN.J(constraint, value) sets ACV.PatternElement:
	/// SearchAndReplace.UpdateReplacePatternElement stores the replace pattern element.
	/// </summary>
	internal static class CQN
	{
		public static void J(ACV constraint, IPatternElementData value)
		{
			constraint.PatternElement = value;
		}
	}
}
