namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZUJ.J(value) is value.ToString(). It is called on an enum
	/// (the attribute name of XmlAttributeExtensions), an object value, an XName, a Type and a
	/// StringBuilder, and its result is always taken as a string.
	/// </summary>
	internal static class ZUJ
	{
		public static string J(object value)
		{
			return value.ToString();
		}
	}
}
