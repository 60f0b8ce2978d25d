using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TFZ.J(context) is context.CurrentTargetPatternElement: the pattern element the form is written to,
	/// whose state data (LHT) ShapeToForm trims and the rasterizer fills.
	/// </summary>
	internal static class TFZ
	{
		public static IPatternElementData J(OVV context)
		{
			return context.CurrentTargetPatternElement;
		}
	}
}
