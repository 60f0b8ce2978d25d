using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FNK.J(task) is task.NewValue, which the auxiliary take-down node's
	/// Process (TableItemRefNodeTakeDownAuxiliary) applies on redo (ENK.J, the old value, on undo).
	/// </summary>
	internal static class FNK
	{
		public static byte? J(IDataTaskRef<byte?> task)
		{
			return task.NewValue;
		}
	}
}
