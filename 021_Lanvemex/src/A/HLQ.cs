using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HLQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is not 0 (Undo), its
	/// partner WLQ.J the old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class HLQ
	{
		public static KnittingTechnology J(IDataTaskRef<KnittingTechnology> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
