namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RSN.J(owner) is owner.SearchPatternElement: SearchAndReplace stores the
	/// pattern element looked for on it and reads its hits, positions and count.
	/// </summary>
	internal static class RSN
	{
		public static YCV J(PPV owner)
		{
			return owner.SearchPatternElement;
		}
	}
}
