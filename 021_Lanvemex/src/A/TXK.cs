using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TXK.J(task) is task.NewValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the node's new value of an added node, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class TXK
	{
		public static TableItemRefNodeRackingCorrection J(IDataTaskRef<TableItemRefNodeRackingCorrection> task)
		{
			return task.NewValue;
		}
	}
}
