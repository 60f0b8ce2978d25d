namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZT.J(text, value) is text.LastIndexOf(value): "The version text
	/// is everything after the last separator character in the folder name" (CopyDeployment);
	/// StrongNameValidator cuts its version there.
	/// </summary>
	internal static class NZT
	{
		public static int J(string text, char value)
		{
			return text.LastIndexOf(value);
		}
	}
}
