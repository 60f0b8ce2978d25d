namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IRC.WH(layout) is layout.HorizontalOffset, the scroll shift with which the row panel GHC starts placing cells and which it takes back at the first non-frozen column.
	/// </summary>
	internal static class IRC
	{
		public static double WH(IHC layout)
		{
			return layout.HorizontalOffset;
		}
	}
}
