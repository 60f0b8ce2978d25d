using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BKQ.J(item) is the print item's IsCustomized: MergeFrom keeps an
	/// existing item that passes it and replaces the others by the incoming copy, so a customised
	/// item survives a merge of the defaults.
	/// </summary>
	internal static class BKQ
	{
		public static bool J(BasePrintItem item)
		{
			return item.IsCustomized;
		}
	}
}
