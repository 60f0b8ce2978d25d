namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIC.J(page, number) sets page.YarnPageNumber = number ("the page number is derived from how many pages exist before this one").
	/// </summary>
	internal static class EIC
	{
		public static void J(PrintingYarnTableEngine.YarnTablePage page, int number)
		{
			page.YarnPageNumber = number;
		}
	}
}
