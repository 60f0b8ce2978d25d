using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NVL.J(node, value) is node.RotationSpeed = value: the auxiliary take-down
	/// node's CopyTo (TableItemRefNodeTakeDownAuxiliary) gives its rotation speed to the target with it, and the dampening data import sets a
	/// node's value read from the file.
	/// </summary>
	internal static class NVL
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.RotationSpeed = value;
		}
	}
}
