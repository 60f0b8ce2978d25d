using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SSZ.J(target, value) is target.Index = value on an
	/// IMultiStepNarrowingItemRef: MultiStepNarrowingItemRef.CopyTo "copies values through the target's
	/// setters", the shape rasterizer (RasterizeShapeElement) fills the narrowing items it makes.
	/// </summary>
	internal static class SSZ
	{
		public static void J(IMultiStepNarrowingItemRef target, ushort value)
		{
			target.Index = value;
		}
	}
}
