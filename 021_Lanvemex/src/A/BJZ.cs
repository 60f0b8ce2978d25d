using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BJZ.J(this, shape, element, table, line, coordinateType, parameter) is the
	/// shape lines' CalculateCoordinates: the shape lines business (A/ShapeLines.LineRecords.cs) recalculates the next
	/// line of the same main line, as ShapeLineBusiness.CalculateCoordinates calls itself there.
	/// </summary>
	internal static class BJZ
	{
		public static bool J(Lanvemex.Vision.Business.ShapeLines owner, ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, Lanvemex.Components.Business.CoordinateType coordinateType, IShapeLineParameter parameter)
		{
			return owner.CalculateCoordinates(shape, shapeElement, shapeLineTable, line, coordinateType, parameter);
		}
	}
}
