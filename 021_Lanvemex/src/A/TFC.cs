namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TFC.J(format, value) is string.Format(format, value): the yarn table page's percentage and weight texts and PrintPlaceholder's Name.
	/// </summary>
	internal static class TFC
	{
		public static string J(string format, object arg0)
		{
			return string.Format(format, arg0);
		}
	}
}
