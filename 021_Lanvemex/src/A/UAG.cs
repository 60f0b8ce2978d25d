using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UAG.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is not 0 (Undo), its
	/// partner GAG.J the old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class UAG
	{
		public static byte J(IDataTaskRef<byte> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
