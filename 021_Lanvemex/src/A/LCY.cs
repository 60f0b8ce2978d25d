namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LCY.J(text) is text.ToLowerInvariant(). XmlAttributeExtensions.
	/// GetIntAttribute tries an attribute's name "in two further case or spelling variants" (LCY, then
	/// SCY) before it counts as missing: the name in lower case, then in upper case.
	/// </summary>
	internal static class LCY
	{
		public static string J(string text)
		{
			return text.ToLowerInvariant();
		}
	}
}
