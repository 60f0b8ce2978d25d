using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANI.J(formula, references) sets item.UsedMeasurementOrFormula: the
	/// template 73, the readable copy of the pooled template 77, gives each formula its reference array
	/// at the same step (the template 52 hands it a formula and its array too).
	/// </summary>
	internal static class ANI
	{
		public static void J(ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references)
		{
			item.UsedMeasurementOrFormula = references;
		}
	}
}
