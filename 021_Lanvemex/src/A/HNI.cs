using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNI.J(item, entry) is
	/// item.AddSizeSpecificMeasurementOrFormulaData(entry): the template 73, the readable copy of the
	/// pooled template 77, attaches the entry (SetMeasurementOrFormulaData) at the same step.
	/// </summary>
	internal static class HNI
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data)
		{
			item.AddSizeSpecificMeasurementOrFormulaData(data);
		}
	}
}
