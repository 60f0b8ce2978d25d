using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LSZ.J(target, value) is target.Side = value on an
	/// IMultiStepNarrowingItemRef: MultiStepNarrowingItemRef.CopyTo "copies values through the target's
	/// setters", the shape rasterizer (RasterizeShapeElement) fills the narrowing items it makes.
	/// </summary>
	internal static class LSZ
	{
		public static void J(IMultiStepNarrowingItemRef target, MultiStepSide value)
		{
			target.Side = value;
		}
	}
}
