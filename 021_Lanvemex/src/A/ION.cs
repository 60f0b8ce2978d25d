using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ION.J(lineObject) is lineObject.StepY, written to the line's
	/// LineSteppingYInStitches (A/ShapeLines.LineRecords.cs: YHZ.J(line, ION.J(lineObject))).
	/// </summary>
	internal static class ION
	{
		public static int J(LineObject lineObject)
		{
			return lineObject.StepY;
		}
	}
}
