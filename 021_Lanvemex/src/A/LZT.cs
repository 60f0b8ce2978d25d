namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZT.J(text) is int.Parse(text): CopyDeployment's FormatVersion
	/// writes each part of the version as a number in the same format as the folders' parts.
	/// </summary>
	internal static class LZT
	{
		public static int J(string text)
		{
			return int.Parse(text);
		}
	}
}
