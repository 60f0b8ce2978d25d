using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DWY.J(singleShape) is singleShape.TableShapeMarkViewModel:
	/// SingleShapeBusiness.ShapeUpdate.cs returns its data table (PUE) as the single shape's "TableRefShapeMark", and SingleShapeBusiness.KnittingRangeConversion.cs
	/// filters its marks (VWY).
	/// </summary>
	internal static class DWY
	{
		public static ITableShapeMarkViewModel J(ISingleShapeViewModel singleShape)
		{
			return singleShape.TableShapeMarkViewModel;
		}
	}
}
