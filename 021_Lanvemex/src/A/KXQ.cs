using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXQ.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (as TableItemRefYarnMeasureWheel and TableItemRefFabricPiece take LKM.J's old value), its partner GXQ.J the new value on redo.
	/// </summary>
	internal static class KXQ
	{
		public static ushort J(IDataTaskRef<ushort> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
