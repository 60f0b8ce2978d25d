using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KGZ.J(shape) is the single shape's OffsetStitchesForStartInGradingView, which RasterizeSingleShape.PlaceMarks adds to a mark's row in one working mode (the grading view's start offset).
	/// </summary>
	internal static class KGZ
	{
		public static int J(ISingleShape shape)
		{
			return shape.OffsetStitchesForStartInGradingView;
		}
	}
}
