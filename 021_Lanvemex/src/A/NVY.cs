using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NVY.J(node) is node.Attributes(). The control data Load methods
	/// enumerate it (XVY.J, TVY.J) as the readable copy Vision/ControlDataComb.cs enumerates
	/// node.Attributes().
	/// </summary>
	internal static class NVY
	{
		public static IEnumerable<XAttribute> J(XElement node)
		{
			return node.Attributes();
		}
	}
}
