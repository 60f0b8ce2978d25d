using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZL.J(node) is node.HasAttributes. The control data Save methods
	/// return null for a node "rejected by CZL.J": one that got no attributes (an empty value
	/// writes none).
	/// </summary>
	internal static class CZL
	{
		public static bool J(XElement node)
		{
			return node.HasAttributes;
		}
	}
}
