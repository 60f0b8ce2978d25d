namespace A
{
	/// <summary>
	/// The side of a shape element the rasterizer works on (<c>RasterizeShapeElement.amm</c>, the side of an edge item
	/// <c>RasterizeShapeElement.JAV</c>, compared as a byte with hidden constants). The obfuscated callers cast the
	/// values from the constant pool, the readable piece (RasterizeShape, whose Boundary it is)
	/// names Left and Right.
	/// </summary>
	internal enum JDV : byte
	{
		Left,
		Right,
	}
}
