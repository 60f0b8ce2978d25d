using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IMU.J(ref enumerator) is enumerator.MoveNext(), the condition of
	/// the foreach over the entries that TableRefCollectionBase.Save writes out.
	/// </summary>
	internal static class IMU
	{
		public static bool J(ref Dictionary<Key16, FJD>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
