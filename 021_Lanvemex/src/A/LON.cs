using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LON.J(lineObject) is lineObject.StepX: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) writes a line part to a line through RHZ.J(line, LON.J(lineObject)), RHZ being
	/// the line's LineSteppingXInStitches, as the line object's CoordinatesToShapeLine writes StepX.
	/// </summary>
	internal static class LON
	{
		public static int J(LineObject lineObject)
		{
			return lineObject.StepX;
		}
	}
}
