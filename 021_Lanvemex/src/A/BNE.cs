using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BNE.J(ref parameter, measurement) sets parameter.TableItemMeasurementOrFormulaViewModel: FabricPieceBusiness.ImageCopy.cs fills a
	/// new dimensioning parameter (a struct, hence the ref) with the copied dimensioning's measurement, first of
	/// the six setters (ONE, UNE, GNE, MNE, INE) it calls in the order of the struct's properties.
	/// </summary>
	internal static class BNE
	{
		public static void J(ref NewDimensioningParameter parameter, ITableItemRefMeasurementOrFormulaBaseViewModel measurement)
		{
			parameter.TableItemMeasurementOrFormulaViewModel = measurement;
		}
	}
}
