using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FVL.J(node, value) is node.SystemNumber = value: the auxiliary take-down
	/// node's CopyTo (TableItemRefNodeTakeDownAuxiliary) gives its system number to the target with it, and the dampening data import sets a
	/// node's value read from the file.
	/// </summary>
	internal static class FVL
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.SystemNumber = value;
		}
	}
}
