using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TVL.J(node, value) is node.Pressure = value: the auxiliary take-down
	/// node's CopyTo (TableItemRefNodeTakeDownAuxiliary) gives its pressure to the target with it, and the dampening data import sets a
	/// node's value read from the file.
	/// </summary>
	internal static class TVL
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.Pressure = value;
		}
	}
}
