using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JKT.J(pattern) is the pattern data's MetaData, whose one settable mode flag (AAE/PAE) ShapeToForm saves, sets and restores around a floating form in program view.
	/// </summary>
	internal static class JKT
	{
		public static IPatternMetaData J(IPatternData pattern)
		{
			return pattern.MetaData;
		}
	}
}
