using System.Runtime.Remoting;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ETQ.J(handle) is handle.Unwrap(). MetaDataRefBase (M1J.cs)
	/// calls it on the handle that FTQ.J (Activator.CreateInstance) answers, and casts the result
	/// to CustomMetaData.
	/// </summary>
	internal static class ETQ
	{
		public static object J(ObjectHandle handle)
		{
			return handle.Unwrap();
		}
	}
}
