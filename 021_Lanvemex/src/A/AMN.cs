using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AMN.J(constraint) is YCV.PatternElement: SearchAndReplace searches the state
	/// for it and takes the hit size from it.
	/// </summary>
	internal static class AMN
	{
		public static IPatternElementData J(YCV constraint)
		{
			return constraint.PatternElement;
		}
	}
}
