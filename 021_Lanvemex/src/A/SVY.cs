namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SVY.J(name, url) is name.EndsWith(url): VectorItem's resource filter
	/// matches a manifest resource name against the file name it builds (prefix, symbol number,
	/// extension) to open that resource.
	/// </summary>
	internal static class SVY
	{
		public static bool J(string name, string url)
		{
			return name.EndsWith(url, System.StringComparison.Ordinal);
		}
	}
}
