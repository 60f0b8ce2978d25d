using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RTC.J(enumerator) is enumerator.MoveNext(), the loop condition over the row panel GHC's cells.
	/// </summary>
	internal static class RTC
	{
		public static bool J(IEnumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
