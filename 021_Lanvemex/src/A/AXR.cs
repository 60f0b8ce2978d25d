namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AXR.J(text) is text.ToCharArray(): its result is the separator
	/// array that JHY (string.Split) takes, in CopyDeployment's version parts and the dampening data
	/// import.
	/// </summary>
	internal static class AXR
	{
		public static char[] J(string text)
		{
			return text.ToCharArray();
		}
	}
}
