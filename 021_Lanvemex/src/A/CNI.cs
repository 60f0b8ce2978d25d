using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNI.J(item) is item.CreateSizeSpecificMeasurementOrFormulaData():
	/// the template 73, the readable copy of the pooled template 77, makes the size entry from the item
	/// (New()) at the same step.
	/// </summary>
	internal static class CNI
	{
		public static ISizeSpecificMeasurementOrFormulaData J(ITableItemRefMeasurementOrFormulaBase item)
		{
			return item.CreateSizeSpecificMeasurementOrFormulaData();
		}
	}
}
