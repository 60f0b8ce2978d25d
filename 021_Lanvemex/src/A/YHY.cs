namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YHY.J(text) is string.IsNullOrEmpty(text): an empty read ends
	/// ConsoleWindow's listening, an empty folder ends CopyDeployment's printing service start, an
	/// empty attribute value is skipped on load.
	/// </summary>
	internal static class YHY
	{
		public static bool J(string text)
		{
			return string.IsNullOrEmpty(text);
		}
	}
}
