namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GIC.J(text) is string.Concat(text), which gives the yarn number as it is and "" for the summary row's null, before the yarn table engine measures it (GAC).
	/// </summary>
	internal static class GIC
	{
		public static string J(string value)
		{
			return string.Concat(value);
		}
	}
}
