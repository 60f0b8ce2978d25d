namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIC.J(page, width) sets page.RequiredWidth = width, the sum of the page's eight column widths.
	/// </summary>
	internal static class FIC
	{
		public static void J(PrintingYarnTableEngine.YarnTablePage page, double width)
		{
			page.RequiredWidth = width;
		}
	}
}
