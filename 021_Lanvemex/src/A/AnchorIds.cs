using System;

namespace A
{
	/// <summary>
	/// The ids of the automatic anchors of a shape element that stand for no line of their own
	/// (RasterizeShapeElement.CutEdgeAndFill's cut edge offset: the automatic end line of the left or of the right side, taken from
	/// the side's start item).
	/// </summary>
	internal static class AnchorIds
	{
		public static readonly Guid AutomaticEndLineLeft = new Guid("6a4b0c3e-1d52-4f0e-9a51-0b7d2e8c1f01");

		public static readonly Guid AutomaticEndLineRight = new Guid("6a4b0c3e-1d52-4f0e-9a51-0b7d2e8c1f02");
	}
}
