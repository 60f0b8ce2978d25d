using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZVY.J(enumerator) is enumerator.Current, the element of the
	/// written-out foreach that EVY.J starts and MUJ.J steps.
	/// </summary>
	internal static class ZVY
	{
		public static XElement J(IEnumerator<XElement> enumerator)
		{
			return enumerator.Current;
		}
	}
}
