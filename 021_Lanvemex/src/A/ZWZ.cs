using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZWZ.WH(lineObject) is lineObject.IsHandKnittingSuppressFirstY, written to
	/// the line's IsHandKnittingSuppressFirstYForSubLine (A/ShapeLines.LineRecords.cs: NWZ.J(line,
	/// ZWZ.WH(lineObject))).
	/// </summary>
	internal static class ZWZ
	{
		public static bool WH(LineObject lineObject)
		{
			return lineObject.IsHandKnittingSuppressFirstY;
		}
	}
}
