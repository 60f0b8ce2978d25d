namespace A
{
	/// <summary>
	/// The rasterizer of one single shape, whose instance the form creation state (OVV) carries as
	/// CurrentRasterizeSingleShape: A's RasterizeSingleShape (RasterizeSingleShape.Members.cs, a piece of this class, out with the shape
	/// rasterizer RasterizeShapeElement), which sets it through CWE; the RasterizeShapeElement pieces read it through CEZ.
	/// </summary>
	internal sealed partial class RasterizeSingleShape
	{
	}
}
