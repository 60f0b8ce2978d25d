using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NXK.J(ref value) is value.HasValue for a TableItemRefNodesChangeType?: the racking correction item's Process (TableItemRefRackingCorrection) asks whether the task is a node collection
	/// change.
	/// </summary>
	internal static class NXK
	{
		public static bool J(ref TableItemRefNodesChangeType? value)
		{
			return value.HasValue;
		}
	}
}
