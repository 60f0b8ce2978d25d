using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AWX.J(singleShape) is singleShape.ShapeDataViewModel: its calls go
	/// on through XBJ (the grading data), DDT (its grading properties) and YYE (its control
	/// dimensioning table), which the shape data view model holds.
	/// </summary>
	internal static class AWX
	{
		public static IShapeDataViewModel J(ISingleShapeViewModel singleShape)
		{
			return singleShape.ShapeDataViewModel;
		}
	}
}
