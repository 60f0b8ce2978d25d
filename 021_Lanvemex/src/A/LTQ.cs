using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTQ.J(dataTaskRef) is dataTaskRef.NewValue. MetaDataRefBase
	/// (M1J.cs) calls it in Process for the value a redo sets again.
	/// </summary>
	internal static class LTQ
	{
		public static object J(IDataTaskRef<object> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
