using System.Collections.Generic;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OZQ.J(items, item) is items.Remove(item): MultiStepWideningRef.Delete
	/// MultiStepWideningItem takes a step out of its list.
	/// </summary>
	internal static class OZQ
	{
		public static void J(List<MultiStepWideningItemRef> items, MultiStepWideningItemRef item)
		{
			items.Remove(item);
		}
	}
}
