using System.Xml.Linq;
using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JQQ.WH(item, node) is the print item's Load: the collection's Load
	/// stops at the first child that fails it ("a child that fails to load stops the whole load").
	/// </summary>
	internal static class JQQ
	{
		public static bool WH(BasePrintItem item, XElement node)
		{
			return item.Load(node);
		}
	}
}
