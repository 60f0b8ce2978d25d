using System.Xml.Linq;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNK.J(node, element) is node.Load(element): the racking correction
	/// item's LoadCurrent (TableItemRefRackingCorrection) loads its main node from n0 and each region node from n1, as the
	/// auxiliary take-down item calls mainNode.Load(xe) and subNode.Load(xe).
	/// </summary>
	internal static class CNK
	{
		public static bool J(TableItemRefNodeRackingCorrection node, XElement element)
		{
			return node.Load(element);
		}
	}
}
