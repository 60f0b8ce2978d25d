namespace A
{
	/// <summary>
	/// A cell of the shape rasterizer's grid (<c>RasterizeShapeElement.amy</c>, indexed by row and column): whether
	/// it lies inside the element and the keys of the shape lines bounding it on the left, right,
	/// top and bottom (0 where none).
	/// </summary>
	internal struct GVV
	{
		public bool isInside;
		public ushort leftKey;
		public ushort rightKey;
		public ushort topKey;
		public ushort bottomKey;

		/// <summary>Touched by no line (RasterizeShapeElement.CutEdgeAndFill's fill marks such cells apart from edge cells).</summary>
		public bool IsEmpty => leftKey == 0 && rightKey == 0 && topKey == 0 && bottomKey == 0;
	}
}
