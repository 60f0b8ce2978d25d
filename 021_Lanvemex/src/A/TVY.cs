using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TVY.J(enumerator) is enumerator.Current, the attribute of the
	/// written-out foreach over a node's attributes (XVY.J starts it, MUJ.J steps it).
	/// </summary>
	internal static class TVY
	{
		public static XAttribute J(IEnumerator<XAttribute> enumerator)
		{
			return enumerator.Current;
		}
	}
}
