using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZL.J(node) is node.HasAttributes. The control data's Save
	/// returns null for a node it wrote no attribute to, and JDD and XMD test it beside SUI.J
	/// (HasElements) to drop a node with neither.
	/// </summary>
	internal static class CZL
	{
		public static bool J(XElement node)
		{
			return node.HasAttributes;
		}
	}
}
