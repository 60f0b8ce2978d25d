using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AYK.J(node, value) is node.SpeedNeedleBedRear = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default speedNeedleBedRear in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class AYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, byte value)
		{
			node.SpeedNeedleBedRear = value;
		}
	}
}
