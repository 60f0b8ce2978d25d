namespace A
{
	/// <summary>
	/// The markers RasterizeShapeElement.CutEdgeAndFill's base fill writes into the centre and offset positions of a cell outside the
	/// shape: an edge cell (Outside) apart from an empty one (Empty). The values are negative so
	/// that they never meet a gore's centre line distance.
	/// </summary>
	internal static class ShapeElementConstant
	{
		public const int OutsideLeft = -1;

		public const int OutsideRight = -2;

		public const int EmptyLeft = -3;

		public const int EmptyRight = -4;
	}
}
