using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LCZ.WH(lineObject) is lineObject.IsInsertedByBindOff, written to the
	/// line's IsInsertedByBindOffForSubLine (A/ShapeLines.LineRecords.cs: NZZ.J(line, LCZ.WH(lineObject))).
	/// </summary>
	internal static class LCZ
	{
		public static bool WH(LineObject lineObject)
		{
			return lineObject.IsInsertedByBindOff;
		}
	}
}
