using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CKU.J(item, node, presenter) is item.Load(node, presenter).
	/// TableRefCollection loads a shape line item with its table's presenter, where every other
	/// item kind loads with Load(node); ITableItemRefShapeLine declares the two-argument Load.
	/// </summary>
	internal static class CKU
	{
		public static bool J(ITableItemRefShapeLine item, XElement node, ITableDataPresenter presenter)
		{
			return item.Load(node, presenter);
		}
	}
}
