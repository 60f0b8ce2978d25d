using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SXK.J(task) is task.NewValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the item type's new value on redo, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class SXK
	{
		public static TableItemRackingCorrectionType J(IDataTaskRef<TableItemRackingCorrectionType> task)
		{
			return task.NewValue;
		}
	}
}
