using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ITQ.J(dataTaskRef) is dataTaskRef.OldValue. MetaDataRefBase
	/// (M1J.cs) calls it in Process for the value an undo restores.
	/// </summary>
	internal static class ITQ
	{
		public static object J(IDataTaskRef<object> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
