using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EXK.J(task) is task.NewValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the VCI index's new value on redo, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class EXK
	{
		public static ushort? J(IDataTaskRef<ushort?> task)
		{
			return task.NewValue;
		}
	}
}
