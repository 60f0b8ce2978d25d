using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XXK.J(ref value) is value.Value for a TableItemRefNodesChangeType: the racking correction item's Process (TableItemRefRackingCorrection) switches on the node change kind.
	/// </summary>
	internal static class XXK
	{
		public static TableItemRefNodesChangeType J(ref TableItemRefNodesChangeType? value)
		{
			return value.Value;
		}
	}
}
