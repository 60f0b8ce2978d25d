namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FAY.WH(text) is text.Length: compared with 0 for an empty path or
	/// text (StrongNameValidator, McJacImportExport) and the end from which CopyDeployment looks back for a
	/// separator.
	/// </summary>
	internal static class FAY
	{
		public static int WH(string text)
		{
			return text.Length;
		}
	}
}
