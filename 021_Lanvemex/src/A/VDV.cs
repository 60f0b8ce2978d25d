namespace A
{
	/// <summary>
	/// The mirroring of a rasterized shape element (<c>RasterizeShapeElement.amn</c>, which RasterizeShapeElement.CutEdgeAndFill compares with
	/// <c>VDV.Mirrored</c> to take the right side's lines). An element starts unmirrored
	/// (<c>None</c>, the field's default).
	/// </summary>
	internal enum VDV
	{
		None,
		Mirrored,
		// The direction of a side's lines (ShapeGroup's ShapeDirection).
		Increasing,
		Decreasing,
	}
}
