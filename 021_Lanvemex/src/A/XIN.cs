namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XIN.J(owner, value) sets owner.SearchInSelection: SearchAndReplace stores
	/// whether the working area is restricted (region or selection).
	/// </summary>
	internal static class XIN
	{
		public static void J(PPV owner, bool value)
		{
			owner.SearchInSelection = value;
		}
	}
}
