namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFF.J(text) is text.Trim(): McJacImportExport skips the lines that are empty
	/// "after trimming", and the dampening import trims each field before it parses the number.
	/// </summary>
	internal static class ZFF
	{
		public static string J(string text)
		{
			return text.Trim();
		}
	}
}
