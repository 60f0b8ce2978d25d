using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VBF.J(curveParameter, cornerType) sets the seam's corner type: the
	/// template 73, the readable copy of the pooled template 77, gives the same step's second number to
	/// the line's Seam.CornerType.
	/// </summary>
	internal static class VBF
	{
		public static void J(ICurveParameterRef parameter, int cornerType)
		{
			parameter.SeamCornerType = cornerType;
		}
	}
}
