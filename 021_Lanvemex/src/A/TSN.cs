namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TSN.J(owner) is owner.ReplaceNeedleDataHandler: SearchAndReplace hands the
	/// replacement, its mask and position to it and lets it apply them.
	/// </summary>
	internal static class TSN
	{
		public static RCV J(SearchAndReplace owner)
		{
			return owner.ReplaceNeedleDataHandler;
		}
	}
}
