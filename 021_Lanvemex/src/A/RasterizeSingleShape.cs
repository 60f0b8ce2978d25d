namespace A
{
	/// <summary>
	/// The rasterizer of one single shape, whose instance the form creation state (OVV) carries as
	/// CurrentRasterizeSingleShape. Declared nowhere in the tree; no caller uses a member of it.
	/// </summary>
	internal sealed partial class RasterizeSingleShape
	{
	}
}
