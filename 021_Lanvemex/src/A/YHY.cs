namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YHY.J(text) is string.IsNullOrEmpty(text). WindowExtension
	/// returns early "with no stored string", and BMV writes a comment only where it is not empty.
	/// </summary>
	internal static class YHY
	{
		public static bool J(string text)
		{
			return string.IsNullOrEmpty(text);
		}
	}
}
