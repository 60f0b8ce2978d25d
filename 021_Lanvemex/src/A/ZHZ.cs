using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZHZ.J(parameter) is parameter.StitchDensityTo, the reference length of the
	/// stitch density: the numerator of the cm per stitch (A/ShapeLines.LineRecords.cs: ZHZ.J(parameter) /
	/// EHZ.J(parameter)), as in the line object's LinesFromStitches.
	/// </summary>
	internal static class ZHZ
	{
		public static double J(IShapeLineParameter parameter)
		{
			return parameter.StitchDensityTo;
		}
	}
}
