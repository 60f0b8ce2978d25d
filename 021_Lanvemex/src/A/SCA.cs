namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SCA.J(text, start, length) is text.Substring(start, length), the cut of the runtime version at the position HIA finds.
	/// </summary>
	internal static class SCA
	{
		public static string J(string text, int startIndex, int length)
		{
			return text.Substring(startIndex, length);
		}
	}
}
