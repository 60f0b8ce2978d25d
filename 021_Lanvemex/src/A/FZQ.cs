using System.Collections.Generic;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZQ.J(items, item) is items.Add(item): MultiStepWideningRef appends an
	/// added or loaded widening step to its list.
	/// </summary>
	internal static class FZQ
	{
		public static void J(List<MultiStepWideningItemRef> items, MultiStepWideningItemRef item)
		{
			items.Add(item);
		}
	}
}
