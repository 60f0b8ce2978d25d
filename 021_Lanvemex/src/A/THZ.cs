using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: THZ.WH(lineObject) is lineObject.Parameter: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) builds the connected line's object with the parameter of the line's own
	/// (ZYZ.J(..., THZ.WH(lineObject))), as ShapeLineBusiness.CalculateCoordinates passes lineObject.Parameter.
	/// </summary>
	internal static class THZ
	{
		public static IShapeLineParameter WH(LineObject lineObject)
		{
			return lineObject.Parameter;
		}
	}
}
