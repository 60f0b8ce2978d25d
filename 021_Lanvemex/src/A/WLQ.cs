using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WLQ.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is 0 (Undo), its
	/// partner HLQ.J the new value on redo, as JNQ/YNQ do for a key.
	/// </summary>
	internal static class WLQ
	{
		public static KnittingTechnology J(IDataTaskRef<KnittingTechnology> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
