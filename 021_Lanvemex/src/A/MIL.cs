using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MIL.J(metaData, text) sets metaData.Description: BMV writes the record's general
	/// comment (KIL) to the pattern (FYT) where it is not empty.
	/// </summary>
	internal static class MIL
	{
		public static void J(IPatternMetaData metaData, string text)
		{
			metaData.Description = text;
		}
	}
}
