using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YYZ.J(this, element, table, line, mode) is the shape lines'
	/// SetDataItemChanged(element, table, line), which takes no mode: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) calls it after writing a line, "again for the parent because its values were
	/// overwritten", as ShapeLineBusiness.CalculateCoordinates does after SetLineObject.
	/// </summary>
	internal static class YYZ
	{
		public static void J(ShapeLines owner, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine line, int mode)
		{
			ShapeLines.SetDataItemChanged(shapeElement, shapeLineTable, line);
		}
	}
}
