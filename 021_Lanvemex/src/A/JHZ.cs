using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHZ.WH(lineObject) is lineObject.StepRepeat, written to the line's
	/// SteppingFactor (A/ShapeLines.LineRecords.cs: DHZ.J(line, JHZ.WH(lineObject))).
	/// </summary>
	internal static class JHZ
	{
		public static ushort WH(LineObject lineObject)
		{
			return lineObject.StepRepeat;
		}
	}
}
