using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CBF.J(curveParameter, offset) sets the seam offset: the template
	/// 73, the readable copy of the pooled template 77, gives the same step's third number to the
	/// line's Seam.Offset.
	/// </summary>
	internal static class CBF
	{
		public static void J(ICurveParameterRef parameter, int offset)
		{
			parameter.SeamOffset = offset;
		}
	}
}
