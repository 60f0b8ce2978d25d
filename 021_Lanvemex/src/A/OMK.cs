using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OMK.J(task) is task.OldValue, the open instruction the auxiliary
	/// take-down node's Process (TableItemRefNodeTakeDownAuxiliary) applies on undo (BMK.J, the new value, otherwise).
	/// </summary>
	internal static class OMK
	{
		public static TakeDownAuxiliaryOpenInstruction? J(IDataTaskRef<TakeDownAuxiliaryOpenInstruction?> task)
		{
			return task.OldValue;
		}
	}
}
