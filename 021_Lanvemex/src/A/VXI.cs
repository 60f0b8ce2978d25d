using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VXI.J(record) is record.Type, the modification an undo record
	/// holds.
	/// </summary>
	internal static class VXI
	{
		public static TransactionModification J(ITaskItemDataObject record)
		{
			return record.Type;
		}
	}
}
