using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FYT.J(pattern) is pattern.MetaData: BMV writes the record's general comment
	/// "to the pattern" (MIL) apart from its configuration, which it reaches through PKT.
	/// </summary>
	internal static class FYT
	{
		public static IPatternMetaData J(IPatternData pattern)
		{
			return pattern.MetaData;
		}
	}
}
