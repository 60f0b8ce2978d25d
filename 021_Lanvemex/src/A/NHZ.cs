using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHZ.J(parameter) is parameter.StitchDensityY: the rows of a line into cm
	/// by ZHZ/NHZ (A/ShapeLines.LineRecords.cs), as the line object's LinesFromStitches does.
	/// </summary>
	internal static class NHZ
	{
		public static double J(IShapeLineParameter parameter)
		{
			return parameter.StitchDensityY;
		}
	}
}
