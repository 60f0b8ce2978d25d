using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EJZ.J(shape) is shape.SingleShapeType: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) recalculates the next line of the same main line only for one kind of single
	/// shape, as ShapeLineBusiness.CalculateCoordinates does "only if not mirrored single shape"
	/// (SingleShapeType.Single).
	/// </summary>
	internal static class EJZ
	{
		public static SingleShapeType J(ISingleShape shape)
		{
			return shape.SingleShapeType;
		}
	}
}
