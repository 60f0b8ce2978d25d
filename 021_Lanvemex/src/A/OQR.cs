using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OQR.J(name) is new XElement(name). MetaDataRefBase (M1J.cs)
	/// calls it for the element of a metadata kind and of a custom metadata entry, where the
	/// readable copy of the same store, Vision/Data/PatternData/MetaData.cs, creates new
	/// XElement(property.ToString()) and new XElement(item.Key).
	/// </summary>
	internal static class OQR
	{
		public static XElement J(XName name)
		{
			return new XElement(name);
		}
	}
}
