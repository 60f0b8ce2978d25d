using System.Collections.Generic;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZQ.J(items) is items.GetEnumerator(), the foreach over the widening steps
	/// that MultiStepWideningRef's SetModifyEnqueue and Save write out (PZQ.J steps it, VZQ.J reads it).
	/// </summary>
	internal static class DZQ
	{
		public static List<MultiStepWideningItemRef>.Enumerator J(List<MultiStepWideningItemRef> items)
		{
			return items.GetEnumerator();
		}
	}
}
