using System.Collections.Generic;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZQ.J(ref enumerator) is enumerator.Current, one of MultiStepWideningRef's
	/// widening steps.
	/// </summary>
	internal static class VZQ
	{
		public static MultiStepWideningItemRef J(ref List<MultiStepWideningItemRef>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
