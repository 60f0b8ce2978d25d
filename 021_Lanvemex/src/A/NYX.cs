using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NYX.J(patternElement, width, height) is
	/// patternElement.CreatePatternElement(width, height): SearchAndReplace builds the replacement element as
	/// large as the replace knitting element, else 4 needles by 1 row.
	/// </summary>
	internal static class NYX
	{
		public static void J(IPatternElementData patternElement, int nrOfNeedles, int nrOfRows)
		{
			patternElement.CreatePatternElement(nrOfNeedles, nrOfRows);
		}
	}
}
