namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JSN.J(owner) is owner.ReplacePatternElement: SearchAndReplace stores the
	/// replace pattern element and its options on it and returns the element in pattern-element mode.
	/// </summary>
	internal static class JSN
	{
		public static ACV J(PPV owner)
		{
			return owner.ReplacePatternElement;
		}
	}
}
