using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ACX.J(localizer, knittingElement, patternElement) is
	/// localizer.LocalizeKnittingElement(knittingElement, patternElement): SearchAndReplace localizes the
	/// knitting element into the replacement pattern element (a knitting elements presenter) before
	/// it inserts it there.
	/// </summary>
	internal static class ACX
	{
		public static void J(ILocalizer localizer, IKnittingElementData knittingElement, IPatternElementData patternElement)
		{
			localizer.LocalizeKnittingElement(knittingElement, patternElement);
		}
	}
}
