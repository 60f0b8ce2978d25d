namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IEN.J(owner) is owner.IsPatternElementMode: SearchAndReplace searches and
	/// replaces a whole pattern element where it holds.
	/// </summary>
	internal static class IEN
	{
		public static bool J(PPV owner)
		{
			return owner.IsPatternElementMode;
		}
	}
}
