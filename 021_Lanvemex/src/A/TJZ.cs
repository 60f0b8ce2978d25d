using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TJZ.J(shape) is shape.StitchDensityX, the divisor of the stitches across
	/// into cm (A/ShapeLines.LineRecords.cs: WWZ.J(line) * (NJZ.J(shape) / TJZ.J(shape))).
	/// </summary>
	internal static class TJZ
	{
		public static double J(ISingleShape shape)
		{
			return shape.StitchDensityX;
		}
	}
}
