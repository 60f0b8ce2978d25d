using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ECY.J(attribute) is the explicit conversion (string)attribute:
	/// the attribute's value, null when the attribute is absent. CommentData reads a colour with it and
	/// tests the text against null: "a missing colour attribute is silently left at its previous
	/// value", while its column, read the same way, is "missing" when the parse fails.
	/// </summary>
	internal static class ECY
	{
		public static string J(XAttribute attribute)
		{
			return (string)attribute;
		}
	}
}
