namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMN.J(owner) is owner.SearchInSelection: SearchAndReplace takes only selected
	/// rows as candidates and keeps the selection in its row snapshots where it holds.
	/// </summary>
	internal static class XMN
	{
		public static bool J(PPV owner)
		{
			return owner.SearchInSelection;
		}
	}
}
