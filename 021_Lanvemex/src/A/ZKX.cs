using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZKX.J(shape) is shape.StartDataRef: RasterizeSingleShape.Commit reads the start's key from it (VCT, an IStartDataRef) and hands it on with the state's pattern.
	/// </summary>
	internal static class ZKX
	{
		public static IStartDataRef J(ISingleShape shape)
		{
			return shape.StartDataRef;
		}
	}
}
