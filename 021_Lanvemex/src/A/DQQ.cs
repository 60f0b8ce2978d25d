using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DQQ.WH(item, schema, node) is the print item's Save into a new node;
	/// the collection's Save adds what it returns (KQR.J) for each item kind.
	/// </summary>
	internal static class DQQ
	{
		public static XElement WH(BasePrintItem item, IStorageSchema schema, XElement node)
		{
			return item.Save(schema, node);
		}
	}
}
