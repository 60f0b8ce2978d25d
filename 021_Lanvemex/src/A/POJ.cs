namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: POJ.J(a, b) is string.Concat(a, b): it joins a folder and a file
	/// name (CopyDeployment, DirectoryLocks) and a message and its value (CopyDeployment's console
	/// report, StrongNameValidator's "v" and version).
	/// </summary>
	internal static class POJ
	{
		public static string J(string a, string b)
		{
			return string.Concat(a, b);
		}
	}
}
