using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XVY.J(attributes) is attributes.GetEnumerator(), the start of
	/// the foreach over a node's attributes (NVY.J) that the control data Load methods write out.
	/// </summary>
	internal static class XVY
	{
		public static IEnumerator<XAttribute> J(IEnumerable<XAttribute> attributes)
		{
			return attributes.GetEnumerator();
		}
	}
}
