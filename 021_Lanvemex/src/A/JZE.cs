using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZE.J(dimensioning) is dimensioning.MeasurementViewModel: the
	/// measurement that SingleShapeBusiness.ShapeUpdate.cs and FabricPieceBusiness.ImageCopy.cs take where YZE (IsDependentOnMeasurement) holds.
	/// </summary>
	internal static class JZE
	{
		public static ITableItemRefMeasurementOrFormulaBaseViewModel J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.MeasurementViewModel;
		}
	}
}
