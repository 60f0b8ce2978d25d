
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LEZ.J(context) is context.Is1x1Technic. The rasterizer pieces
	/// double the fill widths when it holds (RasterizeShapeElement.WideningAndFillOptions.cs) and fill only every second column from the
	/// element (RasterizeShapeElement.ClosuresAndIterators.cs), the 1x1 technic's needle pattern; the context's one flag of that kind.
	/// </summary>
	internal static class LEZ
	{
		public static bool J(OVV context)
		{
			return context.Is1x1Technic;
		}
	}
}
