using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VYK.J(node, value) is node.DirectionAdditionalBedRight = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default directionAdditionalBedRight in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class VYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, DirectionType value)
		{
			node.DirectionAdditionalBedRight = value;
		}
	}
}
