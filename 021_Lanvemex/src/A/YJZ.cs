using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YJZ.J(shape) is shape.StitchDensityY, the divisor of the rows into cm
	/// (A/ShapeLines.LineRecords.cs: OBN.J(line) * (NJZ.J(shape) / YJZ.J(shape))).
	/// </summary>
	internal static class YJZ
	{
		public static double J(ISingleShape shape)
		{
			return shape.StitchDensityY;
		}
	}
}
