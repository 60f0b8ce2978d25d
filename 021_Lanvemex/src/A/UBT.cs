using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UBT.J(singleShape) is singleShape.ShapeSizeItemViewModel: its
	/// calls hand it to AEE (GetRefPositionInfoBaseVm), which takes the shape size whose position of a
	/// grading point it gives; the single shape's one member of that type.
	/// </summary>
	internal static class UBT
	{
		public static IShapeSizeItemViewModel J(ISingleShapeViewModel singleShape)
		{
			return singleShape.ShapeSizeItemViewModel;
		}
	}
}
