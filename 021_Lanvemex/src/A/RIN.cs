namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RIN.J(owner, value) sets owner.SearchRowIndexTo: SearchAndReplace stores the
	/// last row of the working range.
	/// </summary>
	internal static class RIN
	{
		public static void J(PPV owner, int value)
		{
			owner.SearchRowIndexTo = value;
		}
	}
}
