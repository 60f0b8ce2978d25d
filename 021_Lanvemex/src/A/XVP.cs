namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XVP.J(text) is text.Length, compared with a stored length (the key) and with 0 (the assembly path).
	/// </summary>
	internal static class XVP
	{
		public static int J(string text)
		{
			return text.Length;
		}
	}
}
