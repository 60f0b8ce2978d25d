namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QVY.J(text, startIndex) is text.Substring(startIndex):
	/// CopyDeployment's version text after the last separator, HotkeyConfiguration's name after its
	/// index.
	/// </summary>
	internal static class QVY
	{
		public static string J(string text, int startIndex)
		{
			return text.Substring(startIndex);
		}
	}
}
