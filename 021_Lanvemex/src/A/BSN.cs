namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BSN.J(owner, value) sets owner.IsPatternElementMode:
	/// SearchAndReplace.UpdatePatternElementMode stores the mode.
	/// </summary>
	internal static class BSN
	{
		public static void J(PPV owner, bool value)
		{
			owner.IsPatternElementMode = value;
		}
	}
}
