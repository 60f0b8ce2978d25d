using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRM.J(record, modification) sets record.Type (ColumnData.Remove).
	/// </summary>
	internal static class FRM
	{
		public static void J(ITaskItemDataObject record, TransactionModification modification)
		{
			record.Type = modification;
		}
	}
}
