using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NAWH.J(flags) is ShapeFlagsExt.IsShortenFlags, as the readable pieces (RasterizeShape) call it on the same shape flags rows.
	/// </summary>
	internal static class NAWH
	{
		public static bool J(ShapeFlags flags)
		{
			return ShapeFlagsExt.IsShortenFlags(flags);
		}
	}
}
