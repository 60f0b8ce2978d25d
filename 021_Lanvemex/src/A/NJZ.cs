using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NJZ.J(shape) is shape.StitchDensityTo: without a line parameter the shape
	/// lines business (A/ShapeLines.LineRecords.cs) turns stitches into cm by the single shape's density (NJZ/TJZ,
	/// NJZ/YJZ), as with a parameter by its StitchDensityTo/X/Y.
	/// </summary>
	internal static class NJZ
	{
		public static double J(ISingleShape shape)
		{
			return shape.StitchDensityTo;
		}
	}
}
