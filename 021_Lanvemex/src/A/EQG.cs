using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EQG.J(item, value) is item.ShapeOverlapWidthNarrowing = value: MultiStepNarrowingItemRef.Process
	/// puts the recorded value back through its own setter.
	/// </summary>
	internal static class EQG
	{
		public static void J(MultiStepNarrowingItemRef item, ShapeOverlapWidthNarrowing value)
		{
			item.ShapeOverlapWidthNarrowing = value;
		}
	}
}
