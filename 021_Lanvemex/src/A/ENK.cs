using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ENK.J(task) is task.OldValue, which the auxiliary take-down node's
	/// Process (TableItemRefNodeTakeDownAuxiliary) applies on undo, where it applies FNK.J (NewValue) otherwise, as the other data's Process do.
	/// </summary>
	internal static class ENK
	{
		public static byte? J(IDataTaskRef<byte?> task)
		{
			return task.OldValue;
		}
	}
}
