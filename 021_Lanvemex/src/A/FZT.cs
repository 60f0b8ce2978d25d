namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZT.J(text, value, startIndex) is text.LastIndexOf(value,
	/// startIndex): CopyDeployment looks back from before the trailing separator for the one before the
	/// version folder's name.
	/// </summary>
	internal static class FZT
	{
		public static int J(string text, char value, int startIndex)
		{
			return text.LastIndexOf(value, startIndex);
		}
	}
}
