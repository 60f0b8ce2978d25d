using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIF.J(source) is
	/// source.TableItemMeasurementOrFormulaBaseViewModel.
	/// ShapeSizeItemSource.HasMeasurementOrFormula calls it to tell whether the measurement or
	/// formula constructor built the object, the only one that sets that field.
	/// </summary>
	internal static class WIF
	{
		public static ITableItemRefMeasurementOrFormulaBaseViewModel J(ShapeSizeItemSource source)
		{
			return source.TableItemMeasurementOrFormulaBaseViewModel;
		}
	}
}
