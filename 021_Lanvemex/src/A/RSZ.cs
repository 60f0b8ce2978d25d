using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RSZ.J(item) is item.Distance: RasterizeShapeElement.Steppings moves its column by a narrowing item's distance and takes it as the step, after setting it from the difference of two step positions.
	/// </summary>
	internal static class RSZ
	{
		public static int J(IMultiStepNarrowingItemRef item)
		{
			return item.Distance;
		}
	}
}
