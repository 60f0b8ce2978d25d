using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LWZ.WH(lineObject) is lineObject.HandKnittingY, written to the line's
	/// LineHandKnittingYInCourses (A/ShapeLines.LineRecords.cs: SWZ.J(line, LWZ.WH(lineObject))).
	/// </summary>
	internal static class LWZ
	{
		public static double WH(LineObject lineObject)
		{
			return lineObject.HandKnittingY;
		}
	}
}
