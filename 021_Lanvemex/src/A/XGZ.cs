using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XGZ.J(shape) is shape.UseStart: RasterizeSingleShape.Commit writes the start (read through ZKX, StartDataRef) only where the shape uses one.
	/// </summary>
	internal static class XGZ
	{
		public static bool J(ISingleShape shape)
		{
			return shape.UseStart;
		}
	}
}
