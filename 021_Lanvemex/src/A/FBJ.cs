using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBJ.J(measurement) is
	/// measurement.SizeSpecificMeasurementOrFormulaCollection: SingleShapeBusiness.ShapeUpdate.cs takes the first of its size-
	/// specific values (ISizeSpecificMeasurementOrFormulaViewModel) that matches the size and reads its
	/// length (ZXF).
	/// </summary>
	internal static class FBJ
	{
		public static ReadOnlyObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel> J(ITableItemRefMeasurementOrFormulaBaseViewModel measurement)
		{
			return measurement.SizeSpecificMeasurementOrFormulaCollection;
		}
	}
}
