namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHY.J(text, separators) is text.Split(separators); every caller
	/// gives a string and a char array and takes a string array (WindowExtension: "split on a
	/// single separator character").
	/// </summary>
	internal static class JHY
	{
		public static string[] J(string text, char[] separators)
		{
			return text.Split(separators);
		}
	}
}
