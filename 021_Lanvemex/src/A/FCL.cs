using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FCL.J(formula, text) sets item.Description: the template 73, the
	/// readable copy of the pooled template 77, gives the same texts (151776, 152015, ...) to each
	/// formula's Description.
	/// </summary>
	internal static class FCL
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, string text)
		{
			item.Description = text;
		}
	}
}
