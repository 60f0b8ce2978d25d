namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TIN.J(owner, value) sets owner.SearchRowIndexFrom: SearchAndReplace stores
	/// the first row of the working range.
	/// </summary>
	internal static class TIN
	{
		public static void J(PPV owner, int value)
		{
			owner.SearchRowIndexFrom = value;
		}
	}
}
