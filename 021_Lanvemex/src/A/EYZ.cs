using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EYZ.J(this, table, element, line, onlyExisting) is the shape lines'
	/// GetParentMainLine: the shape lines business (A/ShapeLines.LineRecords.cs) builds the connected line object only
	/// where it "found a real key", as ShapeLineBusiness.CalculateCoordinates does with
	/// GetParentMainLine(shapeLineTable, shapeElement, line, true).
	/// </summary>
	internal static class EYZ
	{
		public static Key16 J(ShapeLines owner, ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyExisting)
		{
			return ShapeLines.GetParentMainLine(shapeLineTable, shapeElement, line, onlyExisting);
		}
	}
}
