namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UUJ.J(a, b, c) is string.Concat(a, b, c): a resource name around a
	/// number (VectorItem), a connection string around a file and a registry value around the program's path
	/// (CopyDeployment).
	/// </summary>
	internal static class UUJ
	{
		public static string J(string a, string b, string c)
		{
			return string.Concat(a, b, c);
		}
	}
}
