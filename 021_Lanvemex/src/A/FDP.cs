namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FDP.WH(placeholder) is placeholder.Kind, formatted into the placeholder's Name and NameWithTitle (the Text is read by its TextId, AVP).
	/// </summary>
	internal static class FDP
	{
		public static TAC WH(PrintPlaceholder placeholder)
		{
			return placeholder.Kind;
		}
	}
}
