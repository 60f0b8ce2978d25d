using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZZ.J(lineObject) is lineObject.IsRepeatFactorFixed, written to the line's
	/// IsSteppingFactorFixedForSubLine (A/ShapeLines.LineRecords.cs: ZZZ.J(line, EZZ.J(lineObject))).
	/// </summary>
	internal static class EZZ
	{
		public static bool J(LineObject lineObject)
		{
			return lineObject.IsRepeatFactorFixed;
		}
	}
}
