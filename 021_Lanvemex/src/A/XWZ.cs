using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XWZ.WH(lineObject) is lineObject.IsHandKnittingSubstitutionRow, written to
	/// the line's IsHandKnittingSubstitutionRowForSubLine (A/ShapeLines.LineRecords.cs: TWZ.J(line,
	/// XWZ.WH(lineObject))).
	/// </summary>
	internal static class XWZ
	{
		public static bool WH(LineObject lineObject)
		{
			return lineObject.IsHandKnittingSubstitutionRow;
		}
	}
}
