using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YZE.J(dimensioning) is dimensioning.IsDependentOnMeasurement:
	/// SingleShapeBusiness.ShapeUpdate.cs and FabricPieceBusiness.ImageCopy.cs take the dimensioning's measurement (JZE) when it is set, else its formula
	/// (DZE), as the grading view reads MeasurementViewModel under IsDependentOnMeasurement.
	/// </summary>
	internal static class YZE
	{
		public static bool J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.IsDependentOnMeasurement;
		}
	}
}
