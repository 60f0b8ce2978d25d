using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XSQ.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (TableItemRefYarnMeasureWheel: "processType == Undo ? XSQ.J : NSQ.J"), its partner
	/// NSQ.J the new value on redo.
	/// </summary>
	internal static class XSQ
	{
		public static string J(IDataTaskRef<string> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
