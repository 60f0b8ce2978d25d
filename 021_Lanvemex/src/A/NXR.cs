using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NXR.J(document) is document.Root: the hot key configuration checks "the
	/// root element's name" and starts its search "at the document root".
	/// </summary>
	internal static class NXR
	{
		public static XElement J(XDocument document)
		{
			return document.Root;
		}
	}
}
