using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNQ.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (TableItemRefYarnMeasureWheel: "processType == Undo ? JNQ.J : YNQ.J"), its partner
	/// YNQ.J the new value on redo.
	/// </summary>
	internal static class JNQ
	{
		public static Key16 J(IDataTaskRef<Key16> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
