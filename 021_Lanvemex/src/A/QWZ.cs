using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QWZ.WH(lineObject) is lineObject.HandKnittingX, written to the line's
	/// LineHandKnittingXInStitches (A/ShapeLines.LineRecords.cs: IWZ.J(line, QWZ.WH(lineObject))).
	/// </summary>
	internal static class QWZ
	{
		public static double WH(LineObject lineObject)
		{
			return lineObject.HandKnittingX;
		}
	}
}
