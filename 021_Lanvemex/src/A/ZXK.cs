using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZXK.J(task) is task.OldValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the VCI index's old value on undo, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class ZXK
	{
		public static ushort? J(IDataTaskRef<ushort?> task)
		{
			return task.OldValue;
		}
	}
}
