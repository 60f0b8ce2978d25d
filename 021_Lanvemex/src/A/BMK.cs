using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BMK.J(task) is task.NewValue, the open instruction the auxiliary
	/// take-down node's Process (TableItemRefNodeTakeDownAuxiliary) applies on redo (OMK.J, the old value, on undo).
	/// </summary>
	internal static class BMK
	{
		public static TakeDownAuxiliaryOpenInstruction? J(IDataTaskRef<TakeDownAuxiliaryOpenInstruction?> task)
		{
			return task.NewValue;
		}
	}
}
