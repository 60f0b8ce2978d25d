using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AKU.J(dataTaskRef) is dataTaskRef.OldValue. TableRefCollection.
	/// Process takes the item of a remove task with it: Remove records the removed entry as the old
	/// value and null as the new one, "which is what undo uses to put it back".
	/// </summary>
	internal static class AKU
	{
		public static FJD J(Lanvemex.Components.Data.IDataTaskRef<FJD> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
