namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RKZ.J(rasterizer) is the single shape rasterizer's StartRow, which RasterizeSingleShape.PlaceMarks and the range attribute piece (A/RasterizeShapeElement.RangeAttributes.cs) add to a row.
	/// </summary>
	internal static class RKZ
	{
		public static int J(RasterizeSingleShape rasterizer)
		{
			return rasterizer.StartRow;
		}
	}
}
