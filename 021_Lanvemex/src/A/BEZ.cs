
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BEZ.J(context) is context.TargetWidth, the rasterizer
	/// context's (OVV) width in columns: RasterizeSingleShape.Members.cs takes it as its column count, RasterizeShapeElement.ClosuresAndIterators.cs walks its
	/// columns up to it, RasterizeShapeElement.WideningAndFillOptions.cs bounds the last column by it.
	/// </summary>
	internal static class BEZ
	{
		public static int J(OVV context)
		{
			return context.TargetWidth;
		}
	}
}
