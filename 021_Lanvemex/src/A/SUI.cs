using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SUI.J(node) is node.HasElements. TableRefCollectionBase.Save:
	/// "a node with no written children gets no version attribute and is dropped by returning null".
	/// </summary>
	internal static class SUI
	{
		public static bool J(XElement node)
		{
			return node.HasElements;
		}
	}
}
