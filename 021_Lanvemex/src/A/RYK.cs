using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RYK.J(node, value) is node.DirectionNeedleBedRear = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default directionNeedleBedRear in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class RYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, DirectionType value)
		{
			node.DirectionNeedleBedRear = value;
		}
	}
}
