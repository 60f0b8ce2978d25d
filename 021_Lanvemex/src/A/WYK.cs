using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WYK.J(node, value) is node.OverrackingNeedleBedRear = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default overrackingNeedleBedRear in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class WYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, sbyte value)
		{
			node.OverrackingNeedleBedRear = value;
		}
	}
}
