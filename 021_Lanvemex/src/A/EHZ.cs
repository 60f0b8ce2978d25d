using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHZ.J(parameter) is parameter.StitchDensityX: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) turns a line's stitches across into cm by ZHZ/EHZ, as the line object's
	/// LinesFromStitches does (StitchX * StitchDensityTo / StitchDensityX).
	/// </summary>
	internal static class EHZ
	{
		public static double J(IShapeLineParameter parameter)
		{
			return parameter.StitchDensityX;
		}
	}
}
