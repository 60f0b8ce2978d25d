using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DXI.J(record) is record.Reference, the object an undo record names
	/// (the state, a row, a column or a cell change).
	/// </summary>
	internal static class DXI
	{
		public static object J(ITaskItemDataObject record)
		{
			return record.Reference;
		}
	}
}
