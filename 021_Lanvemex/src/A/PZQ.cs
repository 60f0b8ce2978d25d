using System.Collections.Generic;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZQ.J(ref enumerator) is enumerator.MoveNext() over MultiStepWideningRef's
	/// widening steps.
	/// </summary>
	internal static class PZQ
	{
		public static bool J(ref List<MultiStepWideningItemRef>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
