namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TZT.J(a, b) is string.Compare(a, b): "Only folders that compare
	/// below the current version are collected" (CopyDeployment).
	/// </summary>
	internal static class TZT
	{
		public static int J(string a, string b)
		{
			return string.Compare(a, b);
		}
	}
}
