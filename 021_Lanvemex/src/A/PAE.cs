using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PAE.J(metaData, value) sets the pattern metadata's IsDesignMode, as ShapeToForm changes it for a floating form in program view and restores it (AAE reads it).
	/// </summary>
	internal static class PAE
	{
		public static void J(IPatternMetaData metaData, bool value)
		{
			metaData.IsDesignMode = value;
		}
	}
}
