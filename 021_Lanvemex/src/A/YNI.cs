using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNI.J(curveParameter, width) sets the seam width: the template 73,
	/// the readable copy of the pooled template 77, gives the same step's first number to the line's
	/// Seam.Width; the pooled template hands it to the line's curve parameter (QVZ).
	/// </summary>
	internal static class YNI
	{
		public static void J(ICurveParameterRef parameter, int width)
		{
			parameter.SeamWidth = width;
		}
	}
}
