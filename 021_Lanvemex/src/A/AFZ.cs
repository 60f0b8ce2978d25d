using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AFZ.J(item) is item.Distance: the widening item's distance, which RasterizeShapeElement.cs tests for 0 and reads as the step, as RSZ reads a narrowing item's.
	/// </summary>
	internal static class AFZ
	{
		public static int J(IMultiStepWideningItemRef item)
		{
			return item.Distance;
		}
	}
}
