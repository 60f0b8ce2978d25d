using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DSN.J(constraint) is ACV.PatternElement: SearchAndReplace returns it as the
	/// replacement in pattern-element mode.
	/// </summary>
	internal static class DSN
	{
		public static IPatternElementData J(ACV constraint)
		{
			return constraint.PatternElement;
		}
	}
}
