using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FCY.J(element, name) is element.Attribute(name). Its result is
	/// an XAttribute, null when absent (XmlAttributeExtensions.GetIntAttribute, M1J's custom metadata
	/// test it against null).
	/// </summary>
	internal static class FCY
	{
		public static XAttribute J(XElement element, XName name)
		{
			return element.Attribute(name);
		}
	}
}
