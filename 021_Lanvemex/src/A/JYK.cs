using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JYK.J(node, value) is node.DirectionAdditionalBedFront = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default directionAdditionalBedFront in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class JYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, DirectionType value)
		{
			node.DirectionAdditionalBedFront = value;
		}
	}
}
