using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZE.J(dimensioning) is dimensioning.FormulaViewModel: the other
	/// source that SingleShapeBusiness.ShapeUpdate.cs and FabricPieceBusiness.ImageCopy.cs take where YZE (IsDependentOnMeasurement) does not hold.
	/// </summary>
	internal static class DZE
	{
		public static ITableItemRefMeasurementOrFormulaBaseViewModel J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.FormulaViewModel;
		}
	}
}
