using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MCHH.J(item) is item.Index. RasterizeShapeElement.PatternWriting.cs finds the multi-step
	/// widening item whose index equals the line's edge count (FFZ), the step being rastered; the
	/// item's one number that counts steps.
	/// </summary>
	internal static class MCHH
	{
		public static ushort J(IMultiStepWideningItemRef item)
		{
			return item.Index;
		}
	}
}
