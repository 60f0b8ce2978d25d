namespace A
{
	/// <summary>
	/// The default end line of a shape element's right side (RasterizeShapeElement.CutEdgeAndFill's AdjustRightLine: its offset from
	/// the side's origin and its width): the five stitches the adjustment moves by.
	/// </summary>
	internal static class ShapeElementDefault
	{
		public const int EndLineOffset = 5;

		public const int EndLineWidth = 5;
	}
}
