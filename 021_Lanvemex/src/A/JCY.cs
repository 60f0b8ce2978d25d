using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JCY.J(text) is the conversion of a string to an XName
	/// (XName.Get). Every call gives its result where an XName is taken: the name of a new
	/// XElement, XElement.Attribute, XContainer.Element (McAttribCamFunction.Save/Load).
	/// </summary>
	internal static class JCY
	{
		public static XName J(string name)
		{
			return XName.Get(name);
		}
	}
}
