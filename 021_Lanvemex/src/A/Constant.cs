namespace A
{
	/// <summary>
	/// The shape rasterizer's limits and corrections of an element's cut edge offset (RasterizeShapeElement.CutEdgeAndFill). The
	/// values are plain ones: the half centre line at the right half's usual origin,
	/// corrections of one stitch, limits that a line's distance or width in stitches rarely reaches.
	/// </summary>
	internal static class Constant
	{
		public const int HalfCenterLine = 10000;

		public const int LineDistanceLimit = 1;

		public const int LineCorrection = 1;

		public const int SideWidthLimit = 1;

		public const int SidePositionLimit = HalfCenterLine;

		public const int SideCorrection = 1;

		// The longest needle assignment a fade-out takes (RasterizeShape), in needles.
		public const int SupportedNeedleAssignmentLength = 64;
	}
}
