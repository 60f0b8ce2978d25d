using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XYZ.J(lineObject, line, coordinateType) is line.SetLineObject(lineObject,
	/// coordinateType): the shape lines business (A/ShapeLines.LineRecords.cs) writes the calculated line object back
	/// to the line, as the readable ShapeLineBusiness.CalculateCoordinates does at the same step.
	/// </summary>
	internal static class XYZ
	{
		public static void J(LineObject lineObject, ITableItemRefShapeLine line, CoordinateType coordinateType)
		{
			line.SetLineObject(lineObject, coordinateType);
		}
	}
}
