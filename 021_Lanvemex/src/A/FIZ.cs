namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIZ.J(rasterizer, kind) sets the outline rasterizer's StepKind,
	/// as RasterizeShapeElement.WideningAndFillOptions's actb sets it before the sides are handed over.
	/// </summary>
	internal static class FIZ
	{
		public static void J(UDV rasterizer, RDV kind)
		{
			rasterizer.StepKind = kind;
		}
	}
}
