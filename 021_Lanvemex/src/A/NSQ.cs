using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NSQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside XSQ.J's old value for undo (the data items' Process, TableItemRefYarnMeasureWheel, TableItemRefFabricPiece, TableItemRefNodeTakeDownAuxiliary).
	/// </summary>
	internal static class NSQ
	{
		public static string J(IDataTaskRef<string> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
