using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AAE.J(metaData) is the pattern metadata's IsDesignMode, the flag ShapeToForm saves before a floating form in program view (PAE sets it).
	/// </summary>
	internal static class AAE
	{
		public static bool J(IPatternMetaData metaData)
		{
			return metaData.IsDesignMode;
		}
	}
}
