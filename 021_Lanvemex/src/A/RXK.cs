using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RXK.J(task) is task.OldValue: the racking correction item's Process
	/// (TableItemRefRackingCorrection) takes the node's old value of a removed node, as the auxiliary take-down item's Process does.
	/// </summary>
	internal static class RXK
	{
		public static TableItemRefNodeRackingCorrection J(IDataTaskRef<TableItemRefNodeRackingCorrection> task)
		{
			return task.OldValue;
		}
	}
}
