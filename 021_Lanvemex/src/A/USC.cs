namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: USC.J(format, a, b) is string.Format(format, a, b), PrintPlaceholder's NameWithTitle from a text and its kind.
	/// </summary>
	internal static class USC
	{
		public static string J(string format, object arg0, object arg1)
		{
			return string.Format(format, arg0, arg1);
		}
	}
}
