using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIG.J(ref enumerator) is enumerator.MoveNext() over the snapshot of the
	/// target's items in MultiStepWideningRef.CopyTo.
	/// </summary>
	internal static class BIG
	{
		public static bool J(ref List<IMultiStepWideningItemRef>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
