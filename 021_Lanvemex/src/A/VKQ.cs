using System;
using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VKQ.WH(item) is the print item's Id. The print item collection matches
	/// items by it (LPY.J, a Guid comparison) when it merges and sets items.
	/// </summary>
	internal static class VKQ
	{
		public static Guid WH(BasePrintItem item)
		{
			return item.Id;
		}
	}
}
