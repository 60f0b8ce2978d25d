namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CWE.J(owner, rasterizer) is owner.CurrentRasterizeSingleShape =
	/// rasterizer: the single shape's rasterizer (RasterizeSingleShape's constructors) hands itself to the form creation
	/// state, from which the RasterizeShapeElement pieces read it again (CEZ).
	/// </summary>
	internal static class CWE
	{
		public static void J(OVV owner, RasterizeSingleShape rasterizer)
		{
			owner.CurrentRasterizeSingleShape = rasterizer;
		}
	}
}
