using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CQG.J(list) is list.GetEnumerator(), the foreach over the snapshot of the
	/// target's items that MultiStepWideningRef.CopyTo removes (BIG.J steps it, HQG.J reads it).
	/// </summary>
	internal static class CQG
	{
		public static List<IMultiStepWideningItemRef>.Enumerator J(List<IMultiStepWideningItemRef> list)
		{
			return list.GetEnumerator();
		}
	}
}
