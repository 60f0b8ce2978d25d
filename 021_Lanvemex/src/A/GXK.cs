using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXK.J(node, schema, element) is node.Save(schema, element): the racking
	/// correction item's Save (TableItemRefRackingCorrection) adds its main node as n0 and each region node as n1, as the auxiliary
	/// take-down item adds mainNode.Save(schema, new XElement(...)).
	/// </summary>
	internal static class GXK
	{
		public static XElement J(TableItemRefNodeRackingCorrection node, IStorageSchema schema, XElement element)
		{
			return node.Save(schema, element);
		}
	}
}
