namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZCY.J(text, ref result) is int.TryParse(text, out result) (the
	/// obfuscator turned the out into a ref). XmlAttributeExtensions.GetIntAttribute reports "a parse
	/// failure" to the file report and returns 0.
	/// </summary>
	internal static class ZCY
	{
		public static bool J(string text, ref int result)
		{
			return int.TryParse(text, out result);
		}
	}
}
