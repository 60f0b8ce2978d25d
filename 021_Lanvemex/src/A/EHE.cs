using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHE.J(shape) is the single shape's OffsetStitchesForStartInGradingView, its start height, which RasterizeSingleShape.AddElement takes as the start row for the base element.
	/// </summary>
	internal static class EHE
	{
		public static int J(ISingleShape shape)
		{
			return shape.OffsetStitchesForStartInGradingView;
		}
	}
}
