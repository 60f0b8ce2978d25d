using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FVY.J(node) is node.Elements(). The obfuscated Load methods
	/// enumerate its answer (EVY.J, GetEnumerator, foreach) for the child elements of the node, as
	/// the readable copy Vision/Data/PatternData/MetaData.cs does with
	/// customMetaDataNode.Elements().
	/// </summary>
	internal static class FVY
	{
		public static IEnumerable<XElement> J(XElement node)
		{
			return node.Elements();
		}
	}
}
