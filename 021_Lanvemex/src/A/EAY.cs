namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EAY.J(text, start, length) is text.Substring(start, length):
	/// CopyDeployment cuts the last segment off its folder, StrongNameValidator its version, the
	/// dampening import four characters of a key.
	/// </summary>
	internal static class EAY
	{
		public static string J(string text, int start, int length)
		{
			return text.Substring(start, length);
		}
	}
}
