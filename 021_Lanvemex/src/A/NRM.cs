using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NRM.J(task, record) is task.Add(record), the removal record added
	/// to the open transaction (ColumnData.Remove).
	/// </summary>
	internal static class NRM
	{
		public static void J(ITransactionTask task, ITaskItemDataObject record)
		{
			task.Add(record);
		}
	}
}
