using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OIG.J(widening) is widening.MultiStepWideningItems, the source items that
	/// MultiStepWideningRef.CopyTo copies into the target in order.
	/// </summary>
	internal static class OIG
	{
		public static IEnumerable<IMultiStepWideningItemRef> J(MultiStepWideningRef widening)
		{
			return widening.MultiStepWideningItems;
		}
	}
}
