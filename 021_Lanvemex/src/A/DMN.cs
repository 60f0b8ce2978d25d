namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DMN.J(owner) is owner.SearchRowIndexTo: SearchAndReplace ends its row loops
	/// of the working range there ("the working range end is inclusive, hence + 1").
	/// </summary>
	internal static class DMN
	{
		public static int J(PPV owner)
		{
			return owner.SearchRowIndexTo;
		}
	}
}
