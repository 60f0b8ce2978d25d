using System.Threading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SPY.J(lockObject, ref lockTaken) is Monitor.Enter(lockObject,
	/// ref lockTaken). MetaDataRefBase (M1J.cs) and the other obfuscated classes call it at the
	/// head of the try block whose finally calls EPY.J(lockObject) when lockTaken is set, the form
	/// the compiler gives a lock statement; the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, locks the same dictionaries.
	/// </summary>
	internal static class SPY
	{
		public static void J(object lockObject, ref bool lockTaken)
		{
			Monitor.Enter(lockObject, ref lockTaken);
		}
	}
}
