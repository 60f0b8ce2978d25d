using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JUZ.J(entry) is entry.PatternElement, the pattern element of the
	/// element catalog's entry: RasterizeShapeElement.PatternWriting copies its state's rows (LHT, VET) and writes its metadata key (UBJ)
	/// as the fade-out key.
	/// </summary>
	internal static class JUZ
	{
		public static IPatternElementData J(PatternElementEntry entry)
		{
			return entry.PatternElement;
		}
	}
}
