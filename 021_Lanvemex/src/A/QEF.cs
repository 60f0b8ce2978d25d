using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QEF.J(item, text) sets item.DataTypeDescription: the template 73,
	/// the readable copy of the pooled template 77, gives the same texts (138242, 144430, ...) to
	/// DataTypeDescription.
	/// </summary>
	internal static class QEF
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, string text)
		{
			item.DataTypeDescription = text;
		}
	}
}
