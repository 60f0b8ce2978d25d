using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EVY.J(elements) is elements.GetEnumerator(), the start of the
	/// foreach that the obfuscated Load methods (M1J.cs, MultiStepWideningRef.cs, ...) write out
	/// over FVY.J(node), the child elements.
	/// </summary>
	internal static class EVY
	{
		public static IEnumerator<XElement> J(IEnumerable<XElement> elements)
		{
			return elements.GetEnumerator();
		}
	}
}
