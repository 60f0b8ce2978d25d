namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BOQ.WH(metaData) is metaData.IsCustomPatternThumbnail;
	/// PatternMetaData (A) calls it to choose between the stored custom thumbnail and a generated
	/// one, as its comment says.
	/// </summary>
	internal static class BOQ
	{
		public static bool WH(PatternMetaData metaData)
		{
			return metaData.IsCustomPatternThumbnail;
		}
	}
}
