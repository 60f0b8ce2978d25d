using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ISZ.J(target, value) is target.ShapeOverlapWidthNarrowing = value on an
	/// IMultiStepNarrowingItemRef: MultiStepNarrowingItemRef.CopyTo "copies values through the target's
	/// setters", the shape rasterizer (RasterizeShapeElement) fills the narrowing items it makes.
	/// </summary>
	internal static class ISZ
	{
		public static void J(IMultiStepNarrowingItemRef target, ShapeOverlapWidthNarrowing value)
		{
			target.ShapeOverlapWidthNarrowing = value;
		}
	}
}
