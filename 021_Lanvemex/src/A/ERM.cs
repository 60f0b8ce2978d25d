using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ERM.J(record, source) sets record.Reference, the object a column's
	/// removal record names (ColumnData.Remove).
	/// </summary>
	internal static class ERM
	{
		public static void J(ITaskItemDataObject record, object source)
		{
			record.Reference = source;
		}
	}
}
