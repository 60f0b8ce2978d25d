namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AVP.WH(placeholder) is placeholder.TextId, the id by which the placeholder's Text is read from the printing texts (LSC).
	/// </summary>
	internal static class AVP
	{
		public static string WH(PrintPlaceholder placeholder)
		{
			return placeholder.TextId;
		}
	}
}
