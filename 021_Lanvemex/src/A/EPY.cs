using System.Threading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EPY.J(lockObject) is Monitor.Exit(lockObject), the finally of
	/// the lock statement that SPY.J opens (MetaDataRefBase in M1J.cs and the other obfuscated
	/// classes).
	/// </summary>
	internal static class EPY
	{
		public static void J(object lockObject)
		{
			Monitor.Exit(lockObject);
		}
	}
}
