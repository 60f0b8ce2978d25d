using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMU.J(ref pair) is pair.Value, the item of an entry that
	/// TableRefCollectionBase.Save checks and saves.
	/// </summary>
	internal static class QMU
	{
		public static FJD J(ref KeyValuePair<Key16, FJD> pair)
		{
			return pair.Value;
		}
	}
}
