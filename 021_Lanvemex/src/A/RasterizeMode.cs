namespace A
{
	/// <summary>
	/// How the shape rasterizer works (its state's Mode, read by the readable pieces: ShapeGroup adds
	/// default element rows only outside a preview, keeps empty lines only in outline mode, and moves
	/// an edge by a stitch only by default). Default first, so a state starts in it.
	/// </summary>
	internal enum RasterizeMode
	{
		Default,
		Preview,
		Outline,
		// Editing (ShapeElementRasterizer keeps a fill's existing symbols in it).
		Editing,
	}
}
