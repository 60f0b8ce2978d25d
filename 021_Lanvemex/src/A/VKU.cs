using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VKU.J(dataTaskRef) is dataTaskRef.NewValue. TableRefCollection.
	/// Process takes the item of an add task with it: Add records null as the old value and the
	/// added entry as the new one.
	/// </summary>
	internal static class VKU
	{
		public static FJD J(Lanvemex.Components.Data.IDataTaskRef<FJD> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
