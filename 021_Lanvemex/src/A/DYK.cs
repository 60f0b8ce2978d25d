using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DYK.J(node, value) is node.DirectionAdditionalBedLeft = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default directionAdditionalBedLeft in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class DYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, DirectionType value)
		{
			node.DirectionAdditionalBedLeft = value;
		}
	}
}
