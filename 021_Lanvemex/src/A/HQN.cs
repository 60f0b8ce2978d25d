using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HQN.J(constraint, value) sets ACV.PatternElementOptions:
	/// SearchAndReplace.UpdateReplacePatternElement stores the options beside the element (CQN.J).
	/// </summary>
	internal static class HQN
	{
		public static void J(ACV constraint, PatternElementOptions value)
		{
			constraint.PatternElementOptions = value;
		}
	}
}
