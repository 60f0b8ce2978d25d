namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YKZ.J(state) is the state's IsRangeAttributeInLineOfShape: the range attribute piece of the shape rasterizer (A/RasterizeShapeElement.RangeAttributes.cs, JH) has nothing to work on without one.
	/// </summary>
	internal static class YKZ
	{
		public static bool J(OVV state)
		{
			return state.IsRangeAttributeInLineOfShape;
		}
	}
}
