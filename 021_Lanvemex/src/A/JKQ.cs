using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JKQ.J(item) is the print item's LanvemexClone: the print item
	/// collection's MergeFrom takes a copy of an incoming item before it attaches it.
	/// </summary>
	internal static class JKQ
	{
		public static BasePrintItem J(BasePrintItem item)
		{
			return item.LanvemexClone();
		}
	}
}
