using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OCHH.J(item) is item.Index. RasterizeShapeElement.PatternWriting.cs and RasterizeShapeElement.ClosuresAndIterators.cs find the
	/// multi-step narrowing item whose index equals the line's edge count (FFZ), the step being
	/// rastered; the item's one number that counts steps.
	/// </summary>
	internal static class OCHH
	{
		public static ushort J(IMultiStepNarrowingItemRef item)
		{
			return item.Index;
		}
	}
}
