using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside JNQ.J's old value for undo (the data items' Process, TableItemRefYarnMeasureWheel, TableItemRefFabricPiece, TableItemRefNodeTakeDownAuxiliary).
	/// </summary>
	internal static class YNQ
	{
		public static Key16 J(IDataTaskRef<Key16> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
