using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KSZ.J(target, value) is target.Distance = value on an
	/// IMultiStepNarrowingItemRef: MultiStepNarrowingItemRef.CopyTo "copies values through the target's
	/// setters", the shape rasterizer (RasterizeShapeElement) fills the narrowing items it makes.
	/// </summary>
	internal static class KSZ
	{
		public static void J(IMultiStepNarrowingItemRef target, short value)
		{
			target.Distance = value;
		}
	}
}
