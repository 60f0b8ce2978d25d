using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HKK.J(node, value) is node.RotationSpeed = value: the auxiliary take-down
	/// node's Process (TableItemRefNodeTakeDownAuxiliary) replays an undo step of its rotation speed through the setter, in the case of that property.
	/// </summary>
	internal static class HKK
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.RotationSpeed = value;
		}
	}
}
