using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SRM.J(task, client) is task.CreateDataObjectElement(client), the
	/// undo record of a column's removal made for its state (ColumnData.Remove).
	/// </summary>
	internal static class SRM
	{
		public static ITaskItemDataObject J(ITransactionTask task, ITransactionClient client)
		{
			return task.CreateDataObjectElement(client);
		}
	}
}
