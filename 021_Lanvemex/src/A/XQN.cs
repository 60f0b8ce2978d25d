using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XQN.J(constraint, value) sets YCV.PatternElementOptions:
	/// SearchAndReplace.UpdateSearchPatternElement stores the options beside the element (NQN.J).
	/// </summary>
	internal static class XQN
	{
		public static void J(YCV constraint, PatternElementOptions value)
		{
			constraint.PatternElementOptions = value;
		}
	}
}
