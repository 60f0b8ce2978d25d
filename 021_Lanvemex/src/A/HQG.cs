using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HQG.J(ref enumerator) is enumerator.Current, the target's item that
	/// MultiStepWideningRef.CopyTo removes (WQG.J).
	/// </summary>
	internal static class HQG
	{
		public static IMultiStepWideningItemRef J(ref List<IMultiStepWideningItemRef>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
