using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FYZ.J(this, shape, element, line) is the shape lines'
	/// GetShapeLineParameter: the first step of the shape lines business's coordinate calculation
	/// (A/ShapeLines.LineRecords.cs), as of ShapeLineBusiness.CalculateCoordinates.
	/// </summary>
	internal static class FYZ
	{
		public static IShapeLineParameter J(Lanvemex.Vision.Business.ShapeLines owner, ISingleShape shape, IShapeElement shapeElement, ITableItemRefShapeLine line)
		{
			return owner.GetShapeLineParameter(shape, shapeElement, line);
		}
	}
}
