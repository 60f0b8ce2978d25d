namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHY.J(text, separators) is text.Split(separators): WMV counts
	/// entries, CopyDeployment splits version texts into their parts.
	/// </summary>
	internal static class JHY
	{
		public static string[] J(string text, char[] separators)
		{
			return text.Split(separators);
		}
	}
}
