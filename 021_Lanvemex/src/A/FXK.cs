using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXK.J(task) is task.OldValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the item type's old value on undo, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class FXK
	{
		public static TableItemRackingCorrectionType J(IDataTaskRef<TableItemRackingCorrectionType> task)
		{
			return task.OldValue;
		}
	}
}
