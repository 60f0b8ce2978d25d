using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DCY.J(element, name, value) is element.SetAttributeValue(name, value).
	/// XmlAttributeExtensions.SetAttribute writes an attribute with it (a null value written as an
	/// empty string, not omitted, as SetAttributeValue would), and the control data Save methods
	/// write their version and value attributes with it, which their Load reads back by the same name.
	/// </summary>
	internal static class DCY
	{
		public static void J(XElement element, XName name, object value)
		{
			element.SetAttributeValue(name, value);
		}
	}
}
