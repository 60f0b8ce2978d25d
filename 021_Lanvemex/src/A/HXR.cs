namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HXR.J(a, b, c) is string.Concat(a, b, c): CopyDeployment appends
	/// two pieces at once to a command text it assembles (DNT, VNT).
	/// </summary>
	internal static class HXR
	{
		public static string J(string a, string b, string c)
		{
			return string.Concat(a, b, c);
		}
	}
}
