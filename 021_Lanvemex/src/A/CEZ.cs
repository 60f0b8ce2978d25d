namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CEZ.J(context) is context.CurrentRasterizeSingleShape, the rasterizer
	/// of the single shape (RasterizeSingleShape) that hands itself to the state as it is made (CWE.J(owner, this)): the
	/// RasterizeShapeElement pieces read its line table and elements through it, ShapeToForm its elements, lines and marks.
	/// </summary>
	internal static class CEZ
	{
		public static RasterizeSingleShape J(OVV context)
		{
			return context.CurrentRasterizeSingleShape;
		}
	}
}
