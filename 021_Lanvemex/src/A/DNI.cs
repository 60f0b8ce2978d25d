using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNI.J(table) is table.CreateItem(): the template 73, the readable
	/// copy of the pooled template 77, takes a new measurement from its table (New()) at the same step;
	/// the item joins the table through AUV.
	/// </summary>
	internal static class DNI
	{
		public static ITableItemRefMeasurement J(ITableRefMeasurement table)
		{
			return table.CreateItem();
		}
	}
}
