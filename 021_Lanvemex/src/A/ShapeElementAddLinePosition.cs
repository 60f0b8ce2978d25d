namespace A
{
	/// <summary>
	/// Where an added line of a shape element lies (the rasterizer's line <see cref="FVV"/>, read by
	/// RasterizeShapeElement.CutEdgeAndFill's cut edge offset). None first, so a line is none of them until set.
	/// </summary>
	internal enum ShapeElementAddLinePosition : byte
	{
		None,
		LeftBottom,
		LeftSide,
		RightBottom,
		RightSide,
	}
}
